/*
 * Reads the geometry, capabilities and properties of one output on a display. The constructor puts
 * the output index into the input block and sends the escape straight away. The properties then
 * read the stored reply, so they describe the output as it was at construction.
 */
using System.Drawing;
namespace Matrox.PowerDesk.Escapes
{
    public class OutputInfo
    {
        private Escape mpoEscape;
        private unsafe GetOutputInfoIn* mpoIn;
        private unsafe GetOutputInfoOut* mpoOut;

        public unsafe OutputInfo(string psAttachedDisplayName, int iOutputIndex)
        {
            this.mpoEscape = new Escape(psAttachedDisplayName);
            Escape.Allocate(262153, out this.mpoIn, out this.mpoOut);
            this.mpoIn->ulOutputIndex = iOutputIndex;
            this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
        }
        public unsafe System.Drawing.Rectangle Area
        {
            get
            {
                // The driver gives edges rather than a size, and FromLTRB turns them into a
                // Rectangle; left 0, top 0, right 1024, bottom 768 gives Width 1024 and Height
                // 768.
                return Rectangle.FromLTRB(this.mpoOut->rectArea.left, this.mpoOut->rectArea.top, this.mpoOut->rectArea.right, this.mpoOut->rectArea.bottom);
            }

        }

        public unsafe System.Drawing.Rectangle VisibleArea
        {
            get
            {
                return Rectangle.FromLTRB(this.mpoOut->rectVisibleArea.left, this.mpoOut->rectVisibleArea.top, this.mpoOut->rectVisibleArea.right, this.mpoOut->rectVisibleArea.bottom);
            }

        }

        /// <summary>
        /// These are bit flags to test against the OUTPUTCAP_ constants; for example, 12 is 4 | 8,
        /// meaning usable for both desktop and features.
        /// </summary>
        public unsafe int Capabilities
        {
            get
            {
                return (int)this.mpoOut->ulCapabilities;
            }

        }

        public unsafe int Properties
        {
            get
            {
                return (int)this.mpoOut->ulProperties;
            }

        }

        public const int OUTPUTCAP_OVERLAY = 1;
        public const int OUTPUTCAP_GAMMARAMP = 2;
        public const int OUTPUTCAP_USABLE_FOR_DESKTOP = 4;
        public const int OUTPUTCAP_USABLE_FOR_FEATURES = 8;
        public const int OUTPUTPROP_NEED_OVERLAYTRACKING = 1;
        public const int OUTPUTPROP_USED_FOR_FEATURE = 2;
        public const int OUTPUTPROP_VIDEO_RUNNING = 4;
    }
}
