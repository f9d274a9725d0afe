/*
 * Describes an IO power supply by domain, group and voltage strings, and maps between a voltage's
 * list position and its text.
 */
namespace PadParam
{
    public class CIoPwrSupplyDesc
    {
        public CIoPwrSupplyDesc()
        { 
        }
        public string DomainName { get; set; }        
        public string IoPwrGroup { get; set; }
        public int NumVoltages { get; set; }
        public string[] Voltages { get; set; }
        public string GetVoltageString(int iVoltage)
        {
            return (Voltages[iVoltage]);
        }
        public int GetVoltageIndex(string sVoltage)
        {
            // Searches only the first NumVoltages entries, using ordinal string equality; if
            // nothing matches, it returns -1.
            for (int i = 0; i < NumVoltages; i++)
            {
                if (Voltages[i] == sVoltage)
                    return (i);
            }
             return (-1);
        }
    }
}
