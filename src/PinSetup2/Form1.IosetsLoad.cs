using System;
using System.IO;
using System.Windows.Forms;

namespace PinSetup2
{
    using PinSetup;
    using PinmuxConfig;

    //============================================================
    //
    // Summary of methods: 
    //
    //   LoadIosetsSheet()
    //
    //   IosetsScanForNumIosetsPerInterface()
    //
    //   IosetsLoadTableEntries()
    //
    //   IosetsAllocateIosetStorage()
    //
    //   Test_Print_Ioset_Sizes(), Test_Print_Ioset_Info(),
    //   Test_Print_MultiMuxedGroupIds()
    //
    //
    // This is a companion class to Form1. 
    //
    //============================================================
    public partial class Form1 : System.Windows.Forms.Form
    {
        //=============================================================================
        //
        // BEGIN: Iosets List Chunk
        //
        //=============================================================================

        //*********************************************************
        // FUNCTION: LoadIosetsSheet()
        //
        // PURPOSE: Load all Iosets Combinations from the CSV file.
        //
        // WARNING:  This function will rip through the Iosets csv 
        // file and marry the interface data from the file with data in
        // m_Interfaces.  Therefore, this function should be
        // called AFTER the interfaces have been loaded successfully. 
        //
        //*********************************************************
        private int LoadIosetsSheet(object[,] TwoDArray)
        {
            // Order matters: the scan sets NumIosets and Iosets_Supported_Info, allocation sizes
            // storage from NumIosets, and loading uses both. All three return 0 here, so RetVal is
            // always 0.
            int RetVal = 0;

            RetVal = IosetsScanForNumIosetsPerInterface(TwoDArray);

            RetVal |= IosetsAllocateIosetStorage();
            RetVal |= IosetsLoadTableEntries(TwoDArray);

            Test_Print_Ioset_Info();

            return (RetVal);

        } // LoadIosetsSheet()


        //*********************************************************
        // PURPOSE: Determine max number of Iosets per interface.
        //
        // NOTES: Needed to allocate mem for info needed at the 
        // Interface level to store Ioset Info. 
        // One pass through CSV file will determine all needed info.
        //
        // Basically, search for # of ioset combinations, while
        // scanning for interfaces.
        //*********************************************************

        private int IosetsScanForNumIosetsPerInterface(object[,] TwoDArray)
        {
            int RowIndex = 1;      // First row of interest
            int iiColIndex = 1;
            int iiInterfaceIndex;
            string sInterfaceName;
            string sStringToCompare;
            string sValue;
            CInterface CI;
            int ii_set = 1;

            //
            // Variables used when counting Ioset combinations
            //
            int IosetCombinationNum = 0;
            string IosetValue;

            //
            // The while loop iterates through all Ioset combinations 
            // for all interfaces. 
            //
            while (RowIndex <= m_LinesReadFromIosetsFile)
            {
                //
                // Check for "Iosets" string
                //
                iiColIndex = m_oIosetsConfig.GetIosetsIosetsTagColInt();
                // Cells come back with every space, tab, CR and LF removed, so the tag must read
                // exactly "IOSETS" (case-sensitive) once whitespace is stripped.
                sStringToCompare = GetPinmuxArrayString(TwoDArray, RowIndex, iiColIndex);

                if (sStringToCompare != "IOSETS")
                {
                    RowIndex++; ;		// Start over, pick up next "Iosets" string 
                    continue;
                }

                //
                // Check for Interface Name == CoA Pin Mux Peripherals
                //
                iiColIndex = m_oIosetsConfig.GetIosetsInterfaceColInt();
                sInterfaceName = GetPinmuxArrayString(TwoDArray, RowIndex, iiColIndex);

                iiInterfaceIndex = SearchForInterfaceName(sInterfaceName);		// need to check if valid interface name
                // An unknown interface name raises one message box per row and the row is skipped.
                if (iiInterfaceIndex == -1)			// Check if search failed
                {
                    string string1 = string.Format("Interface name \"{0}\" from Iosets CSV file does not exist at row {1}.", sInterfaceName, RowIndex);
                    MessageBox.Show(string1);
                    RowIndex++; ;
                    continue;
                }

                CI = (CInterface)(m_Interfaces[iiInterfaceIndex]);

                //
                // Check for the Iosets_Not_Supported_String
                // This is compatible with all devices. 
                //
                iiColIndex = m_oIosetsConfig.GetIosetsUnsupportedColInt();
                sValue = GetPinmuxArrayString(TwoDArray, RowIndex, iiColIndex);
                // If an interface appears on several rows, the last row's string is the one kept.
                CI.Iosets_Not_Supported_String = sValue;

                IosetCombinationNum = 0;
                ii_set = 1;   // Init Ioset Combination Counter
                //
                // Determine Num of Ioset Combinations while scanning through each combination
                //
                for (iiColIndex = m_oIosetsConfig.GetIosetsFirstIosetColInt(); iiColIndex <= m_oIosetsConfig.GetIosetsLastToReadColInt(); iiColIndex += m_oIosetsConfig.IosetsOffsetNextIosetCol)
                {
                    IosetValue = GetPinmuxArrayString(TwoDArray, RowIndex, iiColIndex);
                    if (IosetValue.Length > 0 && IosetValue.Contains("(Mode"))
                    {
                        // This records the highest 1-based position holding "(Mode", not how many
                        // such cells exist. For example, "(Mode" at positions 1 and 4 with 2 and 3
                        // blank gives 4.
                        IosetCombinationNum = ii_set;
                    }

                    ii_set++;   // Bump Ioset Combination Counter
                }

                // This keeps the maximum across every row for the interface. It is never reset
                // here, so it starts from whatever value the interface already holds.
                if (IosetCombinationNum > CI.NumIosetsInclUnsupported)
                {
                    CI.NumIosetsInclUnsupported = IosetCombinationNum;
                }

                RowIndex++;
            }    // while
 

            //
            // Allocate an Iosets_Supported_Info[] array for all Interfaces
            //
            int CombinationIndex = 0;

            foreach (CInterface interface1 in m_Interfaces)
            {
                // Every position, blank or not, starts out marked supported (1).
                interface1.Iosets_Supported_Info = new int[interface1.NumIosetsInclUnsupported];

                for (CombinationIndex = 0; CombinationIndex < interface1.NumIosetsInclUnsupported; CombinationIndex++)
                {
                    interface1.Iosets_Supported_Info[CombinationIndex] = 1;
                }

                // With no unsupported string, every position counts toward NumIosets. Otherwise
                // NumIosets is left to IosetsHandleUnsupportedString.
                if (interface1.Iosets_Not_Supported_String.Length == 0)
                {
                    interface1.NumIosets = interface1.NumIosetsInclUnsupported;
                }
                else
                {
                    interface1.IosetsHandleUnsupportedString();
                }
            }

            Test_Print_Ioset_Sizes();
            return 0;

        } // IosetsScanForNumIosetsPerInterface() 
        


