/*
 * Holds one selectable mux option of a pad: the interface it belongs to, kept upper-case, its pad
 * function name, its signal direction and its current state. Placeholder function names are
 * blanked on assignment, and the state maps to a display colour and to and from a short text form;
 * CInterface reads State and PadFcn from these items when it checks an interface.
 */
using System.Drawing;
namespace PinSetup
{
    class CMuxItem
    {
        #region public members

        public string Interface 
        { 
            get
            {
                return (m_sInterface);
            }
            set
            {
                // Upper-cased on every set, so the stored name is always upper-case whatever the
                // input.
                m_sInterface = value.ToUpper();
            }
        }
        public string PadFcn 
        { 
            get
            {
                return (m_sPadFcn);
            }
            set
            {
                m_sPadFcn = value;
                // Compared in lower case, so "RESERVED" or "RSVD" are blanked too;
                // CInterface.SetMultiMuxedGroupIds then sees an empty name for such items.
                if ( m_sPadFcn.ToLower() == "reserved"
                  || m_sPadFcn.ToLower() == "rsvd"
                  || m_sPadFcn.ToLower() == "not-required"   )
                {
                    // erase "Reserved", "Rsvd" or "Not-Required".  These don't count as the real pad function.
                    m_sPadFcn = "";
                }
            }
        }
        public e_SignalDirection Direction
        {
            get
            {
                return (m_eDirection);
            }
            set
            {
                m_eDirection = value;
            }
        }
        public e_MuxItemState State { get; set; }
        public bool IsSafeModeKeyword { get; set; }

        /// <summary>
        /// Colours match CInterface.GetStateColor for the states both share, such as red for
        /// conflict and lime for selected; Reserved is light grey and any other value black.
        /// </summary>
        public Color GetStateColor()
        {
            switch (State)
            {
                case e_MuxItemState.Conflict:
                        return (Color.Red);
                case e_MuxItemState.MultiMuxedViolation:
                        return (Color.MediumVioletRed);
                case e_MuxItemState.IosetViolation:
                        return (Color.Orange);
                case e_MuxItemState.IosetSubset:
                        return (Color.Yellow);
                case e_MuxItemState.PadFcnSelected:
                        return (Color.Lime);
                case e_MuxItemState.SafeModeSelected:
                        return (Color.Aqua);
                case e_MuxItemState.NotSelected:
                        return (Color.White);
                case e_MuxItemState.Reserved:
                        return (Color.LightGray);
                default:
                        return (Color.Black);
            }
        }
        /// <summary>
        /// Text forms mostly follow the enum names, but PadFcnSelected becomes "Selected" and
        /// SafeModeSelected becomes "SafeMode"; StringToState reads the same forms back.
        /// </summary>
        public string StateToString(e_MuxItemState theState)
        {
            e_MuxItemState MyState = theState;
            switch (MyState)
            {
                case e_MuxItemState.Conflict:
                    return("Conflict");
                case e_MuxItemState.MultiMuxedViolation:
                    return("MultiMuxedViolation");
                case e_MuxItemState.IosetViolation:
                    return("IosetViolation");
                case e_MuxItemState.IosetSubset:
                    return("IosetSubset");
                case e_MuxItemState.PadFcnSelected:
                    return("Selected");
                case e_MuxItemState.NotSelected:
                    return("NotSelected");
                case e_MuxItemState.SafeModeSelected:
                    return("SafeMode");
                case e_MuxItemState.Reserved:
                default:
                    return ("Reserved");
            }
        }
        public e_MuxItemState StringToState(string theString)
        {
            // Matching is exact and case-sensitive; any unrecognised string, "Reserved" included,
            // becomes Reserved, so a round trip through StateToString keeps each listed state.
            if (theString == "Conflict")
            {
                return (e_MuxItemState.Conflict);
            }
            else if (theString == "MultiMuxedViolation")
            {
                return (e_MuxItemState.MultiMuxedViolation);
            }
            else if (theString == "IosetViolation")
            {
                return (e_MuxItemState.IosetViolation);
            }
            else if (theString == "IosetSubset")
            {
                return (e_MuxItemState.IosetSubset);
            }
            else if (theString == "Selected")
            {
                return (e_MuxItemState.PadFcnSelected);
            }
            else if (theString == "NotSelected")
            {
                return (e_MuxItemState.NotSelected);
            }
            else if (theString == "SafeMode")
            {
                return (e_MuxItemState.SafeModeSelected);
            }
            else
            {
                return (e_MuxItemState.Reserved);
            }
        }
        #endregion
        #region private members
        private string m_sInterface;
        private string m_sPadFcn;
        private e_SignalDirection m_eDirection;
        #endregion
    }
}
