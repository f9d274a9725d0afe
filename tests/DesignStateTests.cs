/*
 * Tests loading design-state files into the main form through its private LoadDesignStateFile
 * method. Each test builds a body of lines from the live pad model, so the file matches the loaded
 * device except where a test changes it on purpose. Load writes that body to a temp file under a
 * four-line header and runs the load inside a Dialogs scope, which collects the messages shown.
 * The tests then check mux selections, parameter states, interface state, grid cells and the
 * mismatch report. Format 1.0 lines find a pad by its mode 0 signal name, and format 1.1 lines
 * find it by its package ball locations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PinSetup;
using Xunit;

namespace PinSetup2.Tests
{
    public class DesignStateTests
    {
        /// <summary>
        /// The loader writes its mismatch report to this file, and the tests read it back whole to
        /// look for particular lines.
        /// </summary>
        private static string ErrorFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PinSetup2", "Design_State_Load_Errors.txt");

        // The mux mode states of a pad with Mode selected, as the model reserves them.
        private static string States(CPad oPad, int Mode)
        {
            // Builds eight space-separated words, one for each mux mode 0 to 7, in the order a
            // design line lists them. A reserved mode always reads Reserved, even when it is the
            // chosen Mode. Every other mode reads NotSelected, except the chosen one, which reads
            // SafeMode if its item is the safe-mode keyword and Selected otherwise.
            return string.Join(" ", Enumerable.Range(0, 8).Select(m =>
                oPad.GetMuxItem(m).State == e_MuxItemState.Reserved ? "Reserved" :
                m != Mode ? "NotSelected" : oPad.GetMuxItem(m).IsSafeModeKeyword ? "SafeMode" : "Selected"));
        }

        /// <summary>
        /// Returns the messages the load showed, so an empty list means the file loaded without a
        /// dialog.
        /// </summary>
        private static List<string> Load(Form1 oForm, string sFormat, IEnumerable<string> Body)
        {
            // The temp file name is unique for each call, so tests never read each other's files.
            string sFile = Path.GetTempFileName();
            // The header is device name, tool name, the format under test and a fixed fourth
            // field, followed by the body lines unchanged.
            File.WriteAllLines(sFile, new[] { "DEV_A", "PinSetup2", sFormat, "1.0" }.Concat(Body));
            // The Dialogs scope is opened before the call, so every message raised during the load
            // ends up in the returned list.
            using (Dialogs oDialogs = new Dialogs())
            {
                App.Call(oForm, "LoadDesignStateFile", sFile);
                File.Delete(sFile);
                return oDialogs.Messages;
            }
        }

        private static IEnumerable<CPad> Pads(Form1 oForm)
        {
            // Reads the form's private pad list in its own order, which the grid rows follow.
            return App.Get<ArrayList>(oForm, "m_Pads").Cast<CPad>();
        }

        [Fact]
        public void Format10SetsPadsByTheirModeZeroName()
        {
            using (Form1 oForm = App.Start())
            {
                CPad oPadA = App.Pad(oForm, "PADA");
                CPad oPadB = App.Pad(oForm, "PADB");
                // Every pad except PADA and PADB gets its mode 0 name, the states for its current
                // mode and the five parameter values 0 1 3 1 1.
                List<string> Body = Pads(oForm).Where(p => p != oPadA && p != oPadB)
                    .Select(p => p.GetMuxItem(0).PadFcn + " " + States(p, p.CurrMuxSelect) + " 0 1 3 1 1").ToList();
                Body.Add("I2C1_SCL " + States(oPadA, 1) + " 1 3 2 1");   // four values: param 0 from UART1_TX's direction
                Body.Add("I2C1_SDA " + States(oPadB, 1) + " 1 3 2 1");   // UART1_RX is an input

                Assert.Empty(Load(oForm, "1.0", Body));
                // PADA's four file values 1 3 2 1 land in parameters 1 to 4, and parameter 0 comes
                // out 0. PADB's parameter 0 comes out 1, so that first value follows the direction
                // of the signal each pad selected.
                Assert.Equal(new[] { 0, 1, 3, 2, 1 }, Enumerable.Range(0, 5).Select(q => oPadA.GetParamState(q).Value));
                Assert.Equal(1, oPadB.GetParamState(0).Value);
                Assert.Equal(1, oPadA.CurrMuxSelect);
                // A pad given all five values keeps them as written.
                Assert.Equal(new[] { 0, 1, 3, 1, 1 }, Enumerable.Range(0, 5).Select(q => App.Pad(oForm, "PADC").GetParamState(q).Value));
                // With both UART1 signals selected from the file, the interface counts as fully
                // selected.
                Assert.Equal(e_InterfaceState.AllSelected, App.Interface(oForm, "UART1").State);
                // Row 0 is PADA, and cell 3 + 1 is mode 1, because the first three columns are
                // status, ball and supply.
                Assert.Equal("UART1_TX", App.Grid(oForm).Rows[0].Cells[3 + 1].Value);
                Assert.Equal(System.Drawing.Color.Lime, App.Grid(oForm).Rows[0].Cells[3 + 1].Style.BackColor);
            }
        }

        [Fact]
        public void Format11SetsPadsByTheirBallsInAnyPackageOrder()
        {
            using (Form1 oForm = App.Start())
            {
                CPad oPadC = App.Pad(oForm, "PADC");
                // Each line names PKG_B before PKG_A and gives both of PKG_B's balls, so matching
                // must go by package name and not by order. PADC alone is moved from its current
                // mode to mode 3.
                List<string> Body = Pads(oForm).Select(p =>
                    string.Format("Pad 2 PKG_B {0} {1} PKG_A {2} * {3} 8 {4} 5 1 2 0 0 1", p.GetBottomBallLoc(1), p.GetTopBallLoc(1),
                                  p.GetBottomBallLoc(0), p.GetMuxItem(0).PadFcn, States(p, p == oPadC ? 3 : p.CurrMuxSelect))).ToList();

                Assert.Empty(Load(oForm, "1.1", Body));
                Assert.Equal(3, oPadC.CurrMuxSelect);
                Assert.Equal(e_PadState.FcnSelected, oPadC.State);
                Assert.Equal(new[] { 1, 2, 0, 0, 1 }, Enumerable.Range(0, 5).Select(q => oPadC.GetParamState(q).Value));
                Assert.Equal(e_MuxItemState.PadFcnSelected, oPadC.GetMuxItem(3).State);
            }
        }

        [Fact]
        public void Format11ReadsLinesWithMoreOrFewerModesThanTheModel()
        {
            using (Form1 oForm = App.Start())
            {
                CPad oPadA = App.Pad(oForm, "PADA");
                CPad oPadC = App.Pad(oForm, "PADC");
                // PADA's line lists only two modes and PADC's lists nine, while all other lines
                // list the model's eight. This checks that the mode count read from the line, not
                // the model's count, decides where the parameter values begin.
                List<string> Body = Pads(oForm).Select(p => string.Format("Pad 2 PKG_B {0} {1} PKG_A {2} * {3} {4} 5 1 2 0 0 1",
                    p.GetBottomBallLoc(1), p.GetTopBallLoc(1), p.GetBottomBallLoc(0), p.GetMuxItem(0).PadFcn,
                    p == oPadA ? "2 NotSelected Selected" : p == oPadC ? "9 " + States(p, 3) + " NotSelected" : "8 " + States(p, p.CurrMuxSelect))).ToList();

                Assert.Single(Load(oForm, "1.1", Body));   // PADA's reserved modes 2, 3, 5 and 6 are reported as set to Reserved
                // The two modes PADA's line does give are still applied.
                Assert.Equal(1, oPadA.CurrMuxSelect);
                // Modes the short line leaves out are not turned into conflicts.
                Assert.DoesNotContain(Enumerable.Range(2, 6), m => oPadA.GetMuxItem(m).State == e_MuxItemState.Conflict);
                // The ninth, extra mode is skipped, and PADC's mode 3 and its five parameters are
                // still read correctly.
                Assert.Equal(3, oPadC.CurrMuxSelect);
                Assert.Equal(new[] { 1, 2, 0, 0, 1 }, Enumerable.Range(0, 5).Select(q => oPadC.GetParamState(q).Value));
            }
        }

        [Fact]
        public void Format10ReportsWhatTheModelDoesNotMatch()
        {
            using (Form1 oForm = App.Start())
            {
                // PADB is first moved to mode 1. The file below has no line for it, so the load
                // must put it back and report it as not configured.
                App.DoubleClick(oForm, "PADB", 1);
                CPad oPadA = App.Pad(oForm, "PADA");
                List<string> Messages = Load(oForm, "1.0", new[]
                {
                    "I2C1_SCL NotSelected Reserved NotSelected Reserved NotSelected Reserved Reserved SafeMode 1 0 0 2 0",
                    "NO_SUCH_SIGNAL NotSelected NotSelected NotSelected NotSelected NotSelected NotSelected NotSelected SafeMode 1 0 0 2 0"
                });

                // The first I2C1_SCL line marks mode 1 Reserved and mode 2 NotSelected, the
                // reverse of the model, and each difference is reported. The second line's name
                // matches no pad.
                string sReport = File.ReadAllText(ErrorFile);
                Assert.Contains("Mode 0 signal name \"NO_SUCH_SIGNAL\" in design file not found in device model.", sReport);
                Assert.Contains("Ball with mode 0 signal name \"I2C1_SDA\" in device model was not configured by design file.", sReport);
                Assert.Contains("Mux Mode 1. \"Reserved\" in design file was changed to \"Not Selected\"", sReport);
                // The double space in this expected text is matched exactly as the loader writes
                // it.
                Assert.Contains("Mux Mode 2.  \"NotSelected\" in design file was changed to \"Reserved\"", sReport);
                Assert.Equal(e_PadState.SafeModeSelected, App.Pad(oForm, "PADB").State);   // back at its reset mode
                Assert.Equal(e_MuxItemState.NotSelected, oPadA.GetMuxItem(1).State);
                // All the mismatches lead to one dialog, which names the report file.
                Assert.Single(Messages);
                Assert.Contains("did not have information to configure all ball settings", Messages[0]);
                Assert.Contains("do not exist in the current device model", Messages[0]);
                Assert.Contains(ErrorFile, Messages[0]);
            }
        }

        [Fact]
        public void Format11ReportsABallTheModelLacks()
        {
            using (Form1 oForm = App.Start())
            {
                // Every line gives only a PKG_A ball, so PKG_B is never given; that is the first
                // message.
                List<string> Body = Pads(oForm).Select(p => string.Format("Pad 1 PKG_A {0} * {1} 8 {2} 5 1 0 0 2 0",
                    p.GetBottomBallLoc(0), p.GetMuxItem(0).PadFcn, States(p, p.CurrMuxSelect))).ToList();
                // The added line has a ball that no pad has. Its location string is quoted back in
                // the report, and it leads to the second message.
                Body.Add("Pad 1 PKG_A Z9 * GHOST 8 NotSelected NotSelected NotSelected NotSelected NotSelected NotSelected NotSelected SafeMode 0");

                List<string> Messages = Load(oForm, "1.1", Body);
                Assert.Equal(2, Messages.Count);
                Assert.Contains("Ball locations for pkg type(s): PKG_B are not specified", Messages[0]);
                Assert.Contains("Ball with location string \"1 PKG_A Z9 * \" with Mode 0 Name \"GHOST\" in design file was not found", File.ReadAllText(ErrorFile));
            }
        }

        [Fact]
        public void UnknownFormatIsReportedAndChangesNothing()
        {
            using (Form1 oForm = App.Start())
            {
                CPad oPadC = App.Pad(oForm, "PADC");
                // The single line would select mode 3 on PADC, but the unknown format stops the
                // load before any line is applied, so PADC stays at mode 0.
                List<string> Messages = Load(oForm, "2.0", new[] { "SPI1_CLK_MUX0 NotSelected NotSelected NotSelected Selected NotSelected Reserved Reserved NotSelected 1 0 0 2 0" });
                Assert.Single(Messages);
                Assert.StartsWith("Design state format \"2.0\" of file", Messages[0]);
                Assert.Equal(0, oPadC.CurrMuxSelect);
            }
        }
    }
}
