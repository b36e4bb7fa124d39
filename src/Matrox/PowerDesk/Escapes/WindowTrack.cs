/*
 * Talks to a display's driver about window tracking through one shared pair of blocks, choosing
 * the operation with ulCommand. Reading PID sends command 1 and returns the process ID from the
 * reply, so every read makes a new driver call. UpdateWindowList sends command 2 with a short
 * process name and the given windows' handles and rectangles, then reports whether the driver
 * answered 1.
 */
using System.Runtime.InteropServices;
namespace Matrox.PowerDesk.Escapes
{
    public class WindowTrack
    {
        private Escape mpoEscape;
        private unsafe WndTrackIn* mpoIn;
        private unsafe WndTrackOut* mpoOut;

        public unsafe WindowTrack(string psAttachedDisplayName)
        {
            this.mpoEscape = new Escape(psAttachedDisplayName);
            Escape.Allocate(262179, out this.mpoIn, out this.mpoOut);
        }
        public unsafe int PID
        {
            get
            {
                this.mpoIn->ulCommand = 1;
                this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
                return (int)this.mpoOut->ulPID;
            }

        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool UpdateWindowList(string processName, gcWindowData[] pWndData, int iItemCount)
        {
            this.mpoIn->ulCommand = 2;
            int count = processName.Length;
            // Only the first 9 characters of the name are copied, then a terminator.
            if (count > 9)
            {
                count = 9;
            }
            int iChar;
            for (iChar = 0; iChar < count; iChar++)
            {
                this.mpoIn->sProcessName[iChar] = (sbyte)processName[iChar];
            }
            // The terminator goes right after the last copied character: at index 4 for a
            // 4-character name, or at index 9 for a longer one.
            this.mpoIn->sProcessName[iChar] = 0;
            // Only the first iItemCount entries of pWndData are written, laid out in the block
            // starting at aoWindows.
            WndTrackItem* poItems = &this.mpoIn->aoWindows;
            for (int iItem = 0; iItem < iItemCount; iItem++)
            {
                poItems[iItem].hWnd = (void*)(int)pWndData[iItem].hWindow;
                poItems[iItem].rect.left = pWndData[iItem].pRectWindow.left;
                poItems[iItem].rect.right = pWndData[iItem].pRectWindow.right;
                poItems[iItem].rect.top = pWndData[iItem].pRectWindow.top;
                poItems[iItem].rect.bottom = pWndData[iItem].pRectWindow.bottom;
            }
            this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
            return *(int*)this.mpoOut == 1;
        }
    }
}
