using System;
using System.Linq;
using System.Collections;
using System.Drawing;
using PadParam;
using System.Windows.Forms;

namespace PinSetup
{
    /// <summary>
    /// One pad's data. Each mux mode has one CMuxItem, stored at the list position equal to its
    /// mode number. Ball and supply names are kept per package, and parameter states are kept in
    /// descriptor order.
    /// </summary>
    class CPad
    {
        /// <summary>
        /// A list position here is the mux mode number. CurrMuxSelect, SafeModeSelect and
        /// DeviceSafeModeSelect are all indices into this list.
        /// </summary>
        public ArrayList m_MuxItems = new ArrayList();
        /// <summary>
        /// These three lists are indexed by package index, so each must hold one entry for every
        /// package.
        /// </summary>
        public ArrayList m_TopBalls = new ArrayList();
        public ArrayList m_BottomBalls = new ArrayList();
        public ArrayList m_IoPwrSupplyNames = new ArrayList();
        /// <summary>
        /// Entry q matches DescArray[q] in the string and default-value methods, so both must be
        /// filled in the same order.
        /// </summary>
        public ArrayList m_PadParams = new ArrayList();

        private CPadRegister m_PadReg;

        // constructor - public acccess
        public CPad()
        {
        }

        public String IoPwrSupplyVoltage
        {
            get;
            set;                    
        }

        public Boolean IoPwrHasMultiVoltageSupply
        {
            get;
            set;
        }
        public Int32 PadIndex
        {
            get;
            set;
        }

        public Int32 ResetMuxMode
        {
            get;
            set;
        }

        /// <summary>
        /// This is -1 unless exactly one item is selected with no conflict or violation. It is
        /// recomputed after every state change.
        /// </summary>
        public Int32 CurrMuxSelect
        {
            get;
            set;
        }

        /// <summary>
        /// A value of -1 means this pad has no safe mode. Every check below compares against -1
        /// before using it.
        /// </summary>
        public Int32 SafeModeSelect
        {
            get;
            set;
        }

        /// <summary>
        /// This must be a valid index into m_MuxItems. ChangePadState reads that item on every
        /// call, even when SafeModeSelect is -1.
        /// </summary>
        public Int32 DeviceSafeModeSelect
        {
            get;
            set;
        }

        public e_PadState State
        {
            get;
            set;
        }
        
        // Name of the signal
        public string PadName
        {
            get;
            set;
        }

        public void AddMuxItem(CMuxItem obj)
        {
            m_MuxItems.Add(obj);
        }

        public ArrayList GetMuxItemColl()
        {
            return m_MuxItems;
        }

        public CMuxItem GetMuxItem(Int32 Index)
        {
            return ((CMuxItem)m_MuxItems[Index]);
        }

        public void AddRegister(CPadRegister obj)
        {
            m_PadReg = obj;
        }


