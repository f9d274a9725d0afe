/*
 * Plain data record pairing a signal name with an interface flag.
 */
namespace PadParam
{
    public class CSafeModeDesc
    {
        public CSafeModeDesc()
        { 
        }
        public string SignalName { get; set; }
        public bool HasInterface { get; set; }

    }
}
