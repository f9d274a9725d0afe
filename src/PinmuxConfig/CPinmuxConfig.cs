/*
 * Describes a pinmux configuration template and moves it to and from XML with XmlSerializer. It
 * holds the device data CSV layout, packages, IO power supplies, safe-mode and pad-parameter
 * descriptors, bit fields and output macro text. DeserializePinmuxConfig reads a file into a new
 * instance and then fills in the derived values. It converts column letters into private integer
 * indexes and parses the hex base address. It also builds per-package column arrays, supplies a
 * data file name and defaults for null fields, and rewrites SL placeholders in define values. The
 * column accessors return meaningful values only on an instance returned by that method.
 */
using System;
using System.IO.Ports;
using System.IO;

namespace PinmuxConfig
{
    using PadParam;

    // This class will serialized as the configuration xml
    public class CPinmuxConfig
    {
        public string TemplateVersion;
        public string DeviceDataFileName;

        // These variables are only read from the template, they are never written.
        public int NumberOfDevices;
        /// <summary>
        /// When DeviceDataFileName is absent, DeviceNames[0] is used to build the file name, so at
        /// least one entry is then required.
        /// </summary>
        public string[] DeviceNames;
        /// <summary>
        /// Sets the length of every per-package index array built on load. PkgBottomBallCol,
        /// PkgTopBallCol and, with IO power, IoPwrSupplyNameCol and IoPwrOperatingVoltageCol each
        /// need at least this many entries.
        /// </summary>
        public int NumberOfPkgs;
        public string[] PkgNames;
        public string[] PkgBottomBallCol;
        public string[] PkgTopBallCol;

        // IO power supply configuration structures
        public string[] IoPwrSupplyNameCol;
        public string[] IoPwrOperatingVoltageCol;
        public int IoPwrNumSupplyDesc;
        public PadParam.CIoPwrSupplyDesc[] IoPwrSupplyDesc;
        public int IoPwrNumExemptInterfaceNames;
        public string[] IoPwrExemptInterfaceNames;

        // CSV datafile pinmux header parameters
        public int PinmuxFirstPadRow;
        public int PinmuxLastPadRow;

        /// <summary>
        /// Fields ending in Col hold one or two uppercase column letters, or "-1", and are
        /// converted to 1-based indexes on load.
        /// </summary>
        public string PinmuxResetMuxModeCol;
        public string PinmuxPadNameCol;
        public string PinmuxConvertPadFcnCase;

        public string PinmuxFirstInterfaceCol;
        public string PinmuxFirstPadFcnCol;
        public string PinmuxFirstDirCol;
        /// <summary>
        /// These offsets are plain integers with no letter conversion.
        /// </summary>
        public int PinmuxOffsetNextInterfaceCol;
        public int PinmuxOffsetNextPadFcnCol;
        public int PinmuxOffsetNextDirCol;
        public string PinmuxLastToReadCol;
        public string PinmuxRegNamePrefix;
        public string PinmuxRegNameCol;
        public string PinmuxRegOffsetCol;
        public string PinmuxRegLSBitPosCol;
        public int PinmuxNumberOfModes;
        public int PinmuxSafeModeIndex;
        public int PinmuxPadsPerReg;
        /// <summary>
        /// Hex text parsed base 16 on load, so "1F" becomes 31. A non-hex or over-long string makes
        /// DeserializePinmuxConfig throw.
        /// </summary>
        public string PinmuxBaseAddress;
        public string PinmuxBaseAddressName;
        /// <summary>
        /// Only MODE0_SIGNAL_NAME and REGISTER_OFFSET survive loading; null or any other value
        /// becomes MODE0_SIGNAL_NAME.
        /// </summary>
        public string PinmuxSortRowsBy;
        public int PinmuxNumberOfSafeModeDesc;
        public PadParam.CSafeModeDesc[] PinmuxSafeModeDesc;


        // Pad Param File Parameters
        public int NumberOfPadParams;  // includes padconfigs, pinconfigs, muxmode, pull, pupd, compliance, etc.
        public string PadParamsHelpString;
        /// <summary>
        /// On load, only the first NumberOfPadParams entries have their SL placeholders converted.
        /// </summary>
        public PadParam.CPadParamDesc[] PadParams;
        public PadParam.CPadParamDesc MuxModeDesc;
        public int NumberOfBitFields;
        public PadParam.CBitFieldDesc[] BitFields;

