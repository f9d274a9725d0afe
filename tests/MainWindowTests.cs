/*
 * Tests the main window on the DEV_A and DEV_B device models. They cover the start-up grid and the
 * order of pads and interfaces, IO sets for each device, selecting by double-click and context
 * menu, editing pad parameters, package and voltage choices, IO power violations, the readme
 * window and the debug files of internal test mode. App.Start builds a ready form, App helpers
 * read private fields and call private handlers, and Dialogs scopes answer or record the modal
 * dialogs the form opens. Grid columns are status, ball and supply, followed by one column per mux
 * mode, which is where the "3 +" offsets come from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PinmuxConfig;
using PinSetup;
using Xunit;

namespace PinSetup2.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// The folder under My Documents where the form writes its reports and debug files.
        /// </summary>
        private static string ReportDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PinSetup2");

        private static string StatusBar(Form1 oForm)
        {
            // Reads the text of the form's status strip label, which sums up the errors.
            return App.Get<ToolStripStatusLabel>(oForm, "toolStripStatusLabel1").Text;
        }

        [Fact]
        public void StartShowsEveryPadAtItsResetMuxMode()
        {
            using (Form1 oForm = App.Start())
            {
                DataGridView oGrid = App.Grid(oForm);
                // Eight pads give eight rows, and the three info columns plus eight mode columns
                // give eleven columns.
                Assert.Equal(8, oGrid.Rows.Count);
                Assert.Equal(3 + 8, oGrid.Columns.Count);
                Assert.Equal("Mode 7", oGrid.Columns[3 + 7].HeaderText);
                // Rows are found by PadIndex, because the grid row order is not the model's file
                // order.
                DataGridViewRow oRow = oGrid.Rows[App.Pad(oForm, "PADC").PadIndex];
                // PADC starts with SPI1_CLK_MUX0 selected. Its mode 0 cell is lime, and its
                // reserved mode 6 is light grey.
                Assert.Equal("Fcn Selected", oRow.Cells[0].Value);
                Assert.Equal("A3", oRow.Cells[1].Value);
                Assert.Equal("VDDSHV2 1.8V", oRow.Cells[2].Value);
                Assert.Equal("SPI1_CLK_MUX0", oRow.Cells[3].Value);
                Assert.Equal(Color.Lime, oRow.Cells[3].Style.BackColor);
                Assert.Equal(Color.LightGray, oRow.Cells[3 + 6].Style.BackColor);
                oRow = oGrid.Rows[App.Pad(oForm, "PADA").PadIndex];
                // PADA starts in safe mode, so its mode 7 keyword cell is aqua.
                Assert.Equal("Safe Mode", oRow.Cells[0].Value);
                Assert.Equal(Color.Aqua, oRow.Cells[3 + 7].Style.BackColor);
                // rows follow the mode 0 signal names
                Assert.Equal(new[] { "PADA", "PADB", "PADC", "PADF", "PADE", "PADD", "PADG", "PADH" },
                             App.Get<System.Collections.ArrayList>(oForm, "m_Pads").Cast<CPad>().Select(p => p.PadName));
                Assert.Equal(new[] { "I2C1", "UART1", "GPIO1", "SPI1", "SYS" },
                             App.Get<System.Collections.ArrayList>(oForm, "m_Interfaces").Cast<CInterface>().Select(i => i.Name));
                // With nothing conflicting at start, the status bar reports no errors.
                Assert.Equal("Status: NoErrors", StatusBar(oForm));
            }
        }

        [Fact]
        public void DeviceChoiceLoadsThatDevicesIoSets()
        {
            using (Form1 oForm = App.Start("DEV_B"))
            {
                Assert.Equal("DEV_B", App.Get<string>(oForm, "m_sDeviceName"));
                // DEV_B supports all three UART1 sets, while DEV_A leaves set 2 out.
                Assert.Equal(new[] { 1, 2, 3 }, App.Interface(oForm, "UART1").Iosets_Numbers);
            }
        }

        [Fact]
        public void UnsupportedIoSetIsLeftOut()
        {
            using (Form1 oForm = App.Start("DEV_A"))
            {
                CInterface oUart = App.Interface(oForm, "UART1");
                // The count keeps the unsupported set, but the number list does not.
                Assert.Equal(3, oUart.NumIosetsInclUnsupported);
                Assert.Equal(new[] { 1, 3 }, oUart.Iosets_Numbers);
                // IO set 3 flags the UART1 functions of PADC and PADD
                int[] Flags = Enumerable.Range(0, oUart.GetSize()).Select(r => oUart.Iosets_Info[1, r]).ToArray();
                Assert.Equal(new[] { "PADC", "PADD" }, Enumerable.Range(0, oUart.GetSize()).Where(r => Flags[r] == 1).Select(r => oUart.GetPad(r).PadName));
            }
        }

        [Fact]
        public void DoubleClickSelectsAndDeselectsAFunction()
        {
            using (Form1 oForm = App.Start())
            {
                // A double-click on an unselected function cell selects it and turns the cell
                // lime.
                App.DoubleClick(oForm, "PADA", 1);
                Assert.Equal(e_PadState.FcnSelected, App.Pad(oForm, "PADA").State);
                Assert.Equal(1, App.Pad(oForm, "PADA").CurrMuxSelect);
                Assert.Equal(Color.Lime, App.Grid(oForm).Rows[0].Cells[3 + 1].Style.BackColor);

                // Selecting PADD's mode 3 creates a conflict. This marks the pad, its interface
                // and the status bar, which counts one.
                App.DoubleClick(oForm, "PADD", 3);
                Assert.Equal(e_PadState.Conflict, App.Pad(oForm, "PADD").State);
                Assert.Equal("Conflict", App.Grid(oForm).Rows[App.Pad(oForm, "PADD").PadIndex].Cells[0].Value);
                Assert.Equal(e_InterfaceState.AnyConflict, App.Interface(oForm, "UART1").State);
                Assert.Equal("Status: Invalid  PinmuxConflict: 1", StatusBar(oForm));

                // A double-click on mode 0 clears the conflict and leaves mode 3 as PADD's
                // selection.
                App.DoubleClick(oForm, "PADD", 0);
                Assert.Equal(e_PadState.FcnSelected, App.Pad(oForm, "PADD").State);
                Assert.Equal(3, App.Pad(oForm, "PADD").CurrMuxSelect);

                // A second double-click on the selected cell deselects it, and the pad drops back
                // to safe mode.
                App.DoubleClick(oForm, "PADA", 1);
                Assert.Equal(e_PadState.SafeModeSelected, App.Pad(oForm, "PADA").State);
            }
        }

        [Fact]
        public void ReservedAndSafeKeywordCellsCannotBeChanged()
        {
            using (Form1 oForm = App.Start())
            {
                // Reserved mode 6 and the safe keyword in mode 7 ignore double-clicks. PADC's mode
                // 7 keyword click also leaves its mode 0 selection in place.
                App.DoubleClick(oForm, "PADA", 6);
                App.DoubleClick(oForm, "PADA", 7);
                App.DoubleClick(oForm, "PADC", 7);
                Assert.Equal(e_MuxItemState.Reserved, App.Pad(oForm, "PADA").GetMuxItem(6).State);
                Assert.Equal(e_PadState.SafeModeSelected, App.Pad(oForm, "PADA").State);
                Assert.Equal(0, App.Pad(oForm, "PADC").CurrMuxSelect);
            }
        }

        [Fact]
        public void PadWithoutSafeKeywordFallsBackToItsSafeModeFunction()
        {
            using (Form1 oForm = App.Start())
            {
                CPad oPad = App.Pad(oForm, "PADG");
                // A value of -1 means PADG has no safe-mode keyword cell.
                Assert.Equal(-1, oPad.SafeModeSelect);
                // With no keyword to fall back on, deselecting mode 0 selects the mode 7 function
                // instead, as a real function.
                App.DoubleClick(oForm, "PADG", 0);
                Assert.Equal(e_PadState.FcnSelected, oPad.State);
                Assert.Equal(7, oPad.CurrMuxSelect);
                Assert.Equal(e_MuxItemState.PadFcnSelected, oPad.GetMuxItem(7).State);
            }
        }

        [Fact]
        public void CellContextMenuChangesTheSelectedCells()
        {
            using (Form1 oForm = App.Start())
            {
                // The form is shown so that the grid's cell selection and the context-menu switch
                // run on a displayed window.
                oForm.Show();
                DataGridView oGrid = App.Grid(oForm);
                App.Select(oGrid, 0, 3 + 1, 1, 3 + 1, 1, 3 + 6);   // the reserved cell is dropped from the selection
                Assert.False(oGrid.Rows[1].Cells[3 + 6].Selected);
                // Selecting mode cells puts the cell menu on the grid.
                Assert.Equal("Cell menu strip", oGrid.ContextMenuStrip.Name);

                oGrid.ContextMenuStrip.Items[0].PerformClick();
                Assert.Equal(1, App.Pad(oForm, "PADA").CurrMuxSelect);
                Assert.Equal(1, App.Pad(oForm, "PADB").CurrMuxSelect);
                Assert.Equal(e_InterfaceState.AllSelected, App.Interface(oForm, "UART1").State);
            }
        }

        [Fact]
        public void RowContextMenuEditsThePadConfigOfTheSelectedRows()
        {
            using (Form1 oForm = App.Start())
            {
                oForm.Show();
                DataGridView oGrid = App.Grid(oForm);
                // PADB's parameter 2 is made different from PADA's, so the dialog has a value the
                // two pads disagree on.
                App.Pad(oForm, "PADB").GetParamState(2).Value = 3;
                App.Select(oGrid, 0, 0, 1, 0);
                // Selecting status cells switches the grid to the row menu.
                Assert.Equal("Row menu strip", oGrid.ContextMenuStrip.Name);

                int[] Shown = new int[5];
                using (new Dialogs(f =>
                {
                    FormPadConfig oDialog = (FormPadConfig)f;
                    for (int i = 0; i < 5; i++)
                    {
                        Shown[i] = oDialog.GetState(i);
                    }
                    oDialog.SetState(1, 1);
                    App.Click(oDialog, "buttonOK");
                }))
                {
                    oGrid.ContextMenuStrip.Items[0].PerformClick();
                }
                // The dialog shows the shared value for each parameter and -1 where the selected
                // pads differ.
                Assert.Equal(new[] { 1, 0, -1, 2, 0 }, Shown);   // the pads disagree on Standby
                foreach (string sPad in new[] { "PADA", "PADB" })
                {
                    Assert.Equal(1, App.Pad(oForm, sPad).GetParamState(1).Value);
                }
                // A parameter the user left at -1 is not written, so each pad keeps its own value,
                // while the edited parameter 1 changes on both pads.
                Assert.Equal(3, App.Pad(oForm, "PADB").GetParamState(2).Value);
                Assert.Equal(0, App.Pad(oForm, "PADA").GetParamState(2).Value);
                // PADC was not selected, so it is untouched.
                Assert.Equal(0, App.Pad(oForm, "PADC").GetParamState(1).Value);
            }
        }

        [Fact]
        public void PackageChoiceMovesBallsAndAsksOnlyItsSupplies()
        {
            using (Form1 oForm = App.Start())
            {
                ComboBox oCombo = App.Get<ComboBox>(oForm, "comboBoxDevicePkg");
                bool[] Asked = new bool[2];
                // Setting the index alone does not run the handler; it is called below inside the
                // Dialogs scope, which answers the power dialog.
                oCombo.SelectedIndex = 1;
                using (new Dialogs(f =>
                {
                    Asked[0] = ((FormIoPower)f).GetVoltageCombo(0).Visible;
                    Asked[1] = ((FormIoPower)f).GetVoltageCombo(1).Visible;
                    // Both supplies are answered with index 1, and row 0 shows 3.3V for VDDSHV1.
                    App.AnswerStartDialog(f, "", new[] { 1, 1 });
                }))
                {
                    App.Call(oForm, "OnDevicePkgChanged", oCombo, EventArgs.Empty);
                }
                // Only supply 0's voltage combo is shown, because in this package only that supply
                // has a choice.
                Assert.Equal(new[] { true, false }, Asked);
                DataGridViewRow oRow = App.Grid(oForm).Rows[App.Pad(oForm, "PADC").PadIndex];
                // The ball cell shows the bottom and top balls separated by a slash, and PADC
                // moves to the fixed VDDS supply.
                Assert.Equal("B3 / T3", oRow.Cells[1].Value);
                Assert.Equal("VDDS", oRow.Cells[2].Value);
                Assert.Equal("VDDSHV1 3.3V", App.Grid(oForm).Rows[0].Cells[2].Value);
            }
        }

        [Fact]
        public void InterfaceMixingVoltagesIsAnIoPowerViolation()
        {
            // The index 0 puts VDDSHV1 at 1.8V and the index 1 puts VDDSHV2 at 3.3V, so UART1's
            // two signals end up on different voltages.
            using (Form1 oForm = App.Start("DEV_A", new[] { 0, 1 }))
            {
                App.DoubleClick(oForm, "PADA", 1);   // UART1_TX on VDDSHV1 1.8V
                App.DoubleClick(oForm, "PADF", 2);   // UART1_RX on VDDSHV2 3.3V
                CInterface oUart = App.Interface(oForm, "UART1");
                Assert.Equal(e_InterfaceState.IoPowerViolation, oUart.State);
                Assert.Equal("IO Power Violation!", oUart.IoPwrViolation_Status);
                // The interface's row in the interface list is coloured sienna.
                Assert.Equal(Color.Sienna, App.Get<DataGridView>(oForm, "dataGridView2").Rows[oUart.Index].Cells[0].Style.BackColor);
                Assert.StartsWith("Status: Invalid  IoPwrViolation: 1", StatusBar(oForm));

                // GPIO1 is exempt
                App.DoubleClick(oForm, "PADB", 4);
                // The same mixed supplies on GPIO1 pads still leave GPIO1 fully selected.
                App.DoubleClick(oForm, "PADE", 4);
                Assert.Equal(e_InterfaceState.AllSelected, App.Interface(oForm, "GPIO1").State);
            }
        }

        [Fact]
        public void UndefinedVoltageIsReported()
        {
            // The form is built outside any using block so that it can be checked after the
            // Dialogs scope closes, and it is disposed by hand at the end.
            Form1 oForm;
            int[] Offered = { 0, 0 };
            using (Dialogs oDialogs = new Dialogs(f =>
            {
                FormIoPower oPower = f as FormIoPower;
                if (oPower != null)
                {
                    Offered = new[] { oPower.GetVoltageSetting(0), oPower.GetVoltageSetting(1) };
                }
                // VDDSHV1 is answered with -1, which leaves it undefined, and VDDSHV2 with index
                // 0.
                App.AnswerStartDialog(f, "DEV_A", new[] { -1, 0 });
            }))
            {
                oForm = new Form1(false);
                Assert.Equal(new[] { -1, -1 }, Offered);   // no voltage is chosen before the user picks one
                Assert.Contains("You must specify a voltage for each multi-voltage IO power supply.", oDialogs.Messages);
                Assert.Contains("Undefined voltage.  Domain: VDDSHV1", oDialogs.Messages);
            }
            // A pad on the undefined supply shows "?V", while PADC on VDDSHV2 gets 1.8V from index
            // 0.
            Assert.Equal("?V", App.Pad(oForm, "PADA").IoPwrSupplyVoltage);
            Assert.Equal("1.8V", App.Pad(oForm, "PADC").IoPwrSupplyVoltage);
            oForm.Dispose();
        }

        [Fact]
        public void HelpMenuShowsTheReadme()
        {
            using (Form1 oForm = App.Start())
            {
                App.Get<ToolStripMenuItem>(oForm, "readmeToolStripMenuItem").PerformClick();
                // The readme opens as its own form, found through the application's open forms,
                // with its text box as the first control.
                Readme oReadme = Application.OpenForms.OfType<Readme>().Single();
                RichTextBox oText = (RichTextBox)oReadme.Controls[0];
                Assert.Contains("Double-click a mux mode cell", oText.Text);
                Assert.Contains("https://", oText.Text);
                // DetectUrls makes the web address in the text clickable.
                Assert.True(oText.DetectUrls);
                oReadme.Close();
            }
        }

        [Fact]
        public void InternalTestModeWritesTheDebugFiles()
        {
            string[] Files = { "Test_Print_MultiMuxedGroupIds.txt", "Test_Print_Ioset_Sizes.txt", "Test_Print_Ioset_Info.txt",
                               "Load_Pinmux_CSV_File_Debug_Info_DEV_A.txt" };
            foreach (string sFile in Files)
            {
                // The four debug files are deleted first, so that each later check sees only what
                // that start wrote.
                File.Delete(Path.Combine(ReportDir, sFile));
            }
            // A normal start writes none of these files.
            App.Start().Dispose();
            Assert.False(Files.Any(f => File.Exists(Path.Combine(ReportDir, f))));

            // Internal test mode writes all four files.
            App.Start(bInternalTestMode: true).Dispose();
            Assert.Contains("Interface Name: SPI1  NumMultiMuxedIds: 1", File.ReadAllText(Path.Combine(ReportDir, Files[0])));
            Assert.Contains("Interface Name: UART1  NumIosets: 2", File.ReadAllText(Path.Combine(ReportDir, Files[1])));
            Assert.Contains("Pad Name: PADC  MuxMode: 3  PadFcn: UART1_TX", File.ReadAllText(Path.Combine(ReportDir, Files[2])));
            // The line count and the 34 expected columns match the template's last column AH.
            Assert.Contains("Pinmux CSV file at line 1 has 1 columns (expected 34 columns).", File.ReadAllText(Path.Combine(ReportDir, Files[3])));
        }
    }
}
