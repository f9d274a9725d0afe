/*
 * Lets a caller edit one pad's settings as small integer codes, with each setting chosen by an
 * e_PadConfigControlIndex value: input enable, active pull, standby configuration, standby pull
 * and wake-up. The designer creates every setting control hidden, so a caller sets captions with
 * SetGuiControlLabel and SetGuiControlText, shows the needed groups with SetVisible, seeds values
 * with SetState, shows the dialog and then reads values back with GetState. The same codes are
 * used in both directions: -1 means indeterminate or no choice, check boxes use 0 and 1, pull
 * groups use 0 down, 1 up and 2 inhibit, and the standby setting is the combo box index.
 */
using System;
using System.Windows.Forms;

namespace PinSetup
{
	public partial class FormPadConfig : Form
	{
        /// <summary>
        /// Only builds the controls; until SetVisible is called, just the OK and Cancel buttons
        /// show, and these close the dialog with DialogResult OK or Cancel.
        /// </summary>
        public FormPadConfig()
		{
			this.InitializeComponent();
		}

        /// <summary>
        /// Maps a code onto the controls of the setting picked by iParam; an unknown iParam, or a
        /// code with no branch (for example 3 for a check box), leaves the controls as they were.
        /// </summary>
        public void SetState(int iParam, int iValue)
        {
        
                switch (iParam)
                {
                    // InputEnables
                    case (int)e_PadConfigControlIndex.InputEnable:
                        // The ifs test one value and so at most one runs; -1 shows the box greyed
                        // as Indeterminate, which GetState reads back as -1.
                        if (iValue == -1) // indeterminate
                        {
                            this.checkBoxInputEnable.CheckState = CheckState.Indeterminate;
                        }
                        if (iValue == 0) // unchecked
                        {
                            this.checkBoxInputEnable.CheckState = CheckState.Unchecked;
                        }
                        if (iValue == 1) // checked
                        {
                            this.checkBoxInputEnable.CheckState = CheckState.Checked;
                        }
                        break;

                    // ActivePulls
                    case (int)e_PadConfigControlIndex.ActivePull:
                        // Every branch sets all three buttons so that no earlier choice survives;
                        // -1 clears all three, which is the state GetState reports as -1.
                        if (iValue == -1) // default indeterminate
                        {
                            this.radioButtonActiveDown.Checked = false;
                            this.radioButtonActiveUp.Checked = false;
                            this.radioButtonActiveNone.Checked = false;
                        }
                        if (iValue == 0) // default down
                        {
                            this.radioButtonActiveDown.Checked = true;
                            this.radioButtonActiveUp.Checked = false;
                            this.radioButtonActiveNone.Checked = false;
                        }
                        if (iValue == 1) // default up
                        {
                            this.radioButtonActiveDown.Checked = false;
                            this.radioButtonActiveUp.Checked = true;
                            this.radioButtonActiveNone.Checked = false;
                        }
                        if (iValue == 2) // default inhibit
                        {
                            this.radioButtonActiveDown.Checked = false;
                            this.radioButtonActiveUp.Checked = false;
                            this.radioButtonActiveNone.Checked = true;
                        }
                        break;

                    // Standby
                    case (int)e_PadConfigControlIndex.StandbyConfig: // comboBoxStandby
                        // The code is passed straight through as the list index: with four items,
                        // 0 to 3 pick an entry, -1 clears the selection, and any other value makes
                        // ComboBox throw ArgumentOutOfRangeException.
                        this.comboBoxStandby.SelectedIndex = iValue;
                        break;

                    // Standby Pulls
                    case (int)e_PadConfigControlIndex.StandbyPull:
                        // Same coding as the active pull group: -1 clears all, 0 down, 1 up, 2
                        // inhibit.
                        if (iValue == -1) // default indeterminate
                        {
                            this.radioButtonStandbyDown.Checked = false;
                            this.radioButtonStandbyUp.Checked = false;
                            this.radioButtonStandbyNone.Checked = false;
                        }
                        if (iValue == 0) // default down
                        {
                            this.radioButtonStandbyDown.Checked = true;
                            this.radioButtonStandbyUp.Checked = false;
                            this.radioButtonStandbyNone.Checked = false;
                        }
                        if (iValue == 1) // default up
                        {
                            this.radioButtonStandbyDown.Checked = false;
                            this.radioButtonStandbyUp.Checked = true;
                            this.radioButtonStandbyNone.Checked = false;
                        }
                        if (iValue == 2) // default inhibit
                        {
                            this.radioButtonStandbyDown.Checked = false;
                            this.radioButtonStandbyUp.Checked = false;
                            this.radioButtonStandbyNone.Checked = true;
                        }
                        break;

                    // Wake Up
                    case (int)e_PadConfigControlIndex.Wakeup:
                        // Same three-way coding as the input enable check box.
                        if (iValue == -1) // default indeterminate
                        {
                            this.checkBoxWake.CheckState = CheckState.Indeterminate;
                        }
                        if (iValue == 0) // default unchecked
                        {
                            this.checkBoxWake.CheckState = CheckState.Unchecked;
                        }
                        if (iValue == 1) // default checked
                        {
                            this.checkBoxWake.CheckState = CheckState.Checked;
                        }
                        break;
                }
        }

