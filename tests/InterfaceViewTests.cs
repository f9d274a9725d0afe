/*
 * Tests the per-interface view window, which Open reaches through the main window's interface
 * list. The view shows one row for each pad that carries a function of the interface, puts those
 * signal cells in bold, and offers IO set stepping and applying, cell and row context menus, and
 * status labels. The tests check that a change made in either window shows up in the other one.
 */
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PinSetup;
using Xunit;

namespace PinSetup2.Tests
{
    public class InterfaceViewTests
    {
        // Double-clicks the interface in the main window's list, as a user opens its view.
        private static Form3 Open(Form1 oForm, string sInterface)
        {
            // Calls the private double-click handler directly. The event row is the interface's
            // Index, so rows in the interface list follow that index.
            App.Call(oForm, "OnInterfaceListDoubleClick", App.Get<DataGridView>(oForm, "dataGridView2"),
                     new DataGridViewCellEventArgs(0, App.Interface(oForm, sInterface).Index));
            // The handler appends each new view to the form's private list, so the last entry is
            // the view that was just opened.
            return App.Get<ArrayList>(oForm, "m_InterfaceViews").Cast<Form3>().Last();
        }

        private static string Label(Form3 oView, string sLabel)
        {
            return App.Get<Label>(oView, sLabel).Text;
        }

        [Fact]
        public void ViewShowsTheInterfacesPadsWithItsSignalsInBold()
        {
            using (Form1 oForm = App.Start())
            using (Form3 oView = Open(oForm, "UART1"))
            {
                DataGridView oGrid = oView.dataGridView3;
                // UART1's functions sit on six pads, and each becomes one row.
                Assert.Equal(6, oGrid.Rows.Count);
                // Cell 0 lists the pad's parameter abbreviations for its current settings.
                Assert.Equal("IO IE PD LAT SNP -- ", oGrid.Rows[0].Cells[0].Value);
                Assert.Equal("A1", oGrid.Rows[0].Cells[1].Value);
                Assert.Equal("UART1_TX", oGrid.Rows[0].Cells[3 + 1].Value);
                // Only the cell holding the interface's own signal gets a bold font; the other
                // cells keep no font of their own.
                Assert.True(oGrid.Rows[0].Cells[3 + 1].Style.Font.Bold);
                Assert.Null(oGrid.Rows[0].Cells[3].Style.Font);
                Assert.True(oGrid.Rows[5].Cells[3 + 3].Style.Font.Bold);   // PADD's UART1_RX
                // The combo lists only the supported sets 1 and 3.
                Assert.Equal(new object[] { "IO Set #1", "IO Set #3" }, oView.GetIosetSelectionCombo().Items.Cast<object>());
                Assert.True(oView.GetApplyIOSetButton().Visible);
                // A view opened for SPI1 on the same form hides the apply button.
                Assert.False(Open(oForm, "SPI1").GetApplyIOSetButton().Visible);
            }
        }

        [Fact]
        public void ChangeInTheViewShowsInTheMainGridAndBack()
        {
            using (Form1 oForm = App.Start())
            using (Form3 oView = Open(oForm, "UART1"))
            {
                // A double-click on row 0, mode 1 inside the view selects UART1_TX on PADA in the
                // shared model, and the main grid colours the cell to match.
                App.Call(oView.dataGridView3, "OnCellDoubleClick", new DataGridViewCellEventArgs(3 + 1, 0));
                Assert.Equal(1, App.Pad(oForm, "PADA").CurrMuxSelect);
                Assert.Equal(Color.Lime, App.Grid(oForm).Rows[0].Cells[3 + 1].Style.BackColor);

                // PADB is selected from the main window, and the view's row 1 turns lime. With
                // both UART1 signals chosen, the status label reports an exact match with set 1.
                App.DoubleClick(oForm, "PADB", 1);
                Assert.Equal(Color.Lime, oView.dataGridView3.Rows[1].Cells[3 + 1].Style.BackColor);
                Assert.Equal("Current selections match IO Set #1 exactly.", Label(oView, "labelIosetStatus"));
            }
        }

        [Fact]
        public void ViewContextMenusChangeCellsAndEditPadConfigs()
        {
            using (Form1 oForm = App.Start())
            using (Form3 oView = Open(oForm, "UART1"))
            {
                // Selects PADB mode 1 in row 1 and PADD mode 3 in row 5. The cell menu then
                // applies both choices in one click.
                App.Select(oView.dataGridView3, 1, 3 + 1, 5, 3 + 3);
                oView.GetCellMenuItem().PerformClick();
                Assert.Equal(1, App.Pad(oForm, "PADB").CurrMuxSelect);
                Assert.Equal(e_PadState.Conflict, App.Pad(oForm, "PADD").State);

                // Selecting the status cell of row 0 alone makes the row menu act on PADA only.
                App.Select(oView.dataGridView3, 0, 0);
                // The dialog callback sets parameter 4 to 1 and confirms, acting as the user of
                // the pad config dialog.
                using (new Dialogs(f =>
                {
                    ((FormPadConfig)f).SetState(4, 1);
                    App.Click(f, "buttonOK");
                }))
                {
                    oView.GetRowMenuItem().PerformClick();
                }
                Assert.Equal(1, App.Pad(oForm, "PADA").GetParamState(4).Value);
                Assert.Equal(0, App.Pad(oForm, "PADB").GetParamState(4).Value);
                // Once parameter 4 is set, WU replaces the placeholder in the abbreviation cell.
                Assert.Equal("IO IE PD LAT SNP WU ", oView.dataGridView3.Rows[0].Cells[0].Value);
            }
        }