        //*********************************************************
        //
        // PURPOSE: 
        // Load Ioset Numbers enteries from the Iosets CSV file Sheet "table".
        //
        // NOTES:
        //
        // Each supported Ioset cell names a Pad and a MuxMode.
        // The matching interface signal gets its Ioset flag set.
        // Entries that cannot be matched are written to a test log.
        //
        //*********************************************************
        private int IosetsLoadTableEntries(object[,] TwoDArray)
        {
            System.IO.StreamWriter sw = null;

            // This log is written on every load, not only in internal test mode. It overwrites the
            // previous file in the Iosets file's directory.
            string DirPath = Path.GetDirectoryName(m_sIosetsFilePathMyDocuments);
            string Filename = "Test_IosetsLoadTableEntries.txt";
            string LongFilePath = Path.Combine(DirPath, Filename);
            sw = new StreamWriter(LongFilePath);
            string string1;

            int RowIndex = 1;            // First row of interest
            int iiColIndex = 1;

            string StringToCompare, sValue, sInterfaceName;

            int iiInterfaceIndex;
            CInterface CI;
            int CombinationNum = 1;

            int IosetCombination = 0;   // Init
            int iFound = 0;
            int SignalIndexFound = 0;
            string sPadName;
            int iMuxMode;


            while (RowIndex <= m_LinesReadFromIosetsFile)
            {
                //
                // Check for "Iosets" string
                //
                iiColIndex = m_oIosetsConfig.GetIosetsIosetsTagColInt();
                StringToCompare = GetPinmuxArrayString(TwoDArray, RowIndex, iiColIndex);

                if (StringToCompare != "IOSETS")
                {
                    RowIndex++; ;		// Start over, pick up next "Iosets" string 
                    continue;
                }

                //
                // Check for Interface Name == CoA Pin Mux Peripherals
                //
                iiColIndex = m_oIosetsConfig.GetIosetsInterfaceColInt();
                sInterfaceName = GetPinmuxArrayString(TwoDArray, RowIndex, iiColIndex);

                iiInterfaceIndex = SearchForInterfaceName(sInterfaceName);		// need to check if valid interface name
                if (iiInterfaceIndex == -1)			// Check if search failed
                {
                    string1 = string.Format("IosetsLoadTableEntries(): Interface name \"{0}\" from Iosets CSV file does not exist at row {1}.", sInterfaceName, RowIndex);
                    sw.Write(string1 + "\r\n");

                    RowIndex++;
                    continue;
                }

                CI = (CInterface)(m_Interfaces[iiInterfaceIndex]);

                // Interfaces with no iosets were never given storage by
                // IosetsAllocateIosetStorage, so they must be skipped here.
                if (CI.NumIosets == 0)
                {
                    RowIndex++;
                    continue;
                }

                //
                // For each Interface, Start at First Ioset --> Check Valid Entry -->
                //                     Search for Pad Name and MuxMode --> SetIosetSignalFlag(). 
                //
                CombinationNum = 1;   // Init Ioset Combination Counter
                IosetCombination = 0;   // Init
                //
                // Scan through each Ioset combination
                //
                for (iiColIndex = m_oIosetsConfig.GetIosetsFirstIosetColInt(); iiColIndex < m_oIosetsConfig.GetIosetsFirstIosetColInt() + (CI.NumIosetsInclUnsupported * m_oIosetsConfig.IosetsOffsetNextIosetCol); iiColIndex += m_oIosetsConfig.IosetsOffsetNextIosetCol)
                {
                    sValue = GetPinmuxArrayString(TwoDArray, RowIndex, iiColIndex);

                    // Cell can be blank.
                    // Upshot: this is NOT an error.  Just leave the ioset blank.
                    if (CI.Iosets_Supported_Info[CombinationNum - 1] == 1)
                    {
                        if (sValue.Length > 0)
                        {
                            sPadName = CI.IosetsExtractPadName(sValue);
                            // An empty pad name is only logged; the search below still runs with
                            // it.
                            if (sPadName.Length == 0)  // Not an Error, just keep going.
                            {
                                string1 = string.Format("IosetsLoadTableEntries(): Entry \"{0}\" has invalid pad name at row {1}.", sValue, RowIndex);
                                sw.Write(string1 + "\r\n");
                            }

                            iMuxMode = CI.IosetsExtractMuxMode(sValue);
                            // A mux mode of -1 is only logged; the search below still runs with
                            // it.
                            if (iMuxMode == -1)  // Not an Error, just keep going.
                            {
                                string1 = string.Format("IosetsLoadTableEntries(): Entry \"{0}\" has invalid mux mode number at row {1}.", sValue, RowIndex);
                                sw.Write(string1 + "\r\n");
                            }

                            iFound = CI.IosetsSearchForPadNameAndMuxMode(sPadName, iMuxMode, out SignalIndexFound);
                            // Result 1 means no such pad and 2 means no such mux mode. Any other
                            // result sets the flag.
                            if (iFound == 1)
                            {
                                string1 = string.Format("IosetsLoadTableEntries(): Interface {0} does not contain PadName \"{1}\"", CI.Name, sPadName);
                                sw.Write(string1 + "\r\n");
                            }
                            else if (iFound == 2)
                            {
                                string1 = string.Format("IosetsLoadTableEntries(): Interface {0}, PadName \"{1}\" does not contain MuxMode {2}", CI.Name, sPadName, iMuxMode);
                                sw.Write(string1 + "\r\n");
                            }
                            else
                            {
                                CI.IosetsSetIosetSignalFlag(IosetCombination, CombinationNum, SignalIndexFound, 1);
                            }
                        }

                        // IosetCombination is a 0-based index over supported positions only, and
                        // it advances even for blank cells. For example, with position 2
                        // unsupported, positions 1, 3 and 4 map to 0, 1 and 2.
                        IosetCombination++;
                    }

                    CombinationNum++;
                }

                RowIndex++;
            } // while

            sw.Flush();
            sw.Close();
            return 0;

        } // IosetsLoadTableEntries()