        /// <summary>
        /// Reads back the code for the setting picked by iParam, the reverse of SetState, so a
        /// value written and then read unchanged round-trips.
        /// </summary>
        public int GetState(int iParam)
        {
            // The starting value is what an unknown iParam returns, and what a pull group returns
            // when no single rule below matches.
            int iValue = -1;     // indeterminate, -1

            switch (iParam)
            {
                // InputEnables
                case (int)e_PadConfigControlIndex.InputEnable:
                    // CheckState holds one value, so exactly one of these three tests matches.
                    if (checkBoxInputEnable.CheckState == CheckState.Indeterminate)  // indeterminate
                    {
                        iValue = -1;
                    }
                    if (checkBoxInputEnable.CheckState == CheckState.Unchecked)      // unchecked
                    {
                        iValue = 0;
                    }
                    if (checkBoxInputEnable.CheckState == CheckState.Checked)        // checked
                    {
                        iValue = 1;
                    }
                    break;

                // ActivePulls
                case (int)e_PadConfigControlIndex.ActivePull:
                    // Each test requires exactly one button checked (or none for -1); with a lone
                    // Up button checked, only the third test passes and 1 is returned.
                    if (!this.radioButtonActiveDown.Checked && !this.radioButtonActiveUp.Checked && !this.radioButtonActiveNone.Checked)
                    {
                        iValue = -1;
                    }
                    if (this.radioButtonActiveDown.Checked && !this.radioButtonActiveUp.Checked && !this.radioButtonActiveNone.Checked)
                    {
                        iValue = 0;
                    }
                    if (!this.radioButtonActiveDown.Checked && this.radioButtonActiveUp.Checked && !this.radioButtonActiveNone.Checked)
                    {
                        iValue = 1;
                    }
                    if (!this.radioButtonActiveDown.Checked && !this.radioButtonActiveUp.Checked && this.radioButtonActiveNone.Checked)
                    {
                        iValue = 2;
                    }
                    break;

                case (int)e_PadConfigControlIndex.StandbyConfig:
                    // Returns -1 when nothing is selected, matching the indeterminate code.
                    iValue = this.comboBoxStandby.SelectedIndex;
                    break;

                case (int)e_PadConfigControlIndex.StandbyPull:
                    // Same exactly-one-checked decoding as the active pull group.
                    if (!this.radioButtonStandbyDown.Checked && !this.radioButtonStandbyUp.Checked && !this.radioButtonStandbyNone.Checked)
                    {
                        iValue = -1;
                    }
                    if (this.radioButtonStandbyDown.Checked && !this.radioButtonStandbyUp.Checked && !this.radioButtonStandbyNone.Checked)
                    {
                        iValue = 0;
                    }
                    if (!this.radioButtonStandbyDown.Checked && this.radioButtonStandbyUp.Checked && !this.radioButtonStandbyNone.Checked)
                    {
                        iValue = 1;
                    }
                    if (!this.radioButtonStandbyDown.Checked && !this.radioButtonStandbyUp.Checked && this.radioButtonStandbyNone.Checked)
                    {
                        iValue = 2;
                    }
                    break;

                // WakeUp
                case (int)e_PadConfigControlIndex.Wakeup:
                    // Decoded the same way as the input enable check box.
                    if (checkBoxWake.CheckState == CheckState.Indeterminate)  // indeterminate
                    {
                        iValue = -1;
                    }
                    if (checkBoxWake.CheckState == CheckState.Unchecked)      // unchecked
                    {
                        iValue = 0;
                    }
                    if (checkBoxWake.CheckState == CheckState.Checked)        // checked
                    {
                        iValue = 1;
                    }
                    break;
            }
            return iValue;
        }