        // Output macro parameters
        public string OutputMacroNamePad;
        public string OutputMacroNameBoard;
        public int OutputMacroNumLines;
        public string[] OutputMacroLines;
        public bool OutputShowHexRegValue;

        // these tell whether the ioset specific features should be used
        public bool IosetsHasIosets;
        /// <summary>
        /// When this is false, IoPwrSupplyNameColInt and IoPwrOperatingVoltageColInt stay null.
        /// </summary>
        public bool IoPwrHasIoPwr;

        // These own-class variables are temporary work variables used when a configuration is loaded or serialized
        private int PinmuxResetMuxModeColInt;
        /// <summary>
        /// Private, so XmlSerializer skips these. They hold zero until DeserializePinmuxConfig
        /// computes them on the instance it returns.
        /// </summary>
        private int PinmuxPadNameColInt;
        private int PinmuxFirstInterfaceColInt;
        private int PinmuxFirstPadFcnColInt;
        private int PinmuxFirstDirColInt;
        private int PinmuxLastToReadColInt;
        private int PinmuxRegNameColInt;
        private int PinmuxRegOffsetColInt;
        private int PinmuxRegLSBitPosColInt;
        private UInt32 PinmuxBaseAddressUint;

        private Int32[] PkgBottomBallColInt;
        private Int32[] PkgTopBallColInt;

        /// <summary>
        /// These two are public, so XmlSerializer writes and reads them too. When IoPwrHasIoPwr is
        /// true, DeserializePinmuxConfig replaces whatever was read.
        /// </summary>
        public Int32[] IoPwrSupplyNameColInt;
        public Int32[] IoPwrOperatingVoltageColInt;

		public CPinmuxConfig()
        {

        }

        #region ColumnAccessors

        public int GetPinmuxResetMuxModeColInt()
        {
            return PinmuxResetMuxModeColInt;
        }
        public int GetPinmuxPadNameColInt()
        {
            return PinmuxPadNameColInt;
        }
        public int GetPinmuxFirstInterfaceColInt()
        {
            return PinmuxFirstInterfaceColInt;
        }
        public int GetPinmuxFirstPadFcnColInt()
        {
            return PinmuxFirstPadFcnColInt;
        }
        public int GetPinmuxFirstDirColInt()
        {
            return PinmuxFirstDirColInt;
        }
        public int GetPinmuxLastToReadColInt()
        {
            return PinmuxLastToReadColInt;
        }
        public int GetPinmuxRegNameColInt()
        {
            return PinmuxRegNameColInt;
        }
        public int GetPinmuxRegOffsetColInt()
        {
            return PinmuxRegOffsetColInt;
        }
        public int GetPinmuxRegLSBitPosColInt()
        {
            return PinmuxRegLSBitPosColInt;
        }
        /// <summary>
        /// Throws if PkgIndex is outside 0 to NumberOfPkgs-1, or if the arrays were never built by
        /// DeserializePinmuxConfig.
        /// </summary>
        public int GetPkgBottomBallColInt(int PkgIndex)
        {
            return PkgBottomBallColInt[PkgIndex];
        }
        public int GetPkgTopBallColInt(int PkgIndex)
        {
            return PkgTopBallColInt[PkgIndex];
        }
        /// <summary>
        /// The argument is a package index. The array is null unless IoPwrHasIoPwr was true when
        /// the file was loaded.
        /// </summary>
        public int GetIoPwrSupplyNameColInt(int PkgIndex)
        {
            return IoPwrSupplyNameColInt[PkgIndex];
        }
        public int GetIoPwrOperatingVoltageColInt(int PkgIndex)
        {
            return IoPwrOperatingVoltageColInt[PkgIndex];
        }

        #endregion

        /// <summary>
        /// Creates or overwrites the file with the public fields as XML.
        /// </summary>
        public void SerializePinmuxConfig(string filename)
        {
            System.Xml.Serialization.XmlSerializer xmlConfig = new System.Xml.Serialization.XmlSerializer(typeof(CPinmuxConfig));
            TextWriter dataFile = new StreamWriter(filename);
            xmlConfig.Serialize(dataFile, this);
            dataFile.Close();
        }

