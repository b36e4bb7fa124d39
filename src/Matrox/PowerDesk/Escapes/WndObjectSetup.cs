/*
 * Turns window tracking on or off for a display: setting Enable writes 1 or 0 into the input block
 * and sends it at once through EscapeDDRAW, which passes the block to the display's driver.
 */
using System.Runtime.InteropServices;
namespace Matrox.PowerDesk.Escapes
{
    public class WndObjectSetup
    {
        private EscapeDDRAW mpoEscape;
        private unsafe IN_WINDOWTRACK* mpoIn;
        private unsafe OUT_WINDOWTRACK* mpoOut;

        public unsafe WndObjectSetup(string psAttachedDisplayName)
        {
            this.mpoEscape = new EscapeDDRAW(psAttachedDisplayName);
            Escape.Allocate(262180, out this.mpoIn, out this.mpoOut);
        }
        public unsafe bool Enable
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mpoIn->uWndTrackEnabled = value ? 1u : 0u;
                this.mpoEscape.Call(this.mpoIn, this.mpoOut);
            }

        }
    }
}