        /// <summary>
        /// Sets the captions of the three buttons in a pull group; other iParam values are ignored.
        /// </summary>
        public void SetGuiControlText(int iParam, string[] ValueNames)
        {
            switch (iParam)
            {
                case (int)e_PadConfigControlIndex.ActivePull: // GetActivePullNames()
                    // ValueNames is read by position in code order, index 0 down, 1 up, 2 inhibit,
                    // so the array needs at least three entries or indexing throws
                    // IndexOutOfRangeException.
                    this.radioButtonActiveDown.Text = ValueNames[0];
                    this.radioButtonActiveUp.Text = ValueNames[1];
                    this.radioButtonActiveNone.Text = ValueNames[2];
                    break;
                // Uses the same index order as the active pull group.
                case (int)e_PadConfigControlIndex.StandbyPull: // GetStandbyPullNames()
                    this.radioButtonStandbyDown.Text = ValueNames[0];
                    this.radioButtonStandbyUp.Text = ValueNames[1];
                    this.radioButtonStandbyNone.Text = ValueNames[2];
                    break;
            }
        }

        /// <summary>
        /// Sets the visible caption of one setting: the check box text for the two check boxes, the
        /// group box title for the pull groups, and the label above the combo box for the standby
        /// configuration.
        /// </summary>
        public void SetGuiControlLabel(int iParam, string Name)
        {
            switch (iParam)
            {
                // InputEnable
                case (int)e_PadConfigControlIndex.InputEnable:
                    this.checkBoxInputEnable.Text = Name;
                    break;
                // ActivePull
                case (int)e_PadConfigControlIndex.ActivePull:
                    this.groupBoxActivePull.Text = Name;
                    break;
                // Standby
                case (int)e_PadConfigControlIndex.StandbyConfig:
                    // The combo box has no caption of its own, so its name goes on the label
                    // placed above it.
                    this.labelStandby.Text = Name;
                    break;
                // StandbyPull
                case (int)e_PadConfigControlIndex.StandbyPull:
                    this.groupBoxStandbyPull.Text = Name;
                    break;
                // Wake
                case (int)e_PadConfigControlIndex.Wakeup:
                    this.checkBoxWake.Text = Name;
                    break;
            }
        }

        /// <summary>
        /// Shows or hides the controls of one setting; an unknown iParam changes nothing.
        /// </summary>
        public void SetVisible(int iParam, Boolean bVisible)
        {
            switch (iParam)
            {
                // InputEnables
                case (int)e_PadConfigControlIndex.InputEnable: // InputEnable - checkBoxInputEnable
                    checkBoxInputEnable.Visible = bVisible;
                    break;

                // ActivePulls
                case (int)e_PadConfigControlIndex.ActivePull: // ActivePull - groupBoxActivePull
                    groupBoxActivePull.Visible = bVisible;
                    break;

                // Standby
                case (int)e_PadConfigControlIndex.StandbyConfig: // Standby - controls
                    // The combo box and its caption label are toggled together so the label never
                    // shows without the list.
                    comboBoxStandby.Visible = bVisible;
                    labelStandby.Visible = bVisible;
                    break;

                // StandbyPull
                case (int)e_PadConfigControlIndex.StandbyPull: // StandbyPull - groupBoxStandbyPull
                    // Hiding the group box also hides the three radio buttons inside it.
                    groupBoxStandbyPull.Visible = bVisible;
                    break;

                // Wake
                case (int)e_PadConfigControlIndex.Wakeup:
                    // Wake-up is shown or hidden on its own, independent of the standby settings.
                    checkBoxWake.Visible = bVisible;
                    break;
            }
        }
    }
}
