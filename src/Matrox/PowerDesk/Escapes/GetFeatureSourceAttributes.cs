namespace Matrox.PowerDesk.Escapes
{
    /// <summary>
    /// The input and output pointers are public so other code in the assembly can fill or read them
    /// directly.
    /// </summary>
    internal class GetFeatureSourceAttributes
    {
        public unsafe GetFeatureSourceAttributesIn* mpoIn;
        public unsafe GetFeatureSourceAttributesOut* mpoOut;
        private Escape mpoEscape;
    }
}
