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
        /// <summary>
        /// Each read issues a driver call with command 1, so the value is fetched fresh every time
        /// rather than cached.
        /// </summary>
        public unsafe int PID
        {
            get
            {
                uint num;
                this.mpoIn->ulCommand = 1;
                this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
                num = (uint)this.mpoOut->ulPID;
                return (int)num;
            }

        }

        /// <summary>
        /// Sends command 2 with the process name and window list. It returns true only when the
        /// first int of the output block equals 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool UpdateWindowList(string processName, gcWindowData[] pWndData, int iItemCount)
        {
            int num;
            int num2;
            int num3;
            int num4;
            int num5;
            bool flag;
            this.mpoIn->ulCommand = 2;
            int count = processName.Length;
            // Only the first 9 characters of the name are copied, then a terminator.
            if (count > 9)
            {
                count = 9;
            }
            num = 0;
            if (num < count)
            {
                do
                {
                    // The narrowing cast keeps only the low byte of each char, so the name is
                    // effectively treated as single-byte text.
                    this.mpoIn->sProcessName[num] = (sbyte)processName[num];
                    num++;
                }
                while (num < count);
            }
            this.mpoIn->sProcessName[num] = 0;
            WndTrackItem* poItems = &this.mpoIn->aoWindows;
            num2 = 0;
            if (num2 < iItemCount)
            {
                num3 = 0;
                do
                {
                    // The window handle passes through a 32-bit int before being stored as a
                    // pointer.
                    num4 = ((int)pWndData[num2].hWindow);
                    poItems[num3].hWnd = (void*)num4;
                    // bottom is read into a local before the other edges, but every edge ends up
                    // copied unchanged.
                    num5 = pWndData[num2].pRectWindow.bottom;
                    poItems[num3].rect.left = pWndData[num2].pRectWindow.left;
                    poItems[num3].rect.right = pWndData[num2].pRectWindow.right;
                    poItems[num3].rect.top = pWndData[num2].pRectWindow.top;
                    poItems[num3].rect.bottom = num5;
                    num2++;
                    num3++;
                }
                while (num2 < iItemCount);
            }
            this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
            flag = *(int*)this.mpoOut == 1;
            return flag;
        }
    }
}
