/*
 * Tests the device-model loaders: the CSV reader behind the form's private LoadCSVFile, the
 * conversion of the pinmux template's column letters and value strings, and the IO set sheet
 * loader's handling of an unknown interface name. Private members are reached through App helpers
 * and reflection.
 */
using System;
using System.IO;
using System.Reflection;
using PinmuxConfig;
using Xunit;

namespace PinSetup2.Tests
{
    public class DeviceModelTests
    {
        [Fact]
        public void CsvReaderHandlesQuotedCommasDoubledQuotesAndShortRows()
        {
            string sFile = Path.GetTempFileName();
            // The four rows cover a quoted comma, doubled quotes inside quotes, a row with too few
            // fields and a row with too many.
            File.WriteAllLines(sFile, new[] { "a,\"b,c\",d", "\"say \"\"hi\"\"\",x", "only", "1,2,3,4" });
            using (Form1 oForm = App.Start())
            {
                // The fourth argument sets how many columns are kept. The fifth is an output
                // parameter, and reflection writes the filled sheet back into this array.
                object[] Args = { sFile, sFile, "Test", 3, null };
                App.Call(oForm, "LoadCSVFile", Args);
                string[,] Sheet = (string[,])Args[4];
                // The sheet is indexed from 1 for both row and column, like the spreadsheets it
                // replaces.
                Assert.Equal(new[] { "a", "b,c", "d" }, new[] { Sheet[1, 1], Sheet[1, 2], Sheet[1, 3] });
                Assert.Equal(new[] { "say \"hi\"", "x", "" }, new[] { Sheet[2, 1], Sheet[2, 2], Sheet[2, 3] });
                // Missing fields of a short row come back as empty strings, not null.
                Assert.Equal(new[] { "only", "", "" }, new[] { Sheet[3, 1], Sheet[3, 2], Sheet[3, 3] });
                // The fourth field of the long row is dropped, because only three columns are
                // kept.
                Assert.Equal(new[] { "1", "2", "3" }, new[] { Sheet[4, 1], Sheet[4, 2], Sheet[4, 3] });
            }
            File.Delete(sFile);
        }

        [Fact]
        public void TemplateColumnLettersAndShiftLeftsAreConverted()
        {
            CPinmuxConfig oConfig = new CPinmuxConfig().DeserializePinmuxConfig(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceModel", "PinMuxTemplate.xml"));
            Assert.Equal(1, oConfig.GetPinmuxPadNameColInt());
            Assert.Equal(34, oConfig.GetPinmuxLastToReadColInt());   // "AH"
            // A value of -1 means package 0 has no top-ball column.
            Assert.Equal(-1, oConfig.GetPkgTopBallColInt(0));
            Assert.Equal(8, oConfig.GetPkgTopBallColInt(1));
            // Shift expressions stay as text, and an entry with no comment gets an empty string.
            Assert.Equal("(0 << 8)", oConfig.GetParamDesc(0).DefineValues[0]);
            Assert.Equal("", oConfig.GetParamDesc(0).DefineComments[0]);
        }

        [Fact]
        public void IoSetRowNamingAnUnknownInterfaceIsReportedAndSkipped()
        {
            using (Form1 oForm = App.Start())
            {
                // A 2 by 9 array stands in for a sheet indexed from 1. Row 1 is the only data row,
                // with the IOSETS tag in column 1 and the interface name in column 4.
                object[,] Sheet = new object[2, 9];
                Sheet[1, 1] = "IOSETS";
                Sheet[1, 4] = "FOO";
                // Sets the private line count to 1, so that the loader processes exactly row 1.
                typeof(Form1).GetField("m_LinesReadFromIosetsFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(oForm, 1);
                using (Dialogs oDialogs = new Dialogs())
                {
                    App.Call(oForm, "LoadIosetsSheet", new object[] { Sheet });
                    Assert.Equal(new[] { "Interface name \"FOO\" from Iosets CSV file does not exist at row 1." }, oDialogs.Messages);
                }
                // The same message is also appended to this log file under My Documents.
                string sLog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PinSetup2", "Test_IosetsLoadTableEntries.txt");
                Assert.Contains("Interface name \"FOO\" from Iosets CSV file does not exist at row 1.", File.ReadAllText(sLog));
            }
        }
    }
}