        /// <summary>
        /// Returns a new instance and leaves the one it is called on unchanged; callers must keep
        /// the return value.
        /// </summary>
        public CPinmuxConfig DeserializePinmuxConfig(string filename)
        {
            CPinmuxConfig pinmuxConfig;
            CPadParamDesc oDesc = null;
            System.Xml.Serialization.XmlSerializer xmlConfig = new System.Xml.Serialization.XmlSerializer(typeof(CPinmuxConfig));
            System.IO.FileStream dataFile = new System.IO.FileStream(filename, System.IO.FileMode.Open);
            System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
            // DTD content is ignored, and with a null resolver no external resources are fetched.
            readerSettings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(dataFile, readerSettings);
            // The finally block closes reader and stream even when Deserialize throws; the
            // exception propagates to the caller.
            try
            {
                pinmuxConfig = (CPinmuxConfig)xmlConfig.Deserialize(xmlReader);
            }
            finally
            {
                xmlReader.Close();
                dataFile.Close();
            }

            // perform some conversions of string to int

            // handles one and two char col names, but not 3+ char col names

            pinmuxConfig.PinmuxResetMuxModeColInt = ConvertColToInt(pinmuxConfig.PinmuxResetMuxModeCol);
            pinmuxConfig.PinmuxPadNameColInt = ConvertColToInt(pinmuxConfig.PinmuxPadNameCol);
            pinmuxConfig.PinmuxFirstInterfaceColInt = ConvertColToInt(pinmuxConfig.PinmuxFirstInterfaceCol);
            pinmuxConfig.PinmuxFirstPadFcnColInt = ConvertColToInt(pinmuxConfig.PinmuxFirstPadFcnCol);
            pinmuxConfig.PinmuxFirstDirColInt = ConvertColToInt(pinmuxConfig.PinmuxFirstDirCol);

            // compute the last col to read (the one with the highest index)
            pinmuxConfig.PinmuxLastToReadColInt = ConvertColToInt(pinmuxConfig.PinmuxLastToReadCol);

            // compute the base address as an integer
            pinmuxConfig.PinmuxBaseAddressUint = System.Convert.ToUInt32(pinmuxConfig.PinmuxBaseAddress, 16);

            // offsets and lsbit positions for pinmuxing registers
            pinmuxConfig.PinmuxRegNameColInt = ConvertColToInt(pinmuxConfig.PinmuxRegNameCol);
            pinmuxConfig.PinmuxRegOffsetColInt = ConvertColToInt(pinmuxConfig.PinmuxRegOffsetCol);
            pinmuxConfig.PinmuxRegLSBitPosColInt = ConvertColToInt(pinmuxConfig.PinmuxRegLSBitPosCol);            

            // package ball col indexes
            pinmuxConfig.PkgBottomBallColInt = new Int32[pinmuxConfig.NumberOfPkgs];
            pinmuxConfig.PkgTopBallColInt = new Int32[pinmuxConfig.NumberOfPkgs];
            // For example, with NumberOfPkgs 2 both arrays get length 2, and entries 0 and 1 are
            // converted from the matching letter columns.
            for (Int32 PkgIndex = 0; PkgIndex < pinmuxConfig.NumberOfPkgs; PkgIndex++)
            {
                pinmuxConfig.PkgBottomBallColInt[PkgIndex] = ConvertColToInt(pinmuxConfig.PkgBottomBallCol[PkgIndex]);
                pinmuxConfig.PkgTopBallColInt[PkgIndex] = ConvertColToInt(pinmuxConfig.PkgTopBallCol[PkgIndex]);
            }

            // if we have io power configuration information, convert the columns properly
            if (pinmuxConfig.IoPwrHasIoPwr == true)
            {
                // Sized by package, not by IoPwrNumSupplyDesc: entry p gives the supply-name and
                // voltage columns for package p.
                pinmuxConfig.IoPwrSupplyNameColInt = new Int32[pinmuxConfig.NumberOfPkgs];
                pinmuxConfig.IoPwrOperatingVoltageColInt = new Int32[pinmuxConfig.NumberOfPkgs];

                for (Int32 p = 0; p < pinmuxConfig.NumberOfPkgs; p++)
                {
                    pinmuxConfig.IoPwrSupplyNameColInt[p] = ConvertColToInt(pinmuxConfig.IoPwrSupplyNameCol[p]);
                    pinmuxConfig.IoPwrOperatingVoltageColInt[p] = ConvertColToInt(pinmuxConfig.IoPwrOperatingVoltageCol[p]);
                }
            }

            // if the data file name was not provided, invent a file name
            if (pinmuxConfig.DeviceDataFileName == null)
            {
                // For example, DeviceNames[0] "X" gives "PinMuxDeviceData_X.csv".
                pinmuxConfig.DeviceDataFileName = "PinMuxDeviceData_" + pinmuxConfig.DeviceNames[0] + ".csv";
            }

            // with the paramdesc structures, handle the shift left operator conversions
            // since .NET does not allow an extra '<' to be in the XML structure representation
            // we represent it with 'SL' instead

            oDesc = pinmuxConfig.MuxModeDesc;
            // MuxModeDesc and its DefineValues must be non-null, or this call throws.
            ConvertShiftLeftOperators(ref oDesc);
            for (int ItemIndex = 0; ItemIndex < pinmuxConfig.NumberOfPadParams; ItemIndex++)
            {
                // PadParams needs at least NumberOfPadParams non-null entries, each with
                // DefineValues set.
                oDesc = pinmuxConfig.GetParamDesc(ItemIndex);
                ConvertShiftLeftOperators(ref oDesc);
            }


            // for older tools, many features were not present
            // if baseaddressname, sortby, convertpadfcn, regname prefix are not defined
            // then assume default values that match the older versions
            // when the feature was not present

            
            if (pinmuxConfig.PinmuxBaseAddressName == null)
            {
                pinmuxConfig.PinmuxBaseAddressName = "OMAP34XX_CTRL_BASE";
            }
            if (pinmuxConfig.PinmuxSortRowsBy == null)
            {
                // Null and unrecognised values fall back to the same default, so later code sees
                // only the two accepted strings.
                pinmuxConfig.PinmuxSortRowsBy = "MODE0_SIGNAL_NAME";
            }
            else if ( (pinmuxConfig.PinmuxSortRowsBy != "MODE0_SIGNAL_NAME") &&
                      (pinmuxConfig.PinmuxSortRowsBy != "REGISTER_OFFSET") )
            {
                pinmuxConfig.PinmuxSortRowsBy = "MODE0_SIGNAL_NAME";
            }
            if (pinmuxConfig.PinmuxConvertPadFcnCase == null)
            {
                // Null becomes an empty string, so this field and PinmuxRegNamePrefix are never
                // null after loading.
                pinmuxConfig.PinmuxConvertPadFcnCase = "";
            }
            if (pinmuxConfig.PinmuxRegNamePrefix == null)
            {
                pinmuxConfig.PinmuxRegNamePrefix = "";
            }
            return pinmuxConfig;
        }