        //*********************************************************
        // FUNCTION: IosetsAllocateIosetStorage()
        // 
        // PURPOSE: Allocate:
        //               1. Iosets_Numbers Array.
        //               2. Iosets_Info 2D Array  (CombinationNum/CoA Ball Name).
        //*********************************************************
        int IosetsAllocateIosetStorage()
        {
            foreach (CInterface interface1 in m_Interfaces)
            {
                // Storage is allocated only for NumIosets > 0. Code that indexes Iosets_Info must
                // check NumIosets first.
                if (interface1.NumIosets > 0)
                {
                    interface1.IosetsAllocate(interface1.NumIosets);
                } 
            } 
            return 0;
        }

        //*********************************************************
        // PURPOSE: Print results for internal Iosets testing.
        //
        //*********************************************************
        void Test_Print_Ioset_Sizes()
        {

            // Internal test mode only. The file is overwritten next to the config file.
            if (IsInternalTestMode() == false)
                return;

            System.IO.StreamWriter sw = null;

            string DirPath = Path.GetDirectoryName(m_sConfigFilePathMyDocuments);
            string Filename = "Test_Print_Ioset_Sizes.txt";
            string LongFilePath = Path.Combine(DirPath, Filename);
            sw = new StreamWriter(LongFilePath);

            string string1;

            foreach (CInterface Loop_CI in m_Interfaces)
            {
                string1 = string.Format("Interface Index: {0}  Interface Name: {1}  NumIosets: {2}", Loop_CI.Index, Loop_CI.Name, Loop_CI.NumIosets);
                sw.Write(string1 + "\r\n");
            }

            sw.Flush();
            sw.Close();
        }
		
