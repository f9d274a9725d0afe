namespace PadParam
{
    /// <summary>
    /// One logic definition of a bit field (CBitFieldDesc.Definition), read from the template.
    /// </summary>
    public class CLogicDefinition
    {
        public CLogicDefinition()
        {
        }
    }
}
