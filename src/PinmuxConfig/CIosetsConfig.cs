/*
 * Holds the column layout of an ioset CSV data file and moves it to and from XML with
 * XmlSerializer. The public fields hold spreadsheet column letters such as "C" or "AB".
 * DeserializeConfig reads a file into a new instance and converts each letter field through
 * ConvertColToInt into a private integer index, which the Get...ColInt accessors return. Private
 * fields are not serialized, so those indexes are set only on an instance returned by
 * DeserializeConfig.
 */
using System.IO;

namespace PinmuxConfig
{
    // This class will serialized as the ioset configuration xml
    public class CIosetsConfig
    {
        public string DeviceName;
        public string IosetsDataFileName;
        public string IosetsIosetsTagCol;
        public string IosetsInstructionCol;
        public string IosetsUnsupportedCol;
        public string IosetsInterfaceCol;
        public string IosetsCorePortCol;
        public string IosetsFirstIosetCol;
        /// <summary>
        /// Read from XML as an integer and used as given, unlike the column-letter fields.
        /// </summary>
        public int IosetsOffsetNextIosetCol;
        public string IosetsLastToReadCol;

        // work variables computed when a configuration is loaded
        private int IosetsIosetsTagColInt;
        private int IosetsInstructionColInt;
        private int IosetsUnsupportedColInt;
        private int IosetsInterfaceColInt;
        private int IosetsCorePortColInt;
        private int IosetsFirstIosetColInt;
        private int IosetsLastToReadColInt;

        public CIosetsConfig()
        {

        }

        #region ColumnAccessors

        /// <summary>
        /// On an instance not produced by DeserializeConfig, each accessor returns 0.
        /// </summary>
        public int GetIosetsIosetsTagColInt()
        {
            return IosetsIosetsTagColInt;
        }
        public int GetIosetsInstructionColInt()
        {
            return IosetsInstructionColInt;
        }
        public int GetIosetsUnsupportedColInt()
        {
            return IosetsUnsupportedColInt;
        }
        public int GetIosetsInterfaceColInt()
        {
            return IosetsInterfaceColInt;
        }
        public int GetIosetsCorePortColInt()
        {
            return IosetsCorePortColInt;
        }
        public int GetIosetsFirstIosetColInt()
        {
            return IosetsFirstIosetColInt;
        }
        public int GetIosetsLastToReadColInt()
        {
            return IosetsLastToReadColInt;
        }

        #endregion

        /// <summary>
        /// Creates or overwrites the file with the public fields as XML.
        /// </summary>
        public void SerializeConfig(string filename)
        {
            System.Xml.Serialization.XmlSerializer xmlConfig = new System.Xml.Serialization.XmlSerializer(typeof(CIosetsConfig));
            TextWriter dataFile = new StreamWriter(filename);
            xmlConfig.Serialize(dataFile, this);
            dataFile.Close();
        }

        /// <summary>
        /// Returns a new instance and leaves the one it is called on unchanged, so callers must use
        /// the return value.
        /// </summary>
        public CIosetsConfig DeserializeConfig(string filename)
        {
            CIosetsConfig iosetsConfig;
            System.Xml.Serialization.XmlSerializer xmlConfig = new System.Xml.Serialization.XmlSerializer(typeof(CIosetsConfig));
            System.IO.FileStream dataFile = new System.IO.FileStream(filename, System.IO.FileMode.Open);
            System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
            // DTD content is ignored, and with a null resolver no external resources are fetched.
            readerSettings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(dataFile, readerSettings);
            // The finally block closes the reader and the file even when Deserialize throws, and
            // the exception still reaches the caller.
            try
            {
                iosetsConfig = (CIosetsConfig)xmlConfig.Deserialize(xmlReader);
            }
            finally
            {
                xmlReader.Close();
                dataFile.Close();
            }

            // perform some conversions of string to int
            iosetsConfig.IosetsIosetsTagColInt = ConvertColToInt(iosetsConfig.IosetsIosetsTagCol);
            // Each column field must be present: a null string reaches ConvertColToInt and throws
            // when its Length is read.
            iosetsConfig.IosetsInstructionColInt = ConvertColToInt(iosetsConfig.IosetsInstructionCol);
            iosetsConfig.IosetsUnsupportedColInt = ConvertColToInt(iosetsConfig.IosetsUnsupportedCol);
            iosetsConfig.IosetsInterfaceColInt = ConvertColToInt(iosetsConfig.IosetsInterfaceCol);
            iosetsConfig.IosetsCorePortColInt = ConvertColToInt(iosetsConfig.IosetsCorePortCol);
            iosetsConfig.IosetsFirstIosetColInt = ConvertColToInt(iosetsConfig.IosetsFirstIosetCol);
            iosetsConfig.IosetsLastToReadColInt = ConvertColToInt(iosetsConfig.IosetsLastToReadCol);

            // if the data file name was not provided, invent a file name
            if (iosetsConfig.IosetsDataFileName == null)
            {
                // For example, DeviceName "X" gives "PinMuxIosetsData_X.csv".
                iosetsConfig.IosetsDataFileName = "PinMuxIosetsData_" + iosetsConfig.DeviceName + ".csv";
            }
            return iosetsConfig;
        }

        /// <summary>
        /// Maps a column name to a 1-based index. One letter gives its alphabet position, and two
        /// letters give 26 times the first plus the second, so "AB" is 26*1+2 = 28. The string
        /// "-1", and any other length, returns -1.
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
                result = 26 * (C1 - 65 + 1) + (C2 - 65 + 1);
            }
            return result;
        }

    }  // end of CIosetsConfig class

} // end of namespace PinmuxConfig