        //
        // ChangePadState:
        //    Process a change for a particular row 
        //
        public e_PadState ChangePadState(Int32 MuxSelect, System.Boolean bSelect)
        {  
            // Only the clicked item is changed here. Selecting a second function does not clear
            // the first one; both end up as Conflict.
            CMuxItem oMux = null;
            CMuxItem oSafeCanOption = null;

            // If the user clicked on the device safe mode option while a safe mode
            // is defined, don't change anything...
            if ((MuxSelect == this.DeviceSafeModeSelect) && 
                (this.SafeModeSelect != -1))
            {
                // While a safe mode exists, the safe option's state is derived below from the
                // other items, so clicking it directly is ignored.
                return this.State;
            }

            // An out-of-range DeviceSafeModeSelect throws here.
            oSafeCanOption = (CMuxItem)m_MuxItems[this.DeviceSafeModeSelect];

            // If it's already been reserved, don't let the user mess with it...
            if (oSafeCanOption.State == e_MuxItemState.Reserved)
            {
                return this.State;
            }

            // Change the selected state...
            oMux = (CMuxItem)m_MuxItems[MuxSelect];
            
            if (bSelect == true)
            {
                oMux.State = e_MuxItemState.PadFcnSelected;
            }
            else
            {
                oMux.State = e_MuxItemState.NotSelected;
            }

            // Handle any conflicts...
            //
            Int32 SelectCount = CountSelectedMuxItems();
            // SelectCount includes Conflict items, so zero means no function is chosen at all.
            // Without a safe mode, the device safe option becomes the selected function. For
            // example, deselecting the only function leaves the pad FcnSelected on
            // DeviceSafeModeSelect.
            if (SelectCount == 0)
            {
                //
                // If there are no mux items selected, make the SafeCan option active...
                //
                if (this.SafeModeSelect != -1)
                {
                    oSafeCanOption.State = e_MuxItemState.SafeModeSelected;
                }
                else
                {
                    oSafeCanOption.State = e_MuxItemState.PadFcnSelected;

                }
            }
            else if (SelectCount == 1)
            {
                //
                // If there is only one selected option, clear any conflicts...
                // 
                foreach (CMuxItem oItem in m_MuxItems)
                {
                    // The one counted item may still be marked Conflict from an earlier double
                    // selection, so it is restored to PadFcnSelected.
                    if (oItem.State == e_MuxItemState.Conflict)
                    {
                        oItem.State = e_MuxItemState.PadFcnSelected;
                    }
                }
            }
            else if (SelectCount > 1)
            {
                //
                // If there is more than one selected option, then make all options conflicted...
                //
                foreach (CMuxItem oItem in m_MuxItems)
                {
                    // Every selected item is marked, including ones that were valid before. This
                    // keeps the count above 1 until items are deselected.
                    if (oItem.State == e_MuxItemState.PadFcnSelected)
                    {
                        oItem.State = e_MuxItemState.Conflict;
                    }
                }
            }

            //
            // If the SafeCan option is defined, we need special consideration...
            //
            if (this.SafeModeSelect != -1)
            {
                //
                // Tag the SafeCan option as selected, unless any other mux option
                // is selected or conflicted...
                //
                oSafeCanOption.State = e_MuxItemState.SafeModeSelected;

                    // This overrides whatever the zero-count branch set. The safe option stays
                    // selected only while no other item counts as selected.
                    foreach (CMuxItem oItem in m_MuxItems)
                    {
                        if ((oItem.State == e_MuxItemState.PadFcnSelected) ||
                            (oItem.State == e_MuxItemState.Conflict))
                        {
                            oSafeCanOption.State = e_MuxItemState.NotSelected;
                            break;
                        }
                    }

            }
            // Now that all mux items are configured, we can determine the state...
            this.State = CalculateState();
            // This must run after all item states are final. CalculateState must run first too,
            // because its internal-error popups refer to the same item states.
            this.CurrMuxSelect = CalculateCurrMuxSelectFromMuxItems();

            return this.State;
        } // ChangePadState()

        /// <summary>
        /// Sets pad and item states straight from a mux mode (-1 for none) without the conflict
        /// handling in ChangePadState. Every PadFcn must be non-null.
        /// </summary>
        public void ForcePadStateFromMuxMode(Int32 MuxMode)
        {
            if (MuxMode == -1)
            {
                this.State = e_PadState.NothingSelected;
            }
            else if ((this.SafeModeSelect != -1) && (MuxMode == this.SafeModeSelect))
            {
                this.State = e_PadState.SafeModeSelected;
            }
            else
            {
                this.State = e_PadState.FcnSelected;
            }

            // Update the states of the Mux Items...
            Int32 iMuxIndex = 0;
            foreach (CMuxItem oMuxItem in m_MuxItems)
            {
                // This check comes before the MuxMode match. If MuxMode names a mode with an empty
                // function, no item ends up selected and CurrMuxSelect becomes -1.
                if (oMuxItem.PadFcn.Length == 0)
                {
                    oMuxItem.State = e_MuxItemState.Reserved;
                }
                else if (iMuxIndex == MuxMode)
                {
                    // When SafeModeSelect is -1 it never equals an index, so the item is a plain
                    // function selection.
                    if (iMuxIndex == this.SafeModeSelect)
                    {
                        oMuxItem.State = e_MuxItemState.SafeModeSelected;
                    }
                    else
                    {
                        oMuxItem.State = e_MuxItemState.PadFcnSelected;
                    }
                }
                else
                {
                    oMuxItem.State = e_MuxItemState.NotSelected;
                }
                iMuxIndex++;
            }

            this.CurrMuxSelect = CalculateCurrMuxSelectFromMuxItems();
        }

