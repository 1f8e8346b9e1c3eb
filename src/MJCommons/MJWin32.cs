/*
 * Declares the Windows API functions, structures and constants that the launcher's windows call
 * through P/Invoke, plus one helper that runs a control-panel command. The structures mirror
 * native layouts field by field so they can be passed by ref to user32 and gdi32. The
 * device-context functions come in pairs that callers must balance: GetDC with ReleaseDC,
 * CreateCompatibleDC with DeleteDC, and SelectObject with DeleteObject. UpdateLayeredWindow takes
 * a destination point, a size, a source DC with its origin point, and a blend structure in one
 * call.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace CyleDor.MJCommons
{
    /// <summary>
    /// The Windows API that the launcher's windows call.
    /// </summary>
    public class MJWin32
    {
        /// <summary>
        /// These are values from the Windows headers. GWL_STYLE goes to GetWindowLong to read a
        /// window's style bits, and the message codes go to SendMessage.
        /// </summary>
        public const int GWL_STYLE = -16;
        public const uint SWP_NOSIZE = 0x0001;
        public const uint WM_LBUTTONDOWN = 0x0201;
        public const uint WM_LBUTTONUP = 0x0202;
        public const int WM_NCLBUTTONDBLCLK = 0x00A3;

        /// <summary>
        /// Sequential layout keeps cx before cy, matching the native SIZE that UpdateLayeredWindow
        /// reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Size
        {
            public int cx;
            public int cy;

            public Size(int cx, int cy)
            {
                this.cx = cx;
                this.cy = cy;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            public int x;
            public int y;

            public Point(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Pack = 1 keeps the four bytes adjacent, so the struct is exactly four bytes like the
        /// native BLENDFUNCTION.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /// <summary>
        /// The field order left, top, right, bottom matches the native RECT that GetWindowRect
        /// fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("user32.dll")]
        public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize,
                IntPtr hdcSrc, ref Point pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// CharSet.Auto marshals the class and window name strings in the platform's default
        /// character set.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, uint lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

        /// <summary>
        /// This changes the working directory of the whole process, not just the calling thread.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool SetCurrentDirectory(string lpPathName);

        /// <summary>
        /// Clears the browser's cookies through the Internet Options control panel.
        /// </summary>
        public static void deleteCpl()
        {
            // WaitForExit blocks the caller until rundll32 finishes, so the clearing is complete
            // when this method returns; the using then releases the process handle.
            using (Process process = Process.Start("rundll32.exe", "InetCpl.cpl,ClearMyTracksByProcess 2"))
            {
                process.WaitForExit();
            }
        }
    }
}
