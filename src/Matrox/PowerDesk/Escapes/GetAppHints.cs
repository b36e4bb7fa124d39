/*
 * Reads the current per-application hint settings of one display from its driver. The constructor
 * allocates the escape's input and output blocks, sends the query at once and keeps the output
 * block. Each property then reads one field of that stored reply. The values therefore reflect the
 * moment of construction, and a new instance is needed to see later changes. The constants name
 * the values each mode field can take.
 */
namespace Matrox.PowerDesk.Escapes
{
    public class GetAppHints
    {
        private Escape mpoEscape;
        private unsafe GetAppHintsIn* mpoIn;
        private unsafe GetAppHintsOut* mpoOut;

        public unsafe GetAppHints(string psAttachedDisplayName)
        {
            this.mpoEscape = new Escape(psAttachedDisplayName);
            // No field of the input block is filled in here before the call.
            Escape.Allocate(262176, out this.mpoIn, out this.mpoOut);
            this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
        }
        public unsafe int GigacolorMode
        {
            get
            {
                return this.mpoOut->nGigacolorMode;
            }

        }

        public unsafe int AntialiasingMode
        {
            get
            {
                return this.mpoOut->nAntialiasingMode;
            }

        }

        public unsafe int TextureFilteringMode
        {
            get
            {
                return this.mpoOut->nTextureFilteringMode;
            }

        }

        public unsafe int FlipMode
        {
            get
            {
                return this.mpoOut->nFlipMode;
            }

        }

        public unsafe int HUDMode
        {
            get
            {
                return this.mpoOut->nHUDMode;
            }

        }

        /// <summary>
        /// Each group starts with its _DEFAULT entry at 0, and the numbers are the same ones the
        /// setter class accepts.
        /// </summary>
        public const int GIGACOLOR_DEFAULT = 0;
        public const int GIGACOLOR_OFF = 1;
        public const int GIGACOLOR_ON = 2;
        public const int ANTIALIASING_DEFAULT = 0;
        public const int ANTIALIASING_FAA16X_APP = 1;
        public const int ANTIALIASING_FAA16X_FORCED = 2;
        public const int ANTIALIASING_4X_APP = 3;
        public const int ANTIALIASING_4X_FORCED = 4;
        public const int ANTIALIASING_OFF = 5;
        public const int TEXTURE_FILTER_DEFAULT = 0;
        public const int TEXTURE_FILTER_APP = 1;
        public const int TEXTURE_FILTER_TRILINEAR = 2;
        public const int TEXTURE_FILTER_ANISOTROPIC = 3;
        public const int FLIP_DEFAULT = 0;
        public const int FLIP_APP = 1;
        public const int FLIP_ON_VBLANK = 2;
        public const int FLIP_NOW = 3;
        public const int HUD_DEFAULT = 0;
        public const int HUD_OFF = 1;
        public const int HUD_ON = 2;
    }
}