        [Fact]
        public void DeselectInterfaceDeselectsItsFunctionOnEveryPad()
        {
            using (Form1 oForm = App.Start())
            using (Form3 oView = Open(oForm, "SPI1"))
            {
                // PADE's mode 0 is selected first, so the deselect must also clear a selection
                // made after the view opened.
                App.DoubleClick(oForm, "PADE", 0);
                // PADC held SPI1_CLK_MUX0 from reset, yet it also returns to safe mode, along with
                // PADD and PADE.
                oView.GetDeselectAllPinsButton().PerformClick();
                foreach (string sPad in new[] { "PADC", "PADD", "PADE" })
                {
                    Assert.Equal(e_PadState.SafeModeSelected, App.Pad(oForm, sPad).State);
                }
                Assert.Equal(e_InterfaceState.AllSafeMode, App.Interface(oForm, "SPI1").State);
            }
        }

        [Fact]
        public void ApplyIoSetSelectsExactlyThatSet()
        {
            using (Form1 oForm = App.Start())
            using (Form3 oView = Open(oForm, "UART1"))
            {
                // After these steps through the two supported sets the combo shows set 3, and one
                // more Prev returns to set 1 before it is applied.
                oView.GetNextIOSetButton().PerformClick();
                oView.GetNextIOSetButton().PerformClick();
                oView.GetPrevIOSetButton().PerformClick();
                Assert.Equal("IO Set #3", oView.GetIosetSelectionCombo().SelectedItem);
                oView.GetPrevIOSetButton().PerformClick();
                App.DoubleClick(oForm, "PADE", 2);   // a stray pad that IO set 1 leaves out

                oView.GetApplyIOSetButton().PerformClick();
                // Applying set 1 puts PADA and PADB on mode 1 and takes PADE off its stray mode 2,
                // leaving it at mode 7.
                Assert.Equal(new[] { 1, 1, 7 }, new[] { "PADA", "PADB", "PADE" }.Select(p => App.Pad(oForm, p).CurrMuxSelect));
                Assert.Equal(e_InterfaceState.AllSelected, App.Interface(oForm, "UART1").State);
                Assert.Equal("Current selections match IO Set #1 exactly.", Label(oView, "labelIosetStatus"));
            }
        }

        [Fact]
        public void PartialSelectionIsASubsetAndAStrayPadAViolation()
        {
            using (Form1 oForm = App.Start())
            using (Form3 oView = Open(oForm, "UART1"))
            {
                // With only one of the two UART1 signals placed, set 1 is still possible, so the
                // state is a subset. The double space in the expected label text is matched
                // exactly.
                App.DoubleClick(oForm, "PADA", 1);
                Assert.Equal("Current selections are a subset of IO Set(s)  1", Label(oView, "labelIosetStatus"));
                Assert.Equal(e_InterfaceState.IosetSubset, App.Interface(oForm, "UART1").State);

                App.DoubleClick(oForm, "PADF", 2);   // UART1_RX, in no IO set with PADA
                Assert.Equal("IO Set Violation!", Label(oView, "labelIosetStatus"));
                Assert.Equal(e_InterfaceState.IosetViolation, App.Interface(oForm, "UART1").State);
            }
        }

        [Fact]
        public void MultiMuxedFunctionSelectedTwiceIsAViolation()
        {
            using (Form1 oForm = App.Start())
            using (Form3 oView = Open(oForm, "SPI1"))
            {
                // The label stays hidden until a violation exists.
                Assert.False(App.Get<Label>(oView, "labelStatusMsg").Visible);
                // PADC already holds SPI1_CLK_MUX0 from reset, and PADF's mode 0 adds
                // SPI1_CLK_MUX1. Two variants of one function are then selected at once, which is
                // a multi-muxed violation.
                App.DoubleClick(oForm, "PADF", 0);
                Assert.Equal("Multi Muxed Violation: SPI1_CLK_MUX0, SPI1_CLK_MUX1", Label(oView, "labelStatusMsg"));
                Assert.Equal(e_InterfaceState.MultiMuxedViolation, App.Interface(oForm, "SPI1").State);
            }
        }
    }
}