        //*********************************************************
        // PURPOSE: Print results for internal Iosets testing.
        //
        //*********************************************************
        void Test_Print_Ioset_Info()
        {
            if (IsInternalTestMode() == false)
                return;


            System.IO.StreamWriter sw = null;

            string DirPath = Path.GetDirectoryName(m_sConfigFilePathMyDocuments);
            string Filename = "Test_Print_Ioset_Info.txt";
            string LongFilePath = Path.Combine(DirPath, Filename);
            string string1;
            int Ioset_Index = 0;
            int PadIndex = 0;

            sw = new StreamWriter(LongFilePath);
            CMuxItem CI_MF;
            int MuxSelect;

            foreach (CInterface Loop_CI in m_Interfaces)
            {
                sw.Write("\r\n");
                string1 = string.Format("Interface Index: {0}  Interface Name: {1}", Loop_CI.Index, Loop_CI.Name);
                sw.Write(string1 + "\r\n");

                // No rows are read when NumIosets is 0, so unallocated storage is never touched.
                for (Ioset_Index = 0; Ioset_Index < Loop_CI.NumIosets; Ioset_Index++)
                {
                    string1 = string.Format("Ioset# {0}", Loop_CI.Iosets_Numbers[Ioset_Index]);
                    sw.Write(string1 + "\r\n");

                    PadIndex = 0;
                    foreach (CPad Loop_Pad in Loop_CI.GetPadColl())
                    {
                        // PadIndex follows GetPadColl order and must match the second index of
                        // Iosets_Info and the index passed to GetMuxSelect.
                        if (Loop_CI.Iosets_Info[Ioset_Index, PadIndex] == 1)
                        {
                            //
                            // Must dig several layers deep to extract PadFcn.
                            // There is no convenient one call method. 
                            //

                            MuxSelect = Loop_CI.GetMuxSelect(PadIndex);
                            CI_MF = Loop_Pad.GetMuxItem(MuxSelect);
                            string1 = string.Format("Pad Name: {0}  MuxMode: {1}  PadFcn: {2}", Loop_Pad.PadName, MuxSelect, CI_MF.PadFcn);
                            sw.Write(string1 + "\r\n");
                        }
                        PadIndex += 1;
                    } // foreach
                }  // for (Ioset_Index
            } // foreach

            sw.Flush();
            sw.Close();

        } // Test_Print_Ioset_Info()


        //*********************************************************
        // PURPOSE: Print results for internal Iosets testing.
        //
        //*********************************************************
        void Test_Print_MultiMuxedGroupIds()
        {

            if (IsInternalTestMode() == false)
                return;

            System.IO.StreamWriter sw = null;

            string DirPath = Path.GetDirectoryName(m_sConfigFilePathMyDocuments);
            string Filename = "Test_Print_MultiMuxedGroupIds.txt";
            string LongFilePath = Path.Combine(DirPath, Filename);
            string string1;

            int PadIndex = 0, PadCollCount;
            CMuxItem CMF;
            int MuxSelect;

            CPad Loop_CP = null;

            sw = new StreamWriter(LongFilePath);

            foreach (CInterface Loop_CI in m_Interfaces)
            {
                // Pads are indexed through m_PadRefs here, and that index is shared with
                // GetMuxSelect and MultiMuxed_GroupIds.
                PadCollCount = Loop_CI.m_PadRefs.Count;

                sw.Write("\r\n");
                string1 = string.Format("Interface Index: {0}  Interface Name: {1}  NumMultiMuxedIds: {2}", Loop_CI.Index, Loop_CI.Name, Loop_CI.NumMultiMuxedIds);
                sw.Write(string1 + "\r\n");

                for (PadIndex = 0; PadIndex < PadCollCount; PadIndex++)
                {
                    MuxSelect = Loop_CI.GetMuxSelect(PadIndex);
                    Loop_CP = (CPad)(Loop_CI.m_PadRefs[PadIndex]);
                    CMF = Loop_CP.GetMuxItem(MuxSelect);
                    string1 = string.Format("PadFcn: {0}  MuxMode: {1}   MultiMuxedID: {2}", CMF.PadFcn, MuxSelect, Loop_CI.MultiMuxed_GroupIds[PadIndex]);
                    sw.Write(string1 + "\r\n");
                } // for (PadIndex 
            } // foreach

            sw.Flush();
            sw.Close();

        } // Test_Print_MultiMuxedGroupIds()


        //=============================================================================
        //
        // END: Iosets List Chunk
        //
        //=============================================================================

    } // class Form1 : System.Windows.Forms.Form
} // namespace PinSetup2
