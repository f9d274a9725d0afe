/*
 * Holds one pad parameter's current choice and reset choice, each as an index into a list of Size
 * options, plus a supported flag for each option. A caller sets the reset index directly or by
 * matching a name against an option list, and Reset then copies it into Value.
 */
using System;

namespace PadParam
{
    class CPadParamState
    {
        /// <summary>
        /// One flag per option, all true after construction.
        /// </summary>
        public Boolean[] m_SupportedFlags;

        public Int32 Value
        {
            get;
            set;
        }

        public Int32 ResetValue
        {
            get;
            set;
        }

        public String ValueName
        {
            get;
            set;
        }

        public Int32 Size
        {
            get;
            set;
        }

        // Public constructor...
        public CPadParamState(Int32 size)
        {
            this.Size = size;

            m_SupportedFlags = new Boolean[this.Size];
            for (Int32 i = 0; i < this.Size; i++)
            {
                m_SupportedFlags[i] = true;
            }
        }

        public void SetResetValue(Int32 Value)
        {
            this.ResetValue = Value;
        }

        /// <summary>
        /// Searches the first Size entries of sOptions, and the first exact, case-sensitive match
        /// wins. For example, "B" against {"A","B"} gives ResetValue 1. sOptions needs at least
        /// Size entries, or the lookup throws.
        /// </summary>
        public void SetResetValue(String sValue, String[] sOptions)
        {
            for (Int32 i = 0; i < this.Size; i++)
            {
                if (sValue == sOptions[i])
                {
                    this.ResetValue = i;
                    return;
                }
            }
            // With no match, ResetValue becomes -1 and the error box appears, but the method still
            // returns normally.
            this.ResetValue = -1;

            System.Windows.Forms.MessageBox.Show(String.Format("Error!  Parameter value \"{0}\" is invalid.", sValue));
        }

        public Int32 GetResetValue()
        {
            return (this.ResetValue);
        }

        public void Reset()
        {
            // After a failed name lookup this sets Value to -1.
            this.Value = this.ResetValue;
        }
    }
}
