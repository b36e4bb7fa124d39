namespace Matrox.PowerDesk.Escapes
{
    /// <summary>
    /// The input and output pointers are public so other code in the assembly can fill or read them
    /// directly.
    /// </summary>
    internal class GetFeatureDestinationAttributes
    {
        public unsafe GetFeatureDestinationAttributesIn* mpoIn;
        public unsafe GetFeatureDestinationAttributesOut* mpoOut;
        private Escape mpoEscape;
    }
}
