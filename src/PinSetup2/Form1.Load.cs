/*
 * Builds the in-memory device model at startup and sizes the main window's grids to fit it. The
 * pinmux template is read first, because every later step takes its sheet columns, counts and
 * options from it. LoadPads then makes one CPad per device sheet row, sorts the pads and numbers
 * them, so that m_Pads[i], PadIndex i and main grid row i always match. LoadInterfaces then groups
 * those pads by interface name, so it must run after LoadPads. The optional IO set and IO power
 * data load next. SetupGrids and the first OnDevicePkgChanged come last, once there are pads and
 * interfaces to show.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Windows.Forms;

namespace PinSetup2
{
    using PadParam;
    using PinSetup;
    using PinmuxConfig;

    //============================================================
    //
    // The start of Form1: loads the device model that ships
    // beside the program and fills the main window.
    //
    //============================================================
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// The same file name is used for the template in the model folder and for
        /// m_sConfigFilePathMyDocuments in the documents folder.
        /// </summary>
        private const string TemplateFileName = "PinMuxTemplate.xml";

        /// <summary>
        /// LoadPads replaces this list with a sorted copy, and each pad's PadIndex is its position
        /// here.
        /// </summary>
        private ArrayList m_Pads = new ArrayList();          // CPad, in grid-row order
        /// <summary>
        /// Interfaces are kept in the order their names first appear while scanning m_Pads; each
        /// Index, and row of dataGridView2, equals the position here.
        /// </summary>
        private ArrayList m_Interfaces = new ArrayList();    // CInterface
        /// <summary>
        /// OpenInterfaceView adds each view and the view's FormClosed handler removes it, so
        /// UpdateAllWindows refreshes only open views.
        /// </summary>
        private ArrayList m_InterfaceViews = new ArrayList(); // open Form3 views
        private CPinmuxConfig m_oPinmuxConfig;
        private CIosetsConfig m_oIosetsConfig;
        private s_SelectionTracker m_Selections;
        private CIoPwrSupplyState m_IoPwrSupplyState;
        private int m_LinesReadFromIosetsFile;
        /// <summary>
        /// Holds the first device name or the one picked in FormDeviceType; it also names the IO
        /// set template file.
        /// </summary>
        private string m_sDeviceName = "";
        private string m_sMyDocumentsDir;
        private string m_sConfigFilePathMyDocuments;
        private string m_sIosetsFilePathMyDocuments;
        private bool m_bInternalTestMode;

        /// <summary>
        /// InitializeComponent has to run before LoadDeviceModel, which fills comboBoxDevicePkg and
        /// the grids; the model folder is "DeviceModel" beside the executable.
        /// </summary>
        public Form1(bool bInternalTestMode)
        {
            m_bInternalTestMode = bInternalTestMode;
            InitializeComponent();
            LoadDeviceModel(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceModel"));
        }

        public bool IsInternalTestMode()
        {
            return m_bInternalTestMode;
        }

        private void LoadDeviceModel(string sModelDir)
        {
            string[,] DeviceSheet;
            string[,] IosetsSheet;

            // Every column number, count and option read below comes from this object, so nothing
            // else can load before it.
            m_oPinmuxConfig = new CPinmuxConfig().DeserializePinmuxConfig(Path.Combine(sModelDir, TemplateFileName));

            // Logs and reports go to a folder of the user's documents.
            m_sMyDocumentsDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PinSetup2");
            // CreateDirectory does nothing when the folder already exists, so every start can call
            // it.
            Directory.CreateDirectory(m_sMyDocumentsDir);
            m_sConfigFilePathMyDocuments = Path.Combine(m_sMyDocumentsDir, TemplateFileName);

            // Indexing element 0 throws if the template lists no device.
            m_sDeviceName = m_oPinmuxConfig.DeviceNames[0];
            // The dialog only appears when there are several devices; index 0 is preselected, so
            // closing it unchanged keeps the first device.
            if (m_oPinmuxConfig.NumberOfDevices > 1)
            {
                FormDeviceType oForm = new FormDeviceType();
                oForm.GetListBox().Items.AddRange(m_oPinmuxConfig.DeviceNames);
                oForm.GetListBox().SelectedIndex = 0;
                oForm.ShowDialog();
                m_sDeviceName = (string)oForm.GetListBox().SelectedItem;
            }

            // The sheet is passed both the model folder path and a documents folder path, under
            // the name "Pinmux", up to the template's last column.
            LoadCSVFile(Path.Combine(sModelDir, m_oPinmuxConfig.DeviceDataFileName),
                        Path.Combine(m_sMyDocumentsDir, m_oPinmuxConfig.DeviceDataFileName),
                        "Pinmux", m_oPinmuxConfig.GetPinmuxLastToReadColInt(), out DeviceSheet);
            LoadPads(DeviceSheet);
            LoadInterfaces();

            // The IO set template name is built from the device, so device "X" reads
            // "PinMuxIosetsTemplate_X.xml".
            if (m_oPinmuxConfig.IosetsHasIosets)
            {
                m_oIosetsConfig = new CIosetsConfig().DeserializeConfig(Path.Combine(sModelDir, "PinMuxIosetsTemplate_" + m_sDeviceName + ".xml"));
                m_sIosetsFilePathMyDocuments = Path.Combine(m_sMyDocumentsDir, m_oIosetsConfig.IosetsDataFileName);
                LoadCSVFile(Path.Combine(sModelDir, m_oIosetsConfig.IosetsDataFileName), m_sIosetsFilePathMyDocuments,
                            "Iosets", m_oIosetsConfig.GetIosetsLastToReadColInt(), out IosetsSheet);
                LoadIosetsSheet(IosetsSheet);
            }
            if (m_oPinmuxConfig.IoPwrHasIoPwr)
            {
                IoPwrInitializePowerSupplyStates();
            }

            InitSelectionTracker(m_Pads.Count);
            comboBoxDevicePkg.Items.AddRange(m_oPinmuxConfig.PkgNames);
            comboBoxDevicePkg.SelectedIndex = 0;
            // The grid rows have to exist before OnDevicePkgChanged runs, because UpdateAllWindows
            // writes into them by index.
            SetupGrids();
            OnDevicePkgChanged(comboBoxDevicePkg, EventArgs.Empty);
        }

        // A column of "-1" is not in the sheet and reads as empty.
        private string GetSheetCell(object[,] Sheet, int Row, int Col)
        {
            return (Col == -1) ? "" : GetPinmuxArrayString(Sheet, Row, Col);
        }

        //
        // LoadPads():
        //  One CPad per device sheet row, each at its reset mux mode...
        //
        private void LoadPads(object[,] Sheet)
        {
            CPinmuxConfig oConfig = m_oPinmuxConfig;
            ArrayList Pads = new ArrayList();

            // Both bounds are inclusive, so a first row of 2 and a last row of 5 give four pads.
            for (int Row = oConfig.PinmuxFirstPadRow; Row <= oConfig.PinmuxLastPadRow; Row++)
            {
                CPad oPad = new CPad();
                oPad.PadName = GetSheetCell(Sheet, Row, oConfig.GetPinmuxPadNameColInt());
                // Convert.ToInt32 throws on an empty string, so a blank reset mode cell stops the
                // load.
                oPad.ResetMuxMode = Convert.ToInt32(GetSheetCell(Sheet, Row, oConfig.GetPinmuxResetMuxModeColInt()));
                oPad.SafeModeSelect = -1;
                oPad.DeviceSafeModeSelect = oConfig.PinmuxSafeModeIndex;

                for (int Mode = 0; Mode < oConfig.PinmuxNumberOfModes; Mode++)
                {
                    CMuxItem oMux = new CMuxItem();
                    // Mode columns are evenly spaced: with a first interface column of 10 and an
                    // offset of 3, mode 2 reads column 16, and function and direction columns
                    // follow the same pattern.
                    oMux.Interface = GetSheetCell(Sheet, Row, oConfig.GetPinmuxFirstInterfaceColInt() + Mode * oConfig.PinmuxOffsetNextInterfaceCol);
                    oMux.PadFcn = GetSheetCell(Sheet, Row, oConfig.GetPinmuxFirstPadFcnColInt() + Mode * oConfig.PinmuxOffsetNextPadFcnCol);
                    // Any other setting leaves the function text as in the sheet.
                    if (oConfig.PinmuxConvertPadFcnCase == "UPPER")
                    {
                        oMux.PadFcn = oMux.PadFcn.ToUpper();
                    }
                    else if (oConfig.PinmuxConvertPadFcnCase == "LOWER")
                    {
                        oMux.PadFcn = oMux.PadFcn.ToLower();
                    }

                    // Only "I" and "O" are recognised; any other text, including an empty cell,
                    // makes the signal bidirectional.
                    switch (GetSheetCell(Sheet, Row, oConfig.GetPinmuxFirstDirColInt() + Mode * oConfig.PinmuxOffsetNextDirCol))
                    {
                        case "I":
                            oMux.Direction = e_SignalDirection.Input;
                            break;
                        case "O":
                            oMux.Direction = e_SignalDirection.Output;
                            break;
                        default:
                            oMux.Direction = e_SignalDirection.Bidir;
                            break;
                    }

                    // The safe mode keyword marks the pad as having a safe mode.
                    for (int i = 0; Mode == oConfig.PinmuxSafeModeIndex && i < oConfig.PinmuxNumberOfSafeModeDesc; i++)
                    {
                        if (oConfig.PinmuxSafeModeDesc[i].SignalName == oMux.PadFcn)
                        {
                            oMux.IsSafeModeKeyword = true;
                            oPad.SafeModeSelect = Mode;
                            if (!oConfig.PinmuxSafeModeDesc[i].HasInterface)
                            {
                                // Clearing the interface keeps LoadInterfaces, which skips mux
                                // items with no interface, from grouping the keyword into an
                                // interface.
                                oMux.Interface = "";
                            }
                        }
                    }
                    oPad.AddMuxItem(oMux);
                }

                // These lists are indexed by package number, the same index FillPadCells takes
                // from comboBoxDevicePkg.
                for (int Pkg = 0; Pkg < oConfig.NumberOfPkgs; Pkg++)
                {
                    oPad.m_BottomBalls.Add(GetSheetCell(Sheet, Row, oConfig.GetPkgBottomBallColInt(Pkg)));
                    oPad.m_TopBalls.Add(GetSheetCell(Sheet, Row, oConfig.GetPkgTopBallColInt(Pkg)));
                    if (oConfig.IoPwrHasIoPwr)
                    {
                        oPad.m_IoPwrSupplyNames.Add(GetSheetCell(Sheet, Row, oConfig.GetIoPwrSupplyNameColInt(Pkg)));
                    }
                }

                CPadRegister oReg = new CPadRegister();
                oReg.Name = oConfig.PinmuxRegNamePrefix + GetSheetCell(Sheet, Row, oConfig.GetPinmuxRegNameColInt());
                // The offset is read as hexadecimal, so "1A4" becomes 420.
                oReg.Offset = Convert.ToUInt32(GetSheetCell(Sheet, Row, oConfig.GetPinmuxRegOffsetColInt()), 16);
                oReg.LSBitPos = Convert.ToInt32(GetSheetCell(Sheet, Row, oConfig.GetPinmuxRegLSBitPosColInt()));
                oPad.AddRegister(oReg);

                for (int q = 0; q < oConfig.NumberOfPadParams; q++)
                {
                    // The state is sized by the parameter description; Reset after SetResetValue
                    // makes each pad start at its reset value.
                    CPadParamState oState = new CPadParamState(oConfig.GetParamDesc(q).Size);
                    oState.SetResetValue(oConfig.GetParamDesc(q).ResetValue);
                    oState.Reset();
                    oPad.AddParamState(oState);
                }
                Pads.Add(oPad);
            }

            // Pads are sorted by register offset and then bit position, or else by mode 0 function
            // text. LINQ OrderBy is stable, so ties keep sheet order, and the ordinal comparison
            // puts "B" before "a".
            if (oConfig.PinmuxSortRowsBy == "REGISTER_OFFSET")
            {
                m_Pads = new ArrayList(Pads.Cast<CPad>().OrderBy(p => p.GetRegister().Offset).ThenBy(p => p.GetRegister().LSBitPos).ToArray());
            }
            else
            {
                m_Pads = new ArrayList(Pads.Cast<CPad>().OrderBy(p => p.GetMuxItem(0).PadFcn, StringComparer.Ordinal).ToArray());
            }

            // PadIndex is assigned only after sorting, so it matches the grid row that
            // UpdateAllWindows writes.
            for (int Row = 0; Row < m_Pads.Count; Row++)
            {
                CPad oPad = (CPad)m_Pads[Row];
                oPad.PadIndex = Row;
                oPad.ForcePadStateFromMuxMode(oPad.ResetMuxMode);
            }
        } // LoadPads()

        //
        // LoadInterfaces():
        //  One CInterface per interface name, holding its pads and their mux modes...
        //
        private void LoadInterfaces()
        {
            // Modes with no interface or no function are skipped, and this includes the safe mode
            // keywords cleared in LoadPads.
            m_Interfaces = new ArrayList();
            foreach (CPad oPad in m_Pads)
            {
                for (int Mode = 0; Mode < m_oPinmuxConfig.PinmuxNumberOfModes; Mode++)
                {
                    CMuxItem oMux = oPad.GetMuxItem(Mode);
                    if (oMux.Interface.Length == 0 || oMux.PadFcn.Length == 0)
                    {
                        continue;
                    }
                    // A mode joins an existing interface whose stored name equals its upper-cased
                    // name. Pads and mux selects are added as parallel lists, so a pad with two
                    // modes in one interface appears in two rows.
                    int Index = SearchForInterfaceName(oMux.Interface);
                    if (Index == -1)
                    {
                        CInterface oNew = new CInterface();
                        oNew.Name = oMux.Interface;
                        oNew.Index = m_Interfaces.Count;
                        // Exempt names are upper-cased before they are compared with the new
                        // interface's name.
                        for (int i = 0; i < m_oPinmuxConfig.IoPwrNumExemptInterfaceNames; i++)
                        {
                            if (m_oPinmuxConfig.IoPwrExemptInterfaceNames[i].ToUpper() == oNew.Name)
                            {
                                oNew.IoPwrExemptFromViolationChecking = true;
                            }
                        }
                        // ArrayList.Add returns the new element's position, which is the same
                        // value set in oNew.Index.
                        Index = m_Interfaces.Add(oNew);
                    }
                    ((CInterface)m_Interfaces[Index]).AddPad(oPad);
                    ((CInterface)m_Interfaces[Index]).AddMuxSelect(Mode);
                }
            }

            // Group ids are set only after every pad has been added to every interface.
            foreach (CInterface oInterface in m_Interfaces)
            {
                oInterface.SetMultiMuxedGroupIds();
            }
            Test_Print_MultiMuxedGroupIds();
        }

        // Returns the index in m_Interfaces, or -1.  Interface names are stored upper-cased.
        private int SearchForInterfaceName(string sName)
        {
            // This is a linear scan, so the loading loop above does one scan per pad mode.
            for (int i = 0; i < m_Interfaces.Count; i++)
            {
                if (((CInterface)m_Interfaces[i]).Name == sName.ToUpper())
                {
                    return i;
                }
            }
            return -1;
        }

        // True, with the supply's index, when the name is one of the IoPwrSupplyDesc domains.
        private bool CheckForIoPwrSupplyNameKeyword(string sName, out int iSupply)
        {
            // IoPwrFindDomainIndex gives -1 for an unknown name, and that becomes false here.
            iSupply = IoPwrFindDomainIndex(sName);
            return (iSupply != -1);
        }

        /// <summary>
        /// Every interface is recalculated from its pads' current states; callers do this after any
        /// pad change and before refreshing windows.
        /// </summary>
        private void UpdateInterfaceStates()
        {
            foreach (CInterface oInterface in m_Interfaces)
            {
                oInterface.State = oInterface.CalculateState(false);
            }
        }

        //
        // SetupGrids():
        //  Main grid columns as e_ColumnIndex says, one row per pad; one row per interface...
        //
        private void SetupGrids()
        {
            // Columns are added in the order of e_ColumnIndex, and the mux mode columns follow,
            // because cells are addressed as (int)e_ColumnIndex values and FirstMuxMode + Mode.
            dataGridView1.Columns.Add(e_ColumnIndex.Status.ToString(), "Status");
            dataGridView1.Columns.Add(e_ColumnIndex.BallLoc.ToString(), "Ball");
            dataGridView1.Columns.Add(e_ColumnIndex.IoPower.ToString(), "IO Power");
            // The IO power column is hidden instead of left out, so the column numbers stay the
            // same.
            dataGridView1.Columns[(int)e_ColumnIndex.IoPower].Visible = m_oPinmuxConfig.IoPwrHasIoPwr;
            for (int Mode = 0; Mode < m_oPinmuxConfig.PinmuxNumberOfModes; Mode++)
            {
                string sName = m_oPinmuxConfig.MuxModeDesc.ValueNamesGui[Mode];
                dataGridView1.Columns.Add(sName + "Col", sName);
            }
            foreach (DataGridViewColumn oCol in dataGridView1.Columns)
            {
                // Rows must stay in m_Pads order.
                oCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Rows start empty; UpdateAllWindows fills row i from m_Pads[i].
            dataGridView1.Rows.Add(m_Pads.Count);

            dataGridView2.Columns.Add("Interface", "Interfaces");
            dataGridView2.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Row i shows m_Interfaces[i], and OnInterfaceListDoubleClick passes that row as the
            // interface index.
            dataGridView2.Rows.Add(m_Interfaces.Count);
        }
    }
}
