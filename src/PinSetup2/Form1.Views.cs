/*
 * Keeps the main pad grid, the interface list, the open interface views and the status bar in step
 * with the pad and interface model, and opens design state files. Every edit follows one pattern:
 * change pad states with ChangePadState, recalculate interface states, then call UpdateAllWindows
 * and UpdateStatusBar, because the windows and the status only read the states already computed.
 * An interface view's rows map to pads through the interface's GetPad and PadIndex, and its
 * columns match the main grid. A toggle in a view therefore runs the same code as a double-click
 * in the main grid, and FillPadCells fills both kinds of row.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Windows.Forms;

namespace PinSetup2
{
    using PinSetup;

    //============================================================
    //
    // The windows of Form1: the main grid, the interface list,
    // the interface views (Form3), the status bar and menus.
    //
    //============================================================
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// This relies on SetupGrids having made one main row per pad and one list row per
        /// interface.
        /// </summary>
        public void UpdateAllWindows()
        {
            for (int Row = 0; Row < m_Pads.Count; Row++)
            {
                CPad oPad = (CPad)m_Pads[Row];
                DataGridViewCell oCell = dataGridView1.Rows[Row].Cells[(int)e_ColumnIndex.Status];
                oCell.Value = oPad.GetStateText();
                oCell.Style.BackColor = oPad.GetStateColor();
                FillPadCells(dataGridView1.Rows[Row], oPad);
            }

            for (int i = 0; i < m_Interfaces.Count; i++)
            {
                CInterface oInterface = (CInterface)m_Interfaces[i];
                dataGridView2.Rows[i].Cells[0].Value = oInterface.Name;
                dataGridView2.Rows[i].Cells[0].Style.BackColor = oInterface.GetStateColor();
            }
            // A colour change alone does not repaint a cell under Mono.
            dataGridView1.Invalidate();
            dataGridView2.Invalidate();

            foreach (Form3 oView in m_InterfaceViews)
            {
                UpdateInterfaceView(oView);
            }
        }

        // Ball, IO power and mux mode cells: the same columns in the main grid and the interface views.
        private void FillPadCells(DataGridViewRow oRow, CPad oPad)
        {
            // The package index picks the entries from each pad's per-package ball and supply
            // lists.
            int iPkg = comboBoxDevicePkg.SelectedIndex;
            string sBall = oPad.GetBottomBallLoc(iPkg);

            // A pad with both balls shows "bottom / top", and one with no top ball shows only the
            // bottom ball.
            if (oPad.GetTopBallLoc(iPkg).Length > 0)
            {
                sBall += " / " + oPad.GetTopBallLoc(iPkg);
            }
            oRow.Cells[(int)e_ColumnIndex.BallLoc].Value = sBall;

            if (m_oPinmuxConfig.IoPwrHasIoPwr)
            {
                string sIoPwr = oPad.GetIoPwrSupplyName(iPkg);
                // Pads with a multi-voltage supply show the supply name, a space, then the
                // voltage.
                if (oPad.IoPwrHasMultiVoltageSupply)
                {
                    sIoPwr += " " + oPad.IoPwrSupplyVoltage;
                }
                oRow.Cells[(int)e_ColumnIndex.IoPower].Value = sIoPwr;
            }

            for (int Mode = 0; Mode < m_oPinmuxConfig.PinmuxNumberOfModes; Mode++)
            {
                CMuxItem oMux = oPad.GetMuxItem(Mode);
                // Mode columns start at FirstMuxMode in both the main grid and the views.
                DataGridViewCell oCell = oRow.Cells[(int)e_ColumnIndex.FirstMuxMode + Mode];
                oCell.Value = oMux.PadFcn;
                oCell.Style.BackColor = oMux.GetStateColor();
            }
        }

        //
        // UpdateStatusBar():
        //  Sums up the pad conflicts and the interface violations...
        //
        public void UpdateStatusBar()
        {
            // One counter per error type, indexed by the enum's value.
            int[] Errors = new int[(int)e_PinmuxErrorTypes.NumErrorTypes];
            e_PinmuxOverallStatus Status = e_PinmuxOverallStatus.NoErrors;
            string sErrors = "";

            // Each conflicting pad counts once, whatever number of its functions clash.
            foreach (CPad oPad in m_Pads)
            {
                if (oPad.State == e_PadState.Conflict)
                {
                    Errors[(int)e_PinmuxErrorTypes.PinmuxConflict]++;
                }
            }
            foreach (CInterface oInterface in m_Interfaces)
            {
                // Interface states other than these three add nothing to the counts.
                switch (oInterface.State)
                {
                    case e_InterfaceState.IoPowerViolation:
                        Errors[(int)e_PinmuxErrorTypes.IoPwrViolation]++;
                        break;
                    case e_InterfaceState.MultiMuxedViolation:
                        Errors[(int)e_PinmuxErrorTypes.MultiMuxedViolation]++;
                        break;
                    case e_InterfaceState.IosetViolation:
                        Errors[(int)e_PinmuxErrorTypes.IoSetViolation]++;
                        break;
                }
            }

            // The loop walks the error types by value, and the enum name appears in the text. With
            // one IO set violation only, the text is "Status: PossiblyInvalid  IoSetViolation: 1";
            // any other error type makes the status Invalid whatever the order.
            for (e_PinmuxErrorTypes Type = 0; Type < e_PinmuxErrorTypes.NumErrorTypes; Type++)
            {
                if (Errors[(int)Type] > 0)
                {
                    sErrors += String.Format("  {0}: {1}", Type, Errors[(int)Type]);
                    // An IO set violation alone leaves the design possibly valid.
                    Status = (Type == e_PinmuxErrorTypes.IoSetViolation && Status == e_PinmuxOverallStatus.NoErrors) ?
                        e_PinmuxOverallStatus.PossiblyInvalid : e_PinmuxOverallStatus.Invalid;
                }
            }
            toolStripStatusLabel1.Text = "Status: " + Status + sErrors;
        }

        /// <summary>
        /// A conflicting function counts as selected, so double-clicking it deselects it.
        /// </summary>
        private static bool IsFcnSelected(CMuxItem oMux)
        {
            return (oMux.State == e_MuxItemState.PadFcnSelected || oMux.State == e_MuxItemState.Conflict);
        }

        private void OnMainDataGridViewDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OnMainDataGridViewDoubleClick_Work(sender, e);
            UpdateAllWindows();
            UpdateStatusBar();
        }

        // Selects or deselects the function of a mux mode cell of the main grid; other cells are ignored.
        private void OnMainDataGridViewDoubleClick_Work(object sender, DataGridViewCellEventArgs e)
        {
            // The Status, Ball and IO Power columns give a negative Mode, and header clicks give a
            // row of -1; both are ignored below.
            int Mode = e.ColumnIndex - (int)e_ColumnIndex.FirstMuxMode;

            // Cells that IsSelectableCell rejects are also left unchanged.
            if (e.RowIndex < 0 || Mode < 0 || !IsSelectableCell(e.RowIndex, Mode))
            {
                return;
            }
            CPad oPad = (CPad)m_Pads[e.RowIndex];
            oPad.ChangePadState(Mode, !IsFcnSelected(oPad.GetMuxItem(Mode)));
            // Only states are recalculated here, not windows, so InterfaceViewChangeState can
            // toggle many cells and refresh once.
            UpdateInterfaceStates();
        }

        /// <summary>
        /// This runs on a user's package choice and once from LoadDeviceModel; power connections
        /// are loaded before interface states are recalculated.
        /// </summary>
        private void OnDevicePkgChanged(object sender, EventArgs e)
        {
            if (m_oPinmuxConfig.IoPwrHasIoPwr)
            {
                IoPwrRunSetPowerSupplyConnectionsDialog();
                IoPwrLoadPowerSupplyConnections();
            }
            UpdateInterfaceStates();
            UpdateAllWindows();
            UpdateStatusBar();
        }

        private void OnHelpReadme(object sender, EventArgs e)
        {
            new Readme().Show();
        }

        //=============================================================================
        //
        // BEGIN: Interface view (Form3)
        //
        //=============================================================================

        private void OnInterfaceListDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Each double-click opens a new view, so one interface can have several open
                // views, all kept in m_InterfaceViews.
                OpenInterfaceView(e.RowIndex).Show();
            }
        }

        private Form3 OpenInterfaceView(int Index)
        {
            CInterface oInterface = (CInterface)m_Interfaces[Index];
            // The view keeps the interface index, and every later handler uses that index to find
            // its interface.
            Form3 oView = new Form3(m_oPinmuxConfig, Index);

            oView.Text += ": " + oInterface.Name;
            oView.SetBoldCellArraySize(oInterface.GetSize());
            oView.dataGridView3.Rows.Add(oInterface.GetSize());
            for (int Row = 0; Row < oInterface.GetSize(); Row++)
            {
                // Row i is the interface's pad i, and its own mux mode column is set in bold.
                oView.SetBoldCellColumn(Row, oInterface.GetMuxSelect(Row) + (int)e_ColumnIndex.FirstMuxMode);
                for (int Mode = 0; Mode < m_oPinmuxConfig.PinmuxNumberOfModes; Mode++)
                {
                    if (!IsSelectableCell(oInterface.GetPad(Row).PadIndex, Mode))
                    {
                        oView.SetNonSelectableCell(Row, Mode);
                    }
                }
            }
            oView.SetInterfaceSignalsToBoldFont();

            // The IO set combo is shown only for interfaces that have sets. Its position is the
            // row index into Iosets_Info that InterfaceViewSelect uses, while the label shows the
            // set's number.
            if (oInterface.NumIosets > 0)
            {
                oView.IosetsShowDropDownBox(true);
                oView.IosetsClearDropDownBox();
                for (int i = 0; i < oInterface.NumIosets; i++)
                {
                    oView.IosetsAddEntryToDropDownBox(String.Format("IO Set #{0}", oInterface.Iosets_Numbers[i]));
                }
                oView.IosetsSetComboBoxValue(0);
            }

            // Each handler captures its own oView, so it acts on that view's interface.
            oView.dataGridView3.CellDoubleClick += (s, e) => InterfaceViewDoubleClick(oView, e);
            oView.GetRowMenuItem().Click += (s, e) => InterfaceViewEditPadConfigs(oView);
            oView.GetCellMenuItem().Click += (s, e) => InterfaceViewChangeState(oView);
            oView.GetDeselectAllPinsButton().Click += (s, e) => InterfaceViewSelect(oView, -1);
            oView.GetApplyIOSetButton().Click += (s, e) =>
            {
                if (oView.IosetsGetComboBoxValue() != -1)
                {
                    InterfaceViewSelect(oView, oView.IosetsGetComboBoxValue());
                }
            };
            oView.GetPrevIOSetButton().Click += (s, e) => oView.IosetsDecrementComboBox();
            oView.GetNextIOSetButton().Click += (s, e) => oView.IosetsIncrementComboBox();
            oView.Resize += (s, e) => oView.ResizeDataGridViewColumns(oView.ResizeDataGridView());
            // After closing, the view no longer receives updates from UpdateAllWindows.
            oView.FormClosed += (s, e) => m_InterfaceViews.Remove(oView);

            m_InterfaceViews.Add(oView);
            // The view is filled before it is returned, so it shows current states when first
            // displayed.
            UpdateInterfaceView(oView);
            return oView;
        }

        private void UpdateInterfaceView(Form3 oView)
        {
            CInterface oInterface = (CInterface)m_Interfaces[oView.GetInterfaceIndex()];

            for (int Row = 0; Row < oInterface.GetSize(); Row++)
            {
                CPad oPad = oInterface.GetPad(Row);
                // Column 0 holds the pad's parameter text, and the other columns come from
                // FillPadCells.
                oView.dataGridView3.Rows[Row].Cells[0].Value = oPad.GetPadConfigText(m_oPinmuxConfig.PadParams, m_oPinmuxConfig.NumberOfPadParams);
                FillPadCells(oView.dataGridView3.Rows[Row], oPad);
            }
            oView.UpdateMultiMuxedViolationStatusMsg(oInterface.MultiMuxed_Status);
            oView.UpdateIoPwrViolationStatusMsg(oInterface.IoPwrViolation_Status);
            oView.UpdateIosetStatusMsg(oInterface.Iosets_Status);
            oView.dataGridView3.Invalidate();
        }

        // A cell of the view toggles as the same pad's cell in the main grid does.
        private void InterfaceViewDoubleClick(Form3 oView, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                CInterface oInterface = (CInterface)m_Interfaces[oView.GetInterfaceIndex()];
                // The view row is mapped to its pad's main grid row, and the column passes
                // unchanged because the views use the main grid's column layout.
                OnMainDataGridViewDoubleClick(dataGridView1, new DataGridViewCellEventArgs(e.ColumnIndex, oInterface.GetPad(e.RowIndex).PadIndex));
            }
        }

        private void InterfaceViewEditPadConfigs(Form3 oView)
        {
            CInterface oInterface = (CInterface)m_Interfaces[oView.GetInterfaceIndex()];
            // The flags are indexed by PadIndex, so the predicate answers per main grid row, and
            // pads outside this interface stay false.
            bool[] bSelectedPads = new bool[m_Pads.Count];

            for (int Row = 0; Row < oView.GetCount(); Row++)
            {
                if (oView.IsRowSelected(Row))
                {
                    bSelectedPads[oInterface.GetPad(Row).PadIndex] = true;
                }
            }
            MainViewEditPadConfig(iRow => bSelectedPads[iRow]);
        }

        private void InterfaceViewChangeState(Form3 oView)
        {
            CInterface oInterface = (CInterface)m_Interfaces[oView.GetInterfaceIndex()];

            // Each selected cell is toggled as if double-clicked, and the windows refresh once at
            // the end.
            for (int Row = 0; Row < oView.GetCount(); Row++)
            {
                for (int Mode = 0; Mode < m_oPinmuxConfig.PinmuxNumberOfModes; Mode++)
                {
                    if (oView.IsCellSelected(Row, Mode))
                    {
                        OnMainDataGridViewDoubleClick_Work(dataGridView1, new DataGridViewCellEventArgs(Mode + (int)e_ColumnIndex.FirstMuxMode, oInterface.GetPad(Row).PadIndex));
                    }
                }
            }
            UpdateAllWindows();
            UpdateStatusBar();
        }

        // Selects the interface's function on the pads that IO set Ioset flags and deselects it on
        // the others; Ioset -1 deselects it on every pad (Deselect Interface).
        private void InterfaceViewSelect(Form3 oView, int Ioset)
        {
            CInterface oInterface = (CInterface)m_Interfaces[oView.GetInterfaceIndex()];

            for (int Row = 0; Row < oInterface.GetSize(); Row++)
            {
                CPad oPad = oInterface.GetPad(Row);
                int Mode = oInterface.GetMuxSelect(Row);
                // A pad is selected only when the chosen set has a 1 for this row.
                bool bSelect = (Ioset != -1) && (oInterface.Iosets_Info[Ioset, Row] == 1);

                // Only pads whose selection differs are changed, so applying the same set twice
                // changes nothing.
                if (IsFcnSelected(oPad.GetMuxItem(Mode)) != bSelect)
                {
                    oPad.ChangePadState(Mode, bSelect);
                }
            }
            UpdateInterfaceStates();
            UpdateAllWindows();
            UpdateStatusBar();
        }

        //=============================================================================
        //
        // BEGIN: Design state file
        //
        //=============================================================================

        private void OnFileOpenDesignState(object sender, EventArgs e)
        {
            OpenFileDialog oDialog = new OpenFileDialog();
            // The first filter entry lists only .csv files.
            oDialog.Filter = "Design state files (*.csv)|*.csv|All files (*.*)|*.*";
            if (oDialog.ShowDialog() == DialogResult.OK)
            {
                LoadDesignStateFile(oDialog.FileName);
            }
        }

        //
        // LoadDesignStateFile():
        //  The version lines come first, one per e_DesignStateVersionItems item; the
        //  DesignStateFormat line picks the reader for the lines after them...
        //
        private void LoadDesignStateFile(string sFileName)
        {
            // File.ReadAllLines throws if the file cannot be read.
            string[] Lines = File.ReadAllLines(sFileName);
            int NumVersionLines = (int)e_DesignStateVersionItems.DeviceModel + 1;
            int FormatLine = (int)e_DesignStateVersionItems.DesignStateFormat;
            // A file too short to hold the format line gives an empty format, which reaches the
            // unsupported message.
            string sFormat = (Lines.Length > FormatLine) ? Lines[FormatLine].Trim() : "";
            ArrayList Body = new ArrayList(Lines.Skip(NumVersionLines).ToArray());
            // Both readers are passed this error file in the documents folder.
            string sErrorFile = Path.Combine(m_sMyDocumentsDir, "Design_State_Load_Errors.txt");

            if (sFormat == "1.0")
            {
                ReadDesignStateFile_v1_0(Body, sErrorFile);
            }
            else if (sFormat == "1.1")
            {
                ReadDesignStateFile_v1_1(Body, sErrorFile);
            }
            else
            {
                MessageBox.Show(String.Format("Design state format \"{0}\" of file \"{1}\" is not supported.", sFormat, sFileName));
                // An unsupported format returns before any refresh, since nothing was read.
                return;
            }
            UpdateAllWindows();
            UpdateStatusBar();
        }
    }
}
