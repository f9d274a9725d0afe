namespace PadParam
{
    //==========================================================
    //
    // Describes one bit field of a register: its name, width,
    // position, default value and logic definitions.
    //
    //==========================================================
    public class CBitFieldDesc
    {
        public string Name { get; set; }

        public int Width { get; set; }

        public int LSB { get; set; }

        public int Default { get; set; }

        public int NumDefinitions { get; set; }

        /// <summary>
        /// NumDefinitions is stored separately from Definition, so nothing here keeps it equal to
        /// the array length.
        /// </summary>
        public CLogicDefinition[] Definition { get; set; }

        public CBitFieldDesc()
        {
        }
    }
}
