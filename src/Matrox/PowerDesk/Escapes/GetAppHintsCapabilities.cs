/*
 * Queries which application hint options the driver of a display supports. The constructor
 * allocates the escape blocks and sends the query at once, so the answer is fixed at construction.
 * Every property reads one field of the reply kept in the output block. Each capability flag is
 * stored as an integer and exposed as a bool. The flags line up with the mode constants used to
 * get and set hints, such as a forced anisotropic filter or a surround HUD.
 */
using System.Runtime.InteropServices;
namespace Matrox.PowerDesk.Escapes
{
    public class GetAppHintsCapabilities
    {
        private Escape mpoEscape;
        private unsafe GetAppHintsCapsIn* mpoIn;
        private unsafe GetAppHintsCapsOut* mpoOut;

        public unsafe GetAppHintsCapabilities(string psAttachedDisplayName)
        {
            this.mpoEscape = new Escape(psAttachedDisplayName);
            // The query sends the input block without setting any of its fields here.
            Escape.Allocate(262175, out this.mpoIn, out this.mpoOut);
            this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
        }
        /// <summary>
        /// The structure size the driver reported, 0 when it reported none.
        /// </summary>
        public unsafe uint DriverStructureSize
        {
            get
            {
                return this.mpoOut->ulStructureSize;
            }

        }

        public unsafe bool Gigacolor
        {
            // The attribute marshals the returned bool as a single byte across interop, and every
            // flag getter below carries the same attribute.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any nonzero value counts as true, so a stored 1 and a stored 255 both give true.
                return this.mpoOut->bGigacolor != 0;
            }

        }

        public unsafe bool FAA16xByApplication
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mpoOut->bFAA16xByApplication != 0;
            }

        }

        public unsafe bool FAA16xForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mpoOut->bFAA16xForced != 0;
            }

        }

        public unsafe bool SuperSampling4xByApplication
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mpoOut->bSuperSampling4xByApplication != 0;
            }

        }

        public unsafe bool SuperSampling4xForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mpoOut->bSuperSampling4xForced != 0;
            }

        }

        public unsafe bool AntialiasingOff
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mpoOut->bAntialiasingOff != 0;
            }

        }

        public unsafe bool TrilinearForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mpoOut->bTrilinearForced != 0;
            }

        }

        public unsafe bool AnisotropicForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mpoOut->bAnisotropicForced != 0;
            }

        }

        public unsafe bool FlipOnVBlankForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mpoOut->bFlipOnVBlankForced != 0;
            }

        }

        public unsafe bool FlipNowForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mpoOut->bFlipNowForced != 0;
            }

        }

        public unsafe bool SurroundHUD
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mpoOut->bSurroundHUD != 0;
            }

        }
    }
}
