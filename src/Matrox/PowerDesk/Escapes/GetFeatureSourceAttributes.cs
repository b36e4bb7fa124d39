/*
 * Asks a display's driver for the attributes of one source of a feature. The feature handle and
 * source index are stored before the call, and callers read the reply through the public mpoOut
 * pointer.
 */
namespace Matrox.PowerDesk.Escapes
{
    internal class GetFeatureSourceAttributes
    {
        public unsafe GetFeatureSourceAttributesIn* mpoIn;
        public unsafe GetFeatureSourceAttributesOut* mpoOut;
        private Escape mpoEscape;

        public unsafe GetFeatureSourceAttributes(string psAttachedDisplayName, uint hFeature, int iSource)
        {
            this.mpoEscape = new Escape(psAttachedDisplayName);
            Escape.Allocate(262169, out this.mpoIn, out this.mpoOut);
            this.mpoIn->hFeature = hFeature;
            this.mpoIn->iSource = iSource;
            this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
        }
    }
}