        //
        // CountSelectedMuxItems:
        //   Count the number of selected mux items on the list...
        //
        public Int32 CountSelectedMuxItems()
        {
            Int32 iCount = 0;

            foreach (CMuxItem m_Mux in m_MuxItems)
            {
                // Conflicted items are still user choices, so they count. SafeModeSelected and
                // Reserved items do not.
                if ((m_Mux.State == e_MuxItemState.PadFcnSelected) ||
                    (m_Mux.State == e_MuxItemState.Conflict))
                {
                    iCount++;
                }
            } // end mux item list check...

            return (iCount);

        } // CountSelectedMuxItems()


        //
        // CalculateState:
        // Use the current state of the mux items to determine the pad state...
        //
        public e_PadState CalculateState()
        {
            // Precedence is Conflict, then IosetViolation, then FcnSelected, then
            // SafeModeSelected. An empty list gives NothingSelected.
            e_PadState stResult = e_PadState.NothingSelected;

            Boolean bConflict = false;
            Boolean bViolation = false;
            Boolean bFcnSelected = false;
            Boolean bSafeModeSelected = false;
            Int32 iPadFcnCount = 0;

            // Determine the states of the muxes...
            foreach (CMuxItem oMux in m_MuxItems)
            {
                switch (oMux.State)
                {
                    case e_MuxItemState.Conflict:
                        bConflict = true;
                        break;

                    case e_MuxItemState.IosetViolation:
                        bViolation = true;
                        break;

                    case e_MuxItemState.PadFcnSelected:
                        bFcnSelected = true;
                        iPadFcnCount++;
                        break;

                    case e_MuxItemState.SafeModeSelected:
                        bSafeModeSelected = true;
                        break;
                }
            }
            // Now set the appropriate state...
            if (bConflict)
            {
                stResult = e_PadState.Conflict;
            }
            else if (bViolation)
            {
                stResult = e_PadState.IosetViolation;
            }
            else if (bFcnSelected)
            {
                stResult = e_PadState.FcnSelected;
                // ChangePadState turns multiple selections into Conflict, so reaching here means
                // states were set some other way. The pad still reports FcnSelected.
                if (iPadFcnCount > 1)
                {
                    String buf2 = "Found more than one cell selected in a row! Row Index: " +
                        this.PadIndex.ToString();

                    MessageBox.Show(buf2, "Internal Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else if (bSafeModeSelected)
            {
                stResult = e_PadState.SafeModeSelected;
            }

            // Return the result to the caller...
            return (stResult);

        } // CalculateState()

        //
        // CalculateCurrMuxSelectFromMuxItems:
        // try to figure out which mux item is selected...
        //
        public Int32 CalculateCurrMuxSelectFromMuxItems()
        {
            // DevSelect holds the last selected index seen. For example, [NotSelected,
            // PadFcnSelected] gives 1, while [PadFcnSelected, Conflict] gives -1.
            Int32 MuxSelect = -1;
            Int32 DevSelect = -1;
            Int32 Conflicts = 0;
            Int32 Violations = 0;
            Int32 PadFcns = 0;
            Int32 DeviceSafeMode = 0;

            Int32 MuxIndex = 0;
            foreach (CMuxItem oMux in m_MuxItems)
            {
                switch (oMux.State)
                {
                    case e_MuxItemState.Conflict:
                        Conflicts = 1;
                        break;

                    case e_MuxItemState.IosetViolation:
                        Violations = 1;
                        break;

                    case e_MuxItemState.PadFcnSelected:
                        DevSelect = MuxIndex;
                        PadFcns++;
                        break;

                    case e_MuxItemState.SafeModeSelected:
                        DevSelect = MuxIndex;
                        DeviceSafeMode++;
                        break;
                }

                MuxIndex++;
            }

            //
            // Only if there are no conflicts or violations, and we have selected ONE item...
            //
            if ((Conflicts == 0) && (Violations == 0))
            {
                // Any other mix returns -1. Only the combinations below show a popup; two
                // SafeModeSelected items with no function fall through silently.
                if ((PadFcns == 1) && (DeviceSafeMode == 0))
                {
                    MuxSelect = DevSelect;
                }
                else if ((PadFcns == 0) && (DeviceSafeMode == 1))
                {
                    MuxSelect = DevSelect;
                }
                else if ((PadFcns == 1) && (DeviceSafeMode == 1))
                {
                    String buf = "Found Pad Fcn and Safe Mode both selected! Row Index: " +
                        this.PadIndex.ToString();

                    MessageBox.Show(buf, "Internal Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (PadFcns > 1)
                {
                    String buf = "Found more than one Pad Fcn selected! Row Index: " +
                        this.PadIndex.ToString();

                    MessageBox.Show(buf, "Internal Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            // Return the selected mux...
            return (MuxSelect);

        } // CalculateCurrMuxSelectFromMuxItems()

        //
        // GetStateText:
        // Returns a string for the pad state...
        public String GetStateText()
        {
            // "ERROR!" is returned only for a State value outside the five cases.
            switch (this.State)
            {
                case e_PadState.Conflict:
                    return ("Conflict");

                case e_PadState.FcnSelected:
                    return ("Fcn Selected");

                case e_PadState.IosetViolation:
                    return ("Violation");

                case e_PadState.NothingSelected:
                    return ("Disabled");

                case e_PadState.SafeModeSelected:
                    return ("Safe Mode");

            } // end switch

            // if we get here, there was an internal error...
            return ("ERROR!");
        } // GetStateText()

        //
        // GetStateColor():
        //   Returns a color for the pin state...
        //
        public System.Drawing.Color GetStateColor()
        {
            // Black is returned only for a State value outside the five cases, and matches the
            // "ERROR!" text.
            switch (this.State)
            {
                case e_PadState.Conflict:
                    return (System.Drawing.Color.Red);

                case e_PadState.FcnSelected:
                    return (System.Drawing.Color.Lime);

                case e_PadState.IosetViolation:
                    return (System.Drawing.Color.Orange);

                case e_PadState.NothingSelected:
                    return (System.Drawing.Color.White);

                case e_PadState.SafeModeSelected:
                    return (System.Drawing.Color.Aqua);

            } // end switch

            // if we get here, there was an internal error...
            return (System.Drawing.Color.Black);
        } // GetStateColor()

        //
        // GetRegister():
        //   Returns a pointer to the register
        //
        public CPadRegister GetRegister()
        {
            return (this.m_PadReg);
        }

        //
        // AddParamState():
        // Build the readback structure...
        //
        public void AddParamState(CPadParamState oParamState)
        {
            m_PadParams.Add(oParamState);
        } // AddParamState()

        //
        // GetParamState():
        // Retrieves a parameter object for the specified pad...
        //
        public CPadParamState GetParamState(int q)
        {
            return ((CPadParamState)m_PadParams[q]);

        } // GetParamState()

        //
        // GetPadConfigText():
        // Builds a string that describes a pad's configuration...
        //
        public String GetPadConfigText(CPadParamDesc[] DescArray, Int32 NumParams)
        {
            // FcnSelected and SafeModeSelected both fall through to the parameter summary.
            switch (this.State)
            {
                case e_PadState.Conflict:
                    return ("Conflict");

                case e_PadState.IosetViolation:
                    return ("Violation");

                case e_PadState.NothingSelected:
                    return ("Disabled");

                default:
                    return (ConvertPadParamStatesToString(DescArray, NumParams));

            } // end switch

        } // GetPadConfigText()

        //
        // ConvertPadParamStatesToString():
        //  Converts the current pad param states into a string representation
        //
        public String ConvertPadParamStatesToString(CPadParamDesc[] DescArray, Int32 NumParams)
        {
            // Start up the string...
            String sResult = "";
            // A pad whose state allows a summary but has no single selection produces an empty
            // string.
            if (this.CurrMuxSelect == -1)
            {
                return (sResult);
            }
            CMuxItem oMux = GetMuxItem(this.CurrMuxSelect);

            // Add in the direction of the signal...
            switch (oMux.Direction)
            {
                // Each prefix is three characters wide, so the parameter columns line up. Any
                // other direction leaves no prefix.
                case e_SignalDirection.Bidir:
                    sResult = "IO ";
                    break;

                case e_SignalDirection.Input:
                    sResult = "I  ";
                    break;

                case e_SignalDirection.Output:
                    sResult = "O  ";
                    break;
            }

            // Build a string, shortened from the state values...
            for (Int32 q = 0; q < NumParams; q++)
            {
                // NumParams must not exceed the length of DescArray or of m_PadParams. Value is
                // used directly as an index into ShortNamesGui, so a Value of -1 throws.
                if (DescArray[q].IsVisible == true)
                {
                    CPadParamState ParamState = this.GetParamState(q);

                    sResult += DescArray[q].ShortNamesGui[ParamState.Value];
                    sResult += " ";
                }
            } // end loop 

            // Return the results...
            return (sResult);

        } // ConvertPadParamStatesToString()

        /// <summary>
        /// The default comes from the signal direction. Input and Bidir take Values[1]; Output and
        /// any other direction take Values[0], so Values needs at least two entries. The method
        /// does nothing when there is no single selection or q is out of range.
        /// </summary>
        public void SetDefaultParamState(CPadParamDesc[] DescArray, Int32 NumParams, Int32 q)
        {
            if (this.CurrMuxSelect == -1)
            {
                return;
            }

            if (q >= NumParams)
            {
                return;
            }

            CMuxItem oMux = GetMuxItem(this.CurrMuxSelect);
            CPadParamState ParamState = this.GetParamState(q);

                switch (oMux.Direction)
                {
                    case e_SignalDirection.Input:
                        ParamState.Value = DescArray[q].Values[1];
                        break;

                    case e_SignalDirection.Bidir:
                        ParamState.Value = DescArray[q].Values[1];
                        break;

                    case e_SignalDirection.Output:
                    default:
                        ParamState.Value = DescArray[q].Values[0];
                        break;
                }
        } // SetDefaultParamState()

        /// <summary>
        /// This applies the same rule as SetDefaultParamState but only returns the value. It
        /// returns 0 when there is no single selection or q is out of range, which looks the same
        /// as a real default of 0.
        /// </summary>
        public Int32 GetDefaultParamState(CPadParamDesc[] DescArray, Int32 NumParams, Int32 q)
        {
            Int32 iValue = 0;

            // Should only reach here if the Mux Item is valid...
            if (this.CurrMuxSelect == -1)
            {
                return (iValue);
            }

            // Make sure the param index is valid...
            if (q >= NumParams)
            {
                return (iValue);
            }

            CMuxItem oMux = GetMuxItem(this.CurrMuxSelect);
            CPadParamState ParamState = this.GetParamState(q);

            switch (oMux.Direction)
            {
                case e_SignalDirection.Input:
                    iValue = DescArray[q].Values[1];
                    break;

                case e_SignalDirection.Bidir:
                    iValue = DescArray[q].Values[1];
                    break;

                case e_SignalDirection.Output:
                default:
                    iValue = DescArray[q].Values[0];
                    break;
            }

            return (iValue);

        } // GetDefaultParamState()

        public string GetPadName()
        {
            return (this.PadName);
        }

        //
        // GetBottomBallLoc():
        //  returns the bottom ball name for the specified package index...
        //
        public string GetBottomBallLoc(Int32 iPkg)
        {
            // An iPkg beyond the number of packages loaded throws.
            return ((string)m_BottomBalls[iPkg]);
        }

        //
        // GetTopBallLoc():
        //  returns the top ball name for the specified package index...
        //
        public string GetTopBallLoc(Int32 iPkg)
        {
            return ((string)m_TopBalls[iPkg]);
        }

        //
        // GetIoPwrSupplyName():
        //  returns the IO power supply name for the specified package index...
        //
        public string GetIoPwrSupplyName(Int32 iPkg)
        {
            return ((string)m_IoPwrSupplyNames[iPkg]);
        }



    } // end class CPad
} // end namespace
