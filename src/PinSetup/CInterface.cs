/*
 * Models one interface as an ordered set of pads, each paired by position with the mux selection
 * the interface uses on it, and derives one display state from the current pad and mux-item
 * states. CalculateState drives the checks: it runs the IO power test, the multi-muxed test and,
 * when supported IO sets exist, the IO set comparison, then scans the pads and picks the most
 * severe outcome. The supporting data must be built first: pads and selections added,
 * IosetsAllocate sized to them, flags filled through IosetsSetIosetSignalFlag, and
 * SetMultiMuxedGroupIds run before any multi-muxed test. Each check writes its own status string
 * for display, and GetStateColor turns the stored State into a colour.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace PinSetup
{
    class CInterface
    {
        private string m_Name;
        public string Name { get { return m_Name; } set { m_Name = value; } }
        public int Index { get; set; }
        public e_InterfaceState State { get; set; }
        /// <summary>
        /// NumIosets counts only supported IO sets and bounds the per-set loops;
        /// NumIosetsInclUnsupported is the full count that 1-based set numbers range over.
        /// </summary>
        public int NumIosets { get; set; }
        public int NumIosetsInclUnsupported { get; set; }
        /// <summary>
        /// Comma-separated 1-based numbers of IO sets to drop, read by
        /// IosetsHandleUnsupportedString.
        /// </summary>
        public string Iosets_Not_Supported_String { get; set; }
        /// <summary>
        /// One entry per set, unsupported ones included, indexed by set number minus one;
        /// IosetsHandleUnsupportedString zeroes entries here but never allocates the array, so it
        /// must be assigned with enough entries first.
        /// </summary>
        public int[] Iosets_Supported_Info { get; set; }
        /// <summary>
        /// Rows are supported IO sets and columns are pads in m_PadRefs order; each cell holds the
        /// flag compared against the 1-for-selected vector in IosetCompareIndivIoset.
        /// </summary>
        public int[,] Iosets_Info { get; set; }
        /// <summary>
        /// Maps each row of Iosets_Info to the set number used in status messages; it holds -1
        /// until IosetsSetIosetSignalFlag fills it.
        /// </summary>
        public int[] Iosets_Numbers { get; set; }
        /// <summary>
        /// Holds the last e_Ioset_Indiv_Ioset_Status of each row, cast to int.
        /// </summary>
        public int[] Iosets_IndivIosetStatus { get; set; }
        public string Iosets_Status { get; set; }
        public int NumMultiMuxedIds { get; set; }
        /// <summary>
        /// Parallel to m_PadRefs; 0 means the pad is in no multi-muxed group, and 1 to
        /// NumMultiMuxedIds name a group.
        /// </summary>
        public int[] MultiMuxed_GroupIds { get; set; }
        public string MultiMuxed_Status { get; set; }
        public string IoPwrViolation_Status { get; set; }
        /// <summary>
        /// When true, TestForIoPwrViolation reports no violation for this interface.
        /// </summary>
        public bool IoPwrExemptFromViolationChecking { get; set; }

        /// <summary>
        /// m_PadRefs and m_MuxSelects are parallel: entry i of m_MuxSelects is the mux-item index
        /// chosen on pad i, so AddPad and AddMuxSelect must be called in pairs and in the same
        /// order.
        /// </summary>
        public ArrayList m_PadRefs = new ArrayList();
        public ArrayList m_MuxSelects = new ArrayList();


        public CInterface()
        {
            Iosets_Not_Supported_String = "";
            Iosets_Status = "";
            IoPwrExemptFromViolationChecking = false;
        }
        /// <summary>
        /// Accepts only ASCII '0' to '9', unlike char.IsDigit, which also accepts other Unicode
        /// decimal digits; SetMultiMuxedGroupIds uses it on the last character of a function name.
        /// </summary>
        public bool IsDigit(char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                return true;
            }
            return false;
        }
        public void AddPad(CPad oPad)
        {
            m_PadRefs.Add(oPad);
        }
        public void ReplacePad(int Index, CPad oPad)
        {
            // Replaces in place, so the new pad keeps the position and the pairing with
            // m_MuxSelects.
            m_PadRefs[Index] = oPad;
        }
        public int GetPadRefIndex(CPad oPad)
        {
            // Returns -1 when the pad is not in this interface; matching uses the pad's Equals.
            return (m_PadRefs.IndexOf(oPad));
        }
        public void AddMuxSelect(int i)
        {
            m_MuxSelects.Add(i);
        }
        public int GetMuxSelect(int i)
        {
            return ((int)m_MuxSelects[i]);
        }
        public CPad GetPad(int i)
        {
            return ((CPad)m_PadRefs[i]);
        }
        public int GetSize()
        {
            return (m_PadRefs.Count);
        }
        public ArrayList GetPadColl()
        {
            // Returns the live list, so any change made through it must keep m_MuxSelects aligned.
            return (m_PadRefs);
        }
        /// <summary>
        /// Needs at least one pad, since TestForIoPwrViolation reads the first. Returns the state
        /// but does not store it in State.
        /// </summary>
        public e_InterfaceState CalculateState(bool bIncludedPadsOnly)
        {
            e_InterfaceState MyInterfaceState = e_InterfaceState.AllNothing;
            bool bConflict = false;
            bool bSelected = false;
            bool bSafeMode = false;
            bool bAllSafeMode = true;
            int EntryIndex = 0;
            int MuxSelect = 0;
            CMuxItem MyMuxItem = new CMuxItem();
            int WorstMultiMuxedStatus = 0;
            int WorstIoPwrStatus = 0;
            e_Ioset_Interface_Status WorstIosetsStatus = e_Ioset_Interface_Status.NothingSelected;

            // Each check below clears and rewrites its own status string, so text from an earlier
            // call does not linger.
            IoPwrViolation_Status = "";
            WorstIoPwrStatus = TestForIoPwrViolation();

            MultiMuxed_Status = "";
            WorstMultiMuxedStatus = TestForMultiMuxedViolation();

            // Cleared here because IosetCompareAllIosets leaves Iosets_Status untouched when
            // nothing is selected, and is not called at all when there are no supported IO sets.
            Iosets_Status = "";
            if (NumIosets > 0)
            {
                WorstIosetsStatus = IosetCompareAllIosets();
            }

            // EntryIndex advances in step with the foreach, so each pad is read with its own
            // selection.
            foreach (CPad MyEntry in m_PadRefs)
            {
                MuxSelect = GetMuxSelect(EntryIndex);
                MyMuxItem = MyEntry.GetMuxItem(MuxSelect);
                // Safe mode is seen from either the pad's own state or the selected item's state;
                // a pad not itself in safe mode, or whose item is in conflict or selected, rules
                // out AllSafeMode.
                if (MyEntry.State == e_PadState.SafeModeSelected)
                {
                    bSafeMode = true;
                }
                else
                {
                    bAllSafeMode = false;
                }


                switch (MyMuxItem.State)
                {
                    case e_MuxItemState.NotSelected:
                        break;
                    case e_MuxItemState.Conflict:
                        bConflict = true;
                        bAllSafeMode = false;
                        break;
                    case e_MuxItemState.PadFcnSelected:
                        bSelected = true;
                        bAllSafeMode = false;
                        break;
                    case e_MuxItemState.SafeModeSelected:
                        bSafeMode = true;
                        break;
                    default:
                        break;
                }
                EntryIndex++;
            }

            // Checks run from most to least severe and the first that holds wins. Example: a
            // conflicting item beats an IO power violation, and with IO sets defined a selection
            // matching none gives IosetViolation even if every pad is selected.
            if (bConflict == true)
            {
                MyInterfaceState = e_InterfaceState.AnyConflict;
            }
            else if (WorstIoPwrStatus == 1)
            {
                MyInterfaceState = e_InterfaceState.IoPowerViolation;
            }
            else if (WorstMultiMuxedStatus == 1)
            {
                MyInterfaceState = e_InterfaceState.MultiMuxedViolation;
            }
            else if (WorstIosetsStatus == e_Ioset_Interface_Status.IosetViolation)
            {
                MyInterfaceState = e_InterfaceState.IosetViolation;
            }
            else if (WorstIosetsStatus == e_Ioset_Interface_Status.IosetSubset)
            {
                MyInterfaceState = e_InterfaceState.IosetSubset;
            }
            else if (NumIosets == 0 && bSelected != false ||
                     NumIosets > 0 && WorstIosetsStatus == e_Ioset_Interface_Status.IosetExactMatch)
            {
                // Without IO sets any selected function counts as AllSelected; with IO sets only
                // an exact match does. With IO sets but no selection, WorstIosetsStatus stays
                // NothingSelected and the safe-mode checks below decide.
                MyInterfaceState = e_InterfaceState.AllSelected;
            }
            else if (bAllSafeMode == true)
            {
                // Example: two pads both SafeModeSelected with items NotSelected give AllSafeMode;
                // if only one is, SomeSafeMode; with neither, the result stays AllNothing.
                MyInterfaceState = e_InterfaceState.AllSafeMode;
            }
            else if (bSafeMode == true)
            {
                MyInterfaceState = e_InterfaceState.SomeSafeMode;
            }

            return (MyInterfaceState);
        }
        /// <summary>
        /// Reads State, so the caller must store CalculateState's result there for the colour to
        /// follow; values without a case give black.
        /// </summary>
        public Color GetStateColor()
        {
            switch (State)
            {
                case e_InterfaceState.AnyConflict:
                    return (Color.Red);
                case e_InterfaceState.IoPowerViolation:
                    return (Color.Sienna);
                case e_InterfaceState.MultiMuxedViolation:
                    return (Color.MediumVioletRed);
                case e_InterfaceState.IosetViolation:
                    return (Color.Orange);
                case e_InterfaceState.IosetSubset:
                    return (Color.Yellow);
                case e_InterfaceState.AllSelected:
                    return (Color.Lime);
                case e_InterfaceState.AllSafeMode:
                    return (Color.Aqua);
                case e_InterfaceState.SomeSafeMode:
                    return (Color.DodgerBlue);
                case e_InterfaceState.AllNothing:
                    return (Color.White);
                default:
                    return (Color.Black);
            }
        }
        public int GetFirstRowInMainGrid()
        {
            // Takes the first pad in insertion order and throws if there are none.
            CPad MyPad = (CPad)m_PadRefs[0];
            return (MyPad.PadIndex);
        }
        /// <summary>
        /// Sizes the per-set arrays by the current pad count, so every pad must be added first;
        /// pads added later have no column. Each set starts Disqualified with number -1 and all
        /// flags 0. Always returns 0.
        /// </summary>
        public int IosetsAllocate(int Num)
        {
            int MyReturn = 0;
            int i = 0;
            int j = 0;

            Iosets_Info = new int[Num, m_PadRefs.Count];
            Iosets_Numbers = new int[Num];
            Iosets_IndivIosetStatus = new int[Num];
            for (i = 0; i < Num; i++)
            {
                Iosets_IndivIosetStatus[i] = (int)e_Ioset_Indiv_Ioset_Status.Disqualified;
                Iosets_Numbers[i] = -1;
                for (j = 0; j < m_PadRefs.Count; j++)
                {
                    Iosets_Info[i, j] = 0;
                }
            }
            return (MyReturn);
        }
        public string IosetsExtractPadName(string s)
        {
            //substring up to but not including first ( character
            string MyPadName = "";
            // Example: "PA12(2)" gives "PA12"; a string with no '(' gives an empty name rather
            // than the whole string.
            int j = s.IndexOf('(');
            if (j == -1)
            {
                return MyPadName;
            }
            else
            {
                MyPadName = s.Substring(0, j);
            }
            return (MyPadName);
        }
        public int IosetsExtractMuxMode(string s)
        {
            int MyMuxMode = 0;
            char ch;
            // Reads only the one character before the first ')': "PA12(2)" gives 2, "PA12(12)"
            // also gives 2, and a missing ')' or a non-digit there gives -1.
            int j = s.IndexOf(')');
            if (j == -1)
            {
                return -1;
            }
            ch = s[j - 1];
            if (ch < '0' || ch > '9')
            {
                return -1;
            }
            MyMuxMode = ch - '0';

            return (MyMuxMode);
        }
        /// <summary>
        /// Returns 0 with the pad's position when a pad has this name and its paired selection
        /// equals MuxMode, 1 when no pad has the name, and 2 when the name exists but never with
        /// that mode. The first match in list order wins; otherwise the out value stays -1.
        /// </summary>
        public int IosetsSearchForPadNameAndMuxMode(string sPadName, int MuxMode, out int PadIndexInInterface)
        {
            CPad MyPad;
            int MySelectedMuxMode;
            bool PadNameFlag = false;
            bool MuxModeFlag = false;
            bool PadNameFound = false;

            PadIndexInInterface = -1;
            for (int i = 0; i < m_PadRefs.Count; i++)
            {
                PadNameFlag = false;
                MuxModeFlag = false;
                MyPad = (CPad)m_PadRefs[i];
                MySelectedMuxMode = (int)m_MuxSelects[i];

                if (MyPad.GetPadName() == sPadName)
                {
                    PadNameFlag = true;
                    PadNameFound = true;
                }
                if (MySelectedMuxMode == MuxMode)
                {
                    MuxModeFlag = true;
                }
                if (PadNameFlag == true)
                {
                    if (MuxModeFlag == true)
                    {
                        PadIndexInInterface = i;
                        return 0;
                    }
                }
            }
            if (PadNameFound == false)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
        /// <summary>
        /// IosetIndex is the row among supported sets, while IosetNumber is the 1-based number
        /// shown in messages. Always returns 0.
        /// </summary>
        public int IosetsSetIosetSignalFlag(int IosetIndex, int IosetNumber, int PadIndexInInterface, int value)
        {

            int MyReturn = 0;

            // These checks only show a message box; the writes below still run with the same
            // values.
            if (PadIndexInInterface < 0 || PadIndexInInterface > m_PadRefs.Count - 1)
            {
                string sMessage = string.Format("IosetsSetIosetSignalFlag(): PadIndexInInterface={0} out of range.", PadIndexInInterface);
                MessageBox.Show(sMessage);
            }
            if (IosetIndex < 0 || IosetIndex > NumIosets - 1)
            {
                string sMessage = string.Format("IosetsSetIosetSignalFlag(): IosetIndex={0} out of range.", IosetIndex);
                MessageBox.Show(sMessage);
            }
            if (IosetNumber < 1 || IosetNumber > NumIosetsInclUnsupported)
            {
                string sMessage = string.Format("IosetsSetIosetSignalFlag(): IosetNumber={0} out of range.", IosetNumber);
                MessageBox.Show(sMessage);
            }

            Iosets_Info[IosetIndex, PadIndexInInterface] = value;
            Iosets_Numbers[IosetIndex] = IosetNumber;

            return (MyReturn);
        }
        public void IosetsHandleUnsupportedString()
        {
            string delims = ",";
            char[] a_delims = delims.ToCharArray();
            string[] Tokens = null;
            int i = 0;
            int MyVal = 0;
            // Example: with NumIosetsInclUnsupported 4 and the string "2,4", entries 1 and 3 of
            // Iosets_Supported_Info become 0 and NumIosets becomes 2. Each token must parse as an
            // integer or Convert.ToInt32 throws; an empty string splits into one empty token,
            // which does not parse.
            Tokens = Iosets_Not_Supported_String.Split(a_delims);
            for (i = 0; i < Tokens.Length; i++)
            {
                MyVal = System.Convert.ToInt32(Tokens[i]);
                if (MyVal > NumIosetsInclUnsupported || MyVal < 1)
                {
                    string sMessage = string.Format("Invalid Unsupported IOSETs string: {0}", Iosets_Not_Supported_String);
                    MessageBox.Show(sMessage);
                }
                else
                {
                    Iosets_Supported_Info[MyVal - 1] = 0;
                }
            }
            // Counts every token, including any rejected above.
            NumIosets = NumIosetsInclUnsupported - Tokens.Length;
        }
        /// <summary>
        /// Must run after the pads and selections are in place and before
        /// TestForMultiMuxedViolation, which reads the group ids and NumMultiMuxedIds set here.
        /// </summary>
        public void SetMultiMuxedGroupIds()
        {
            int GroupIndex = 1;
            ArrayList TempMuxGroupFcns = new ArrayList();
            int i = 0;
            int j = 0;
            int NumFound = 0;
            int NumPadsInInterface = m_PadRefs.Count;
            string PadFcnName;
            int PadIndex = 0;
            int ThisMuxSelect = 0;
            CMuxItem ThisMuxItem = null;
            // assemble list of unique MUX_ names in this interface
            MultiMuxed_GroupIds = new int[NumPadsInInterface];   // initializes to zero by default

            for (i = 0; i < NumPadsInInterface; i++)
            {
                MultiMuxed_GroupIds[i] = 0;
            }

            string[] MuxGroupFcns = new string[NumPadsInInterface];
            NumMultiMuxedIds = 0;
            PadIndex = 0;
            foreach (CPad MyPad in m_PadRefs)
            {
                ThisMuxSelect = (int)m_MuxSelects[PadIndex];
                ThisMuxItem = MyPad.GetMuxItem(ThisMuxSelect);
                PadFcnName = ThisMuxItem.PadFcn;
                // A name is reduced to its base when "_MUX", in any case, first occurs exactly
                // five characters from the end and the last character is a digit. Example:
                // "SPI1_CLK_MUX1" and "SPI1_CLK_MUX2" both become "SPI1_CLK", while
                // "SPI1_CLK_MUX12" and names with an earlier "_MUX" stay whole.
                int MuxIdx = PadFcnName.ToUpper().IndexOf("_MUX");
                if (PadFcnName.Length > 5 && MuxIdx == PadFcnName.Length - 5 && IsDigit(PadFcnName[PadFcnName.Length - 1]))
                {
                    MuxGroupFcns[PadIndex] = PadFcnName.Substring(0, MuxIdx);
                }
                else
                {
                    MuxGroupFcns[PadIndex] = PadFcnName;
                }
                // TempMuxGroupFcns keeps each base name once, in order of first appearance, which
                // fixes the group numbering.
                if (TempMuxGroupFcns.IndexOf(MuxGroupFcns[PadIndex]) == -1)
                {
                    TempMuxGroupFcns.Add(MuxGroupFcns[PadIndex]);
                }
                PadIndex++;
            }
            // search unique list for any match counts greater than 1 
            // if there are matches greater than 1, we have at least one multi-muxed violation
            GroupIndex = 1;
            // Each base name found on more than one pad gets the next group id from 1. Identical
            // names without a suffix group too, including two empty names left by reserved
            // functions.
            for (i = 0; i < TempMuxGroupFcns.Count; i++)
            {
                string temp = (string)TempMuxGroupFcns[i];
                NumFound = 0;
                for (j = 0; j < NumPadsInInterface; j++)
                {
                    if (MuxGroupFcns[j] == temp)
                    {
                        NumFound++;
                    }
                }
                // Peripheral Fcn shows up more than once
                if (NumFound > 1)
                {
                    // assign the same group id to all pads of this multi-muxed function
                    for (j = 0; j < NumPadsInInterface; j++)
                    {
                        if (MuxGroupFcns[j] == temp)
                        {
                            MultiMuxed_GroupIds[j] = GroupIndex;
                        }
                    }
                    GroupIndex = GroupIndex + 1;
                    NumMultiMuxedIds++;
                }
            }
        }
        public int TestForMultiMuxedViolation()
        {
            int MyReturn = 0;

            MultiMuxed_Status = "";

            // With no groups there is nothing to check, and MultiMuxed_GroupIds is not read.
            if (NumMultiMuxedIds == 0)
            {
                return 0;
            }

            // Slot 0 collects pads in no group and is skipped by the check below.
            int[] MatchCount = new int[NumMultiMuxedIds + 1];
            int NumPadsInInterface = m_PadRefs.Count;
            int i = 0;
            int j = 0;
            int MyMuxedId = 0;
            CPad MyPad = null;
            CMuxItem MyMuxItem = null;
            string sConflict1Name = "";
            string sConflict2Name = "";
            int MuxSelect = 0;

            for (i = 0; i < NumPadsInInterface; i++)
            {
                MyPad = (CPad)m_PadRefs[i];
                MuxSelect = (int)m_MuxSelects[i];

                MyMuxItem = MyPad.GetMuxItem(MuxSelect);

                // A pad counts only when its own state is FcnSelected and its paired item is
                // PadFcnSelected.
                if (MyPad.State == e_PadState.FcnSelected)
                {
                    if (MyMuxItem.State == e_MuxItemState.PadFcnSelected)
                    {
                        //selection on this pad is part of interface also      
                        MyMuxedId = MultiMuxed_GroupIds[i];
                        MatchCount[MyMuxedId]++;
                    }
                }

            }
            // Look for any Matchcounts greater than 1 - if any, then we have a violation
            for (j = 1; j <= NumMultiMuxedIds; j++)
            {
                // Example: two selected pads in group 1 give MatchCount[1] = 2, which is a
                // violation.
                if (MatchCount[j] > 1)
                {
                    MyReturn = 1;
                    // Breaking leaves j at the first violating group id, which the loop below
                    // reuses.
                    break;
                }
            }

            if (MyReturn == 0)
            {
                return (MyReturn);
            }

            // OK, we know we have a multi-muxed conflict
            int MatchCountIndex = 0;
            for (i = 0; i < NumPadsInInterface; i++)
            {
                MyPad = (CPad)m_PadRefs[i];
                MuxSelect = (int)m_MuxSelects[i];

                MyMuxItem = MyPad.GetMuxItem(MuxSelect);
                // Collects the function names of the first two selected pads in that group for the
                // status text.
                if (MyPad.State == e_PadState.FcnSelected && MyMuxItem.State == e_MuxItemState.PadFcnSelected && MultiMuxed_GroupIds[i] == j)
                {
                    if (MatchCountIndex == 0)
                    {
                        sConflict1Name = MyMuxItem.PadFcn;
                    }
                    else if (MatchCountIndex == 1)
                    {
                        sConflict2Name = MyMuxItem.PadFcn;
                    }
                    MatchCountIndex++;
                }
            }

            // The status is written only when both names are non-empty, so a violation between
            // blank functions returns 1 with an empty status.
            if (sConflict1Name.Length > 0 && sConflict2Name.Length > 0)
            {
                MultiMuxed_Status = string.Format("Multi Muxed Violation: {0}, {1}", sConflict1Name, sConflict2Name);
            }

            return (MyReturn);
        }
        public int TestForIoPwrViolation()
        {
            int MyReturn = 0;
            CPad MyPad;

            IoPwrViolation_Status = "";

            // return success if this pad type does not have any IO Power Vddio supplies
            MyPad = (CPad)m_PadRefs[0];
            // Whether to check is decided from the first pad alone; the other pads are not
            // consulted for this.
            if (MyPad.m_IoPwrSupplyNames.Count == 0)
            {
                return (MyReturn);
            }

            if (IoPwrExemptFromViolationChecking == true)
            {
                return (MyReturn);
            }

            int j = 0;
            int NumPadsInInterface = m_PadRefs.Count;
            CMuxItem MyMuxItem = null;
            int MuxSelect = 0;

            bool firstOne = false;
            string sVoltage1 = "";
            string sVoltage2 = "";

            for (j = 0; j < NumPadsInInterface; j++)
            {
                MyPad = (CPad)m_PadRefs[j];
                MuxSelect = (int)m_MuxSelects[j];

                MyMuxItem = MyPad.GetMuxItem(MuxSelect);
                // Only selected pads on multi-voltage supplies take part, and each is compared
                // with the first such pad's voltage.
                if (MyPad.State == e_PadState.FcnSelected &&
                    MyMuxItem.State == e_MuxItemState.PadFcnSelected &&
                    MyPad.IoPwrHasMultiVoltageSupply == true)
                //selection on this pad is part of interface also      
                {
                    if (firstOne == false)
                    {
                        firstOne = true;
                        sVoltage1 = MyPad.IoPwrSupplyVoltage;
                    }
                    else
                    {
                        sVoltage2 = MyPad.IoPwrSupplyVoltage;
                        // Voltages compare as strings, so "1.8" and "3.3" conflict, as do "1.8"
                        // and "1.80".
                        if (sVoltage2 != sVoltage1)
                        {
                            MyReturn = 1;
                            break;
                        }
                    }
                }
            }

            if (MyReturn == 0)
            {
                return (MyReturn);
            }

            IoPwrViolation_Status = "IO Power Violation!";
            return (MyReturn);
        }
        public e_Ioset_Interface_Status IosetCompareAllIosets()
        {
            e_Ioset_Interface_Status MyReturn = e_Ioset_Interface_Status.NothingSelected;
            int NumPadsInInterface = m_PadRefs.Count;
            int i = 0;
            int j = 0;
            CPad MyPad = null;
            CMuxItem MyMuxItem = null;
            int MuxSelect = 0;
            int NumMatches = 0;
            string sMessage = "Current selections are a subset of IO Set(s) ";
            //this is a temp array to contain current states on the interface signals only,     
            //it is NOT an array of all current states for the entire chip!
            int[] MySel = new int[NumPadsInInterface];


            //load the selection status for each signal into a temp array       
            for (i = 0; i < NumPadsInInterface; i++)
            {
                MyPad = (CPad)m_PadRefs[i];
                MuxSelect = (int)m_MuxSelects[i];
                MyMuxItem = MyPad.GetMuxItem(MuxSelect);

                if (MyPad.State == e_PadState.FcnSelected &&
                    MyMuxItem.State == e_MuxItemState.PadFcnSelected)
                {
                    // Unselected entries stay 0 from array initialisation, so MySel is a 1/0
                    // vector in pad order, the same layout as a row of Iosets_Info.
                    MySel[i] = (int)e_MuxItem_Valids.Enabled;
                    NumMatches++;
                }
            }
            //if no selections then exit gracefully
            if (NumMatches == 0)
            {
                // Returns before touching Iosets_Status or Iosets_IndivIosetStatus, so both keep
                // earlier values.
                return e_Ioset_Interface_Status.NothingSelected;
            }

            //otherwise...
            for (j = 0; j < NumIosets; j++)
            {
                // Only the first NumIosets rows are compared.
                Iosets_IndivIosetStatus[j] = IosetCompareIndivIoset(MySel, Iosets_Info, j, NumPadsInInterface);
            }

            //initially, assume that there is a violation
            MyReturn = e_Ioset_Interface_Status.IosetViolation;

            // An exact match wins; otherwise every subset hit is listed
            for (j = 0; j < NumIosets; j++)
            {
                // Example: if row 0 is a subset and row 1 an exact match, the result is
                // IosetExactMatch and the subset text gathered for row 0 is dropped.
                if (Iosets_IndivIosetStatus[j] == (int)e_Ioset_Indiv_Ioset_Status.ExactMatch)
                {
                    MyReturn = e_Ioset_Interface_Status.IosetExactMatch;
                    Iosets_Status = String.Format("Current selections match IO Set #{0} exactly.", Iosets_Numbers[j]);
                    break;
                }
                else if (Iosets_IndivIosetStatus[j] == (int)e_Ioset_Indiv_Ioset_Status.Subset)
                {
                    MyReturn = e_Ioset_Interface_Status.IosetSubset;
                    sMessage += String.Format(" {0}", Iosets_Numbers[j]);
                }
            }
            if (MyReturn == e_Ioset_Interface_Status.IosetSubset)
            {
                Iosets_Status = sMessage;
            }
            if (MyReturn == e_Ioset_Interface_Status.IosetViolation)
            {
                Iosets_Status = String.Format("IO Set Violation!");
            }

            return (MyReturn);
        }
        /// <summary>
        /// Returns ExactMatch when every flag is equal. Returns Disqualified when some selected pad
        /// is not in the set. Otherwise it returns Subset: the selection is a strict subset of the
        /// set. This relies on e_MuxItem_Valids.Enabled being 1, to match the literal 1 tested
        /// below.
        /// </summary>
        public int IosetCompareIndivIoset(int[] MySel, int[,] Ioset, int IosetIndex, int NumMembers)
        {
            bool MyReturn = false;
            bool ViolationFlag = false;
            int MyRetVal = (int)e_Ioset_Indiv_Ioset_Status.Subset;
            // Example: MySel {1,0,0} against row {1,1,0} differs only where the set has an extra
            // pad, giving Subset; against {0,1,0} a selected pad lies outside the set, giving
            // Disqualified; against {1,0,0}, ExactMatch.
            for (int i = 0; i < NumMembers; i++)
            {
                if (MySel[i] != Ioset[IosetIndex, i])
                {
                    ViolationFlag = true;
                }
                if (MySel[i] == 1 && Ioset[IosetIndex, i] == 0)
                {
                    MyReturn = true;
                }
            }
            if (ViolationFlag == false)
            {
                MyRetVal = (int)e_Ioset_Indiv_Ioset_Status.ExactMatch;
            }
            else if (MyReturn == true)
            {
                MyRetVal = (int)e_Ioset_Indiv_Ioset_Status.Disqualified;
            }
            return (MyRetVal);
        }

    }
}