        /// <summary>
        /// Changes the descriptor's arrays in place and never reassigns the ref argument. Every
        /// occurrence of SL in each DefineValues entry becomes &lt;&lt;, so "1 SL 4" turns into "1
        /// &lt;&lt; 4". A null DefineComments entry at the same index becomes an empty string, so
        /// DefineComments must be at least as long as DefineValues.
        /// </summary>
        public void ConvertShiftLeftOperators(ref CPadParamDesc oDesc)
        {
            for (Int32 Index=0; Index < oDesc.DefineValues.Length; Index++)
            {
                oDesc.DefineValues[Index] = oDesc.DefineValues[Index].Replace("SL", "<<");
                if (oDesc.DefineComments[Index] == null)
                {
                    oDesc.DefineComments[Index] = "";
                }
            }
        }

        /// <summary>
        /// Maps a column name to a 1-based index. One letter gives its alphabet position, so "A" is
        /// 1 and "Z" is 26. Two letters give 26 times the first plus the second, so "AB" is 26*1+2
        /// = 28. The string "-1", and any other length, returns -1.
        /// </summary>
        private int ConvertColToInt(string Col)
        {
            if (Col == "-1")
            {
                return -1;
            }
            
            char C1;
            char C2;
            int result = -1;

            if (Col.Length == 1)
            {
                C1 = Col[0];
                // 65 is the code of 'A', so "C" gives 67-65+1 = 3.
                result = C1 - 65 + 1;
            }
            else if (Col.Length == 2)
            {
                C1 = Col[0];
                C2 = Col[1];
                result = 26*(C1 - 65 + 1) + (C2 - 65 +1);
            }
            return result;
        }

        /// <summary>
        /// The index is not checked against NumberOfPadParams; only the array bounds limit it.
        /// </summary>
        public CPadParamDesc GetParamDesc(int ParamIndex)
        {
            return PadParams[ParamIndex];
        }

        public CIoPwrSupplyDesc GetIoPwrDesc(int IoPwrIndex)
        {
            return IoPwrSupplyDesc[IoPwrIndex];
        }

    }  // end of CPinmuxConfig class

} // end of namespace PinmuxConfig
