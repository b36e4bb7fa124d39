/*
 * Changes the per-application hint settings of a display's driver. The constructor only allocates
 * the escape blocks, and the write-only properties fill fields of the input block. Nothing reaches
 * the driver until Apply sends that block. A field that is never set keeps whatever the allocated
 * block holds. One instance can be reused, and each Apply sends the current values of all fields.
 */
using System.Runtime.InteropServices;
namespace Matrox.PowerDesk.Escapes
{
    public class SetAppHints
    {
        private Escape mpoEscape;
        private unsafe SetAppHintsIn* mpoIn;
        private unsafe SetAppHintsOut* mpoOut;

        public unsafe SetAppHints(string psAttachedDisplayName)
        {
            this.mpoEscape = new Escape(psAttachedDisplayName);
            Escape.Allocate(262177, out this.mpoIn, out this.mpoOut);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Apply()
        {
            this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
            // The first int of the output block is read as the result, and only the value 1 counts
            // as success.
            return *(int*)this.mpoOut == 1;
        }

        public unsafe int GigacolorMode
        {
            set
            {
                this.mpoIn->nGigacolorMode = value;
            }

        }

        public unsafe int AntialiasingMode
        {
            set
            {
                this.mpoIn->nAntialiasingMode = value;
            }

        }

        public unsafe int TextureFilteringMode
        {
            set
            {
                this.mpoIn->nTextureFilteringMode = value;
            }

        }

        public unsafe int FlipMode
        {
            set
            {
                this.mpoIn->nFlipMode = value;
            }

        }

        public unsafe int HUDMode
        {
            set
            {
                this.mpoIn->nHUDMode = value;
            }

        }

        /// <summary>
        /// These are the values for the setters, the same numbers the getter class reports, with
        /// the _DEFAULT entry at 0 in each group.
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
