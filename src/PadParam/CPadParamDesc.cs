/*
 * Defines the kinds of GUI control a pad parameter can be edited with, and a descriptor for one
 * pad parameter: its name, control type, value lists, define text and reset value. CPinmuxConfig
 * loads arrays of these descriptors from its configuration XML.
 */
using System;

namespace PadParam
{
    public enum e_ControlType
    {
        TextBox,
        CheckBox,
        RadioButtons,
        ComboBox
    };

    // descriptor for pad params file
    public class CPadParamDesc
    {
        public string Name { get; set; }
        public e_ControlType Type { get; set; }
        public int Size { get; set; }
        public int[] Values { get; set; }
        public string[] ValueNamesGui { get; set; }
        public string[] ShortNamesGui { get; set; }
        public string[] DefineNames { get; set; }
        /// <summary>
        /// Entries may contain SL in place of a left shift. CPinmuxConfig.ConvertShiftLeftOperators
        /// rewrites it to &lt;&lt; after loading, and that method needs DefineComments to be at
        /// least as long as this array.
        /// </summary>
        public string[] DefineValues { get; set; }
        public string[] DefineComments { get; set; }
        public string[] ValueNamesIn { get; set; }
        public int ResetValue { get; set; }
        public int ResetValueColInt{ get; set; }
        public bool IsVisible { get; set; }

        private int m_GuiControlIndex;
        public int GuiControlIndex
        {
            get { return m_GuiControlIndex; }
            set { m_GuiControlIndex = value; }
        }
        
    }
}
