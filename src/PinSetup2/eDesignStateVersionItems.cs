/*
 * Assigns fixed integer values 0 to 3 to four design-state version items.
 */
namespace PinSetup2
{
    enum eDesignStateVersionItems
    {
        /// <summary>
        /// Explicit values keep each member's number unchanged if members are reordered.
        /// </summary>
        TargetDevice = 0,
        Program = 1,
        DesignStateFormat = 2,
        DeviceModel = 3
    }
}
