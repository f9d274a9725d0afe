/// <summary>
/// Plain record of one pin's name, register, location, value, device and enabled flag.
/// </summary>
public struct muxstruct
{
    public string PinName;
    public string RegNum;
    public string Location;
    public string Value;
    public string Device;
    public bool IsEnabled;
}
