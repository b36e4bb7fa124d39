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
                uint num;
                int num2;
                num = this.mpoOut->ulStructureSize;
                if (num == 0)
                {
                    num2 = 0;
                }
                else
                {
                    num2 = (int)num;
                }
                return (uint)num2;
            }

        }

        /// <summary>
        /// Each flag below turns the driver's int into a bool, where any nonzero value counts as
        /// true.
        /// </summary>
        public unsafe bool Gigacolor
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                bool flag;
                num = this.mpoOut->bGigacolor;
                if (num == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }

        }

        public unsafe bool FAA16xByApplication
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                bool flag;
                num = this.mpoOut->bFAA16xByApplication;
                if (num == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }

        }

        public unsafe bool FAA16xForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                bool flag;
                num = this.mpoOut->bFAA16xForced;
                if (num == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }

        }

        public unsafe bool SuperSampling4xByApplication
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                bool flag;
                num = this.mpoOut->bSuperSampling4xByApplication;
                if (num == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }

        }

        public unsafe bool SuperSampling4xForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                bool flag;
                num = this.mpoOut->bSuperSampling4xForced;
                if (num == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }

        }

        public unsafe bool AntialiasingOff
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                bool flag;
                num = this.mpoOut->bAntialiasingOff;
                if (num == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }

        }

        public unsafe bool TrilinearForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                bool flag;
                num = (this.mpoOut->bTrilinearForced);
                if (num == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }

        }

        public unsafe bool AnisotropicForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                bool flag;
                num = this.mpoOut->bAnisotropicForced;
                if (num == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }

        }

        public unsafe bool FlipOnVBlankForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                bool flag;
                num = this.mpoOut->bFlipOnVBlankForced;
                if (num == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }

        }

        public unsafe bool FlipNowForced
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                bool flag;
                num = this.mpoOut->bFlipNowForced;
                if (num == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }

        }

        public unsafe bool SurroundHUD
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                bool flag;
                num = this.mpoOut->bSurroundHUD;
                if (num == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }

        }
    }
}
