using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace PinSetup2
{
    using PadParam;
    using PinSetup;
    using PinmuxConfig;

    //============================================================
    //
    // Summary of 9 methods: 
    //
    //   LoadCSVFile()
    //
    //   GetNextTextCell()
    //
    //   RemoveQuotes()
    //
    //   GetPinmuxArrayString()
    //
    //   CleanString()
    //
    //   IoPwrRunSetPowerSupplyConnectionsDialog()
    //
    //   IoPwrLoadPowerSupplyConnections()
    //
    //   IoPwrInitializePowerSupplyStates()
    //
    //   IoPwrInitializeSuppliesUsed()
    //
    //
    // This is a companion class to Form1.  Some of the data
    // in the class may not be thread safe.
    //
    //============================================================
    public partial class Form1 : System.Windows.Forms.Form
    {
        //=============================================================================
        //
        // BEGIN: LoadCSVFile Chunk
        //
        //=============================================================================

        //===============================================================
        //
        // NOTES:
        //
        // Handles Excel CSV file anomolies, such as:
        //    Embedded quote marks
        //    Embedded commas
        //
        //===============================================================
        private int LoadCSVFile(string sCsvInstallFilePath, 
                                string sCsvMyDocFilePath,
                                string sFileType,
                                int ExpectedNumCols, 
                                out string[,] TwoDArray)
        {
            System.IO.StreamWriter sw = null;

            string DirPath = Path.GetDirectoryName(sCsvMyDocFilePath);
            string Filename = "Load_" + sFileType + "_CSV_File_Debug_Info_" + m_sDeviceName + ".txt";
            string LongFilePath = Path.Combine(DirPath, Filename);
            string iistring;

            int NumColsInRow = 0;
            int r = 0;
            int c = 0;
            int icol = 0;
            string sValue = "";
            bool CreatedSwLog = false;

            ArrayList CsvRowCollection = new ArrayList();
            ArrayList CsvColsCollection = new ArrayList();		// Collection WITHIN a row

            StreamReader BigStream;

            //
            // Each string in CsvRowCollection --> 
            //    csv row --> Cell values separated by commas
            //
            try
            {
                BigStream = new StreamReader(sCsvInstallFilePath);

                using (BigStream)
                {
                    string strRow;
                    while ((strRow = BigStream.ReadLine()) != null)
                    {
                        CsvRowCollection.Add(strRow);
                    }
                }
            }
            catch (Exception e)
            {
                // A read failure shows the message and continues with the rows read so far. If the
                // file cannot be opened at all, the result is an array with no data rows.
                MessageBox.Show(e.Message);
            }
            // The extra row and column make indices 1-based, matching spreadsheet numbering; row 0
            // and column 0 stay null.
            TwoDArray = new string[CsvRowCollection.Count + 1, ExpectedNumCols + 1];
            // This is set on every call whatever sFileType is, so the Iosets scans use the row
            // count of the most recent load.
            m_LinesReadFromIosetsFile = CsvRowCollection.Count;

            int StartIndex;

            for (r = 0; r < CsvRowCollection.Count; r++)
            {
                // CsvColsCollection <--> Row
                CsvColsCollection.Clear();


                NumColsInRow = 0;
                StartIndex = 0;

                // GetNextTextCell sets StartIndex to -1 after the last cell. An empty line still
                // yields one empty cell.
                while (StartIndex != -1)
                {
                    sValue = GetNextTextCell((string)CsvRowCollection[r], ref StartIndex, ref NumColsInRow);
                    CsvColsCollection.Add(sValue);
                }

                //
                // The first time through this if statement, we will create
                // the debug log file and set this flag.  If we find any
                // correctable errors at all, we will dump out the error message
                // to the debug info file. 
                //
                if (NumColsInRow > ExpectedNumCols)
                {
                    // The log is created only in internal test mode, on the first mismatched row,
                    // and it overwrites any earlier log.
                    if (IsInternalTestMode() == true)
                    {
                        if (CreatedSwLog == false)
                        {
                            sw = new StreamWriter(LongFilePath);
                            CreatedSwLog = true;
                        }

                        iistring = string.Format("{0} CSV file at line {1} has {2} columns (expected {3} columns).", sFileType, (r + 1), NumColsInRow, ExpectedNumCols);
                        sw.Write(iistring + "\r\n");
                    }
                }

                //
                // The csv row does not have enough cells to fill the array.
                //
                if (NumColsInRow < ExpectedNumCols)
                {
                    if (IsInternalTestMode() == true)
                    {
                        if (CreatedSwLog == false)
                        {
                            sw = new StreamWriter(LongFilePath);
                            CreatedSwLog = true;
                        }

                        iistring = string.Format("{0} CSV file at line {1} has {2} columns (expected {3} columns).", sFileType, (r + 1), NumColsInRow, ExpectedNumCols);
                        sw.Write(iistring + "\r\n");
                    }
                    // This pads with blanks up to ExpectedNumCols. For example, 5 cells with 8
                    // expected add 3 empty strings.
                    for (c = (NumColsInRow + 1); c <= ExpectedNumCols; c++)
                    {
                        CsvColsCollection.Add("");
                    }
                    NumColsInRow = ExpectedNumCols;
                }

                //
                // Adding 1 to each array index results in a tidy
                // spreadsheet like matrix.
                //
                for (icol = 0; icol < ExpectedNumCols; icol++)
                {
                    TwoDArray[(r + 1), (icol + 1)] = RemoveQuotes((string)CsvColsCollection[icol]);
                }
            }  // for (Rows


            if (CreatedSwLog == true)
            {
                sw.Flush();
                sw.Close();
            }

            return 0;
        }  // LoadCSVFile()


        //*********************************************************
        // FUNCTION: GetNextTextCell()
        //
        // RETURNS: string (a csv cell)
        //
        //*********************************************************
        private string GetNextTextCell(string text, ref int StartIndex, ref int numCols)
        {
            e_TextState state = e_TextState.STATE_NON_QUOTE;
            bool b = false;

            string string1 = "";
            int LengthText = text.Length - 1;
            int i = StartIndex;

            // This is reached after a trailing comma, so "a,b," yields three cells: a, b and an
            // empty one.
            if (StartIndex > LengthText)
            {
                StartIndex = -1;
                numCols++;
                return string1;
            }
            // A comma ends a cell only outside quotes. Quote characters are kept in the cell for
            // RemoveQuotes to strip. For example, a,"b,c",d gives a, "b,c" (still quoted) and d.
            while ((!b) && (i <= LengthText))
            {
                if (state == e_TextState.STATE_NON_QUOTE)
                {
                    if (text[i] == '"')
                    {
                        state = e_TextState.STATE_QUOTE;
                    }

                }
                else if (text[i] == '"')
                {
                    state = e_TextState.STATE_NON_QUOTE;
                }

                //
                // If we reach end of text before finding a comma, 
                // then StartIndex = -1 = terminate main loop.
                // 
                if (i == LengthText)
                {
                    b = true;
                    if (text[i] == ',')
                    {
                        StartIndex = i + 1;
                        numCols++;
                    }
                    else
                    {
                        string1 += text[i];
                        StartIndex = -1;
                        numCols++;
                    }
                }
                else if ((state == e_TextState.STATE_NON_QUOTE) && (text[i] == ','))
                {
                    b = true;
                    StartIndex = i + 1;
                    numCols++;
                }
                else
                {
                    string1 += text[i];
                }

                i++;

            } // while


            return string1;

        }  // GetNextTextCell()
       

        //*********************************************************
        // FUNCTION: RemoveQuotes()
        //
        // RETURNS: string (a csv cell)
        //
        //*********************************************************
        public string RemoveQuotes(string text)
        {
            string sResult = "";
            bool bEmbeddedMarkFound = false;

            //
            // Problem with bulk copy and paste when heavy edits:
            // Some cells retain quote markes on both sides.
            //
            if (text.Length == 0)
                return text;

            // Only cells that start with a quote are rewritten; anything else is returned
            // unchanged.
            if (text[0] != '"')
                return text;


            int LengthText = text.Length - 1;
            int i;

            // The outer quotes are dropped, and inside, each doubled quote becomes one. For
            // example, "say ""hi""" becomes say "hi".
            for (i = 0; i <= LengthText; i++)
            {
                if (i == 0)			// beg of text
                {
                    if (text[i] != '"')	// Not a quote char?
                        sResult += Text[i];
                }
                else if (i == LengthText)   // end of text
                {
                    if (text[i] != '"')  // Not a quote char, then keep
                    {
                        sResult += text[i];
                    }
                }
                else if ((text[i] == '"') && (!bEmbeddedMarkFound))
                {
                    bEmbeddedMarkFound = true;

                }
                else if ((text[i] == '"') && (bEmbeddedMarkFound == true))
                {
                    sResult += text[i];
                    bEmbeddedMarkFound = false;
                }
                else
                {
                    sResult += text[i];
                }
            }

            return sResult;
        }



        //=============================================================================
        //
        // END: LoadCSVFile
        //
        //=============================================================================


        //=============================================================================
        //
        // BEGIN: GetPinmuxArrayString Chunk  
        //
        //=============================================================================

        //*********************************************************
        // FUNCTION:  GetPinmuxArrayString()
        //
        //*********************************************************
        private string GetPinmuxArrayString(object[,] oArray, int Row, int Col)
        {
            char[] delimiterChars = {	' ', '\t', '\r', '\n' };

            string sReturn = "";

            if (oArray[Row, Col] != null)
            {
                Type myType = oArray[Row, Col].GetType();

                // Strings lose all whitespace, not just the ends. Doubles are formatted with the
                // current culture, and any other type gives "".
                if (myType == typeof(string))
                {
                    sReturn = (string)oArray[Row, Col];
                    sReturn = CleanString(sReturn, delimiterChars);
                }
                else if (myType == typeof(double))
                {
                    sReturn = string.Format("{0}", oArray[Row, Col]);
                }
                else     // == System.DBNull
                {
                    sReturn = "";
                }
            }
            else
            {
                sReturn = "";
            }

            return sReturn;

        }  // GetPinmuxArrayString()


        /// <summary>
        /// Removes characters from a given string
        /// </summary>
        /// <param name="s">String to clean</param>
        /// <param name="delim">List of characters to remove from the string</param>
        /// <returns>Cleaned up string</returns>
        public string CleanString(string s, char[] delim)
        {

            int nSize = delim.GetLength(0);
            char dd = '\0';
            int n = -1;

            // Every occurrence of each delimiter is removed. For example, "A B\tC" becomes "ABC".
            // s must not be null.
            for (int i = 0; i < nSize; i++)
            {
                dd = delim[i];
                while ((n = s.IndexOf(dd)) != -1)
                {
                    s = s.Remove(n, 1);
                }
            }
            return s;
        }


        //=============================================================================
        //
        // END: GetPinmuxArrayString()
        //
        //=============================================================================


        //=============================================================================
        //
        // BEGIN: Power Supply List Chunk
        //
        //============================================================================= 

        //*********************************************************
        // FUNCTION: int IoPwrRunSetPowerSupplyConnectionsDialog()
        //
        // SUMMARY:  In the event a CoA board is connected to 
        //  a voltage supply with a multivoltage range, such as
        //  3.3 V ... 1.8 V, the pinmux utility will 
        //  ask the user via a dialog box to make a selection.
        //
        //  If there is more than one multi-voltage supply in
        //  the design, then multiple dialog descriptions will
        //  be shown in the one multi-description dalog box. 
        //
        //  This function is the handler that has the loop
        //  that brings up the dialog. 
        //
        //*********************************************************
        int IoPwrRunSetPowerSupplyConnectionsDialog()
        {
            int RetVal = 0;

            int	i;


            CIoPwrSupplyDesc IoPwrSupplyDescRef = null;

            //
            // Determine Index to column for current device's
            // package design. 
            //
            int IndexToActiveColumn = comboBoxDevicePkg.SelectedIndex;

            bool bUsedFlag = false;
            int VoltageSetting = 0;

            //
            // Show dialog box that allows user to pick voltage setting.
            //
            PinSetup.FormIoPower IoPowerDialog = new PinSetup.FormIoPower();

            for (i = 0; i < m_oPinmuxConfig.IoPwrNumSupplyDesc; i++)
            {
                IoPwrSupplyDescRef = m_oPinmuxConfig.GetIoPwrDesc(i);
                IoPowerDialog.SetDomainNameText(i, IoPwrSupplyDescRef.DomainName);
                IoPowerDialog.SetGroupNameText(i, IoPwrSupplyDescRef.IoPwrGroup);

                // Populate supply voltages.
                IoPowerDialog.SetVoltageStrings(i, IoPwrSupplyDescRef.Voltages, IoPwrSupplyDescRef.NumVoltages);
                // The dialog opens with the settings stored so far, so earlier choices reappear.
                IoPowerDialog.SetVoltageSetting(i, m_IoPwrSupplyState.GetSetting(i));


                bUsedFlag = m_IoPwrSupplyState.GetUsedFlag(IndexToActiveColumn, i);  // Suppy is applicable within the domain 
                IoPowerDialog.IoPwrShowSupply(i, bUsedFlag);
            }

            // A cancel keeps the settings stored before the dialog.
            DialogResult Result = IoPowerDialog.ShowDialog();


            //
            // Cleanup
            //
            for (i = 0; i < m_oPinmuxConfig.IoPwrNumSupplyDesc; i++)
            {
                VoltageSetting = m_IoPwrSupplyState.GetSetting(i);
                if (Result == DialogResult.OK)
                {
                    VoltageSetting = IoPowerDialog.GetVoltageSetting(i);
                }
                bUsedFlag = m_IoPwrSupplyState.GetUsedFlag(IndexToActiveColumn, i);
                m_IoPwrSupplyState.SetSetting(i, VoltageSetting);
                // Only supplies used by the active package must have a voltage; an unused supply
                // may stay -1.
                if ((VoltageSetting == -1) && (bUsedFlag == true))  // User did not make a selection
                    RetVal = 1;
            }


            if (RetVal == 1)
            {
                string sm = "You must specify a voltage for each multi-voltage IO power supply.";
                MessageBox.Show(sm);
            }

            return RetVal;

        }  // IoPwrRunSetPowerSupplyConnectionsDialog()


        //*********************************************************
        // METHOD: IoPwrLoadPowerSupplyConnections()
        //
        // PURPOSE: Fill all pads in m_Pads that are fed by a
        //   multi-voltage supply with the user chosen voltage.
        //
        //*********************************************************
        public int IoPwrLoadPowerSupplyConnections()
        {
            int RetVal = 0;

            string sBallMuxModePowerSupply;
            int PowerSupplyNum = 0;
            int VoltageIndex;
            string selectedSupply = "";
            CIoPwrSupplyDesc IoPwrSupplyDescRef = null;

            //
            // Determine Index to column for current device's
            // package design. 
            //
            int ActiveColumn = comboBoxDevicePkg.SelectedIndex;

            //
            // Go through pad collection Array.  
            //    If a multi voltage supply input is tied to 
            //    a pad, then set the bool true
            //    and load the user selected voltage setting.
            //
            foreach (CPad CI_Pad in m_Pads)
            {
                sBallMuxModePowerSupply = CI_Pad.GetIoPwrSupplyName(ActiveColumn);

                // This is cleared first so that pads no longer on a multi-voltage supply lose
                // stale state.
                CI_Pad.IoPwrHasMultiVoltageSupply = false;

                if (CheckForIoPwrSupplyNameKeyword(sBallMuxModePowerSupply, out PowerSupplyNum))
                {
                    VoltageIndex = m_IoPwrSupplyState.GetSetting(PowerSupplyNum);
                    // An undefined voltage shows one message per affected pad and stores "?V"
                    // rather than failing.
                    if (VoltageIndex == -1)
                    {
                        string sm = string.Format("Undefined voltage.  Domain: {0}", sBallMuxModePowerSupply);
                        MessageBox.Show(sm);
                        selectedSupply = "?V";
                    }
                    else
                    {
                        IoPwrSupplyDescRef = m_oPinmuxConfig.IoPwrSupplyDesc[PowerSupplyNum];
                        selectedSupply = IoPwrSupplyDescRef.GetVoltageString(VoltageIndex);
                    }
                    CI_Pad.IoPwrSupplyVoltage = selectedSupply;
                    CI_Pad.IoPwrHasMultiVoltageSupply = true;
                }

            } // foreach 

            // This always returns 0; missing voltages are reported only through the message boxes.
            return RetVal;

        } // IoPwrLoadPowerSupplyConnections()

        //*********************************************************
        // METHOD: IoPwrInitializePowerSupplyStates()
        //
        // PURPOSE:  At bootup, init array that manages loading 
        // power supply selections.
        //
        // The dialog box is the UI.
        //
        //
        // NOTES: 
        // 
        //   (1) NumberOfPkgs > 0.
        //   (2) Same Number of IoPwr supplies per package.
        //   (3) Supplies per device pkg may be spread out 
        //       across different power domains.
        //*********************************************************
        int IoPwrInitializePowerSupplyStates()
        {
            int RetVal = 0;

            // Initializes all settings to -1 = undefined.
            m_IoPwrSupplyState = new CIoPwrSupplyState(m_oPinmuxConfig.NumberOfPkgs, m_oPinmuxConfig.IoPwrNumSupplyDesc);


            // Look for "IOPWRx" tags across the CoA Balls
            IoPwrInitializeSuppliesUsed();

            return (RetVal);
        }


        //*********************************************************
        // METHOD: IoPwrInitializeSuppliesUsed()
        //
        // PURPOSE:  Glean supply id from each CPad per device pkg.
        // Mark any supply id found as used. 
        //
        // Why?  The dialog box will only display the relevant 
        // supplies.
        //*********************************************************
        private void IoPwrInitializeSuppliesUsed()
        {
            int pkg;
            int SupplyNumber = 0;
            string PowerSupplyName = "";

            foreach (CPad CP in m_Pads)
            {
                //
                // Look at the IO power column entry for each package.
                // Loop through each pad once.
                //
                for (pkg = 0; pkg < m_oPinmuxConfig.NumberOfPkgs; pkg++)
                {
                    PowerSupplyName = CP.GetIoPwrSupplyName(pkg);
                    // Used flags are only ever set to true, per package and supply. The state
                    // object is fresh, so nothing stale remains.
                    if (CheckForIoPwrSupplyNameKeyword(PowerSupplyName, out SupplyNumber))
                    {
                        m_IoPwrSupplyState.SetUsedFlag(pkg, SupplyNumber, true);
                    }
                }

            } // foreach 

        } // IoPwrInitializeSuppliesUsed()


        //=============================================================================
        //
        // END: Power Supply List Chunk  
        //
        //=============================================================================

    }  // public partial class Form1 : System.Windows.Forms.Form
} // namespace PinSetup2
