/*
 * Asks a display's driver for the attributes of one destination of a feature. The feature handle
 * and destination index go into the input block before the escape is sent, and callers read the
 * reply through the public mpoOut.
 */
namespace Matrox.PowerDesk.Escapes
{
    internal class GetFeatureDestinationAttributes
    {
        public unsafe GetFeatureDestinationAttributesIn* mpoIn;
        public unsafe GetFeatureDestinationAttributesOut* mpoOut;
        private Escape mpoEscape;

        public unsafe GetFeatureDestinationAttributes(string psAttachedDisplayName, uint hFeature, int iDestination)
        {
            this.mpoEscape = new Escape(psAttachedDisplayName);
            Escape.Allocate(262170, out this.mpoIn, out this.mpoOut);
            this.mpoIn->hFeature = hFeature;
            this.mpoIn->iDestination = iDestination;
            this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
        }
    }
}
