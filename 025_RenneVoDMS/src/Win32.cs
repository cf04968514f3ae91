/*
 * Wraps the user32 SetWindowPos call to hide or show a native window by its handle without moving
 * or resizing it. ZoneSelector uses it to hide a parent window while the selection overlays are
 * open.
 */
using System;
using System.Runtime.InteropServices;

namespace RenneVo.DMS
{
    public enum SWP : uint
    {
        SWP_HIDEWINDOW = 0x0080,
        SWP_NOSIZE = 0x0001,
        SWP_NOMOVE = 0x0002,
        SWP_SHOWWINDOW = 0x0040,
    }

    public static class Win32
    {
        /// <summary>
        /// Neither helper below checks the value this returns.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowPos(
            IntPtr hWnd, // 処理対象のウィンドウハンドル
            int hWndInsertAfter, //配置順序のハンドル（Z-Order用）
            int x,               // Ｘ軸座標
            int Y,               // Ｙ軸座標
            int cx,              // 幅
            int cy,              // 高さ
            int wFlags           // ウィンドウ配置オプション
        );

        /// <summary>
        /// SWP_NOMOVE and SWP_NOSIZE make the call ignore the zero position and size, so only the
        /// hide flag takes effect. The zero insert-after handle is HWND_TOP, and it applies because
        /// no SWP_NOZORDER flag is passed.
        /// </summary>
        public static void HideWindow(IntPtr handle)
        {
            SetWindowPos(
                handle,
                0,
                0,
                0,
                0,
                0,
                ((int)SWP.SWP_NOMOVE | (int)SWP.SWP_NOSIZE | (int)SWP.SWP_HIDEWINDOW)
            );
        }
        
        /// <summary>
        /// Same call with SWP_SHOWWINDOW, which reverses HideWindow.
        /// </summary>
        public static void ShowWindow(IntPtr handle)
        {
            SetWindowPos(
                handle,
                0,
                0,
                0,
                0,
                0,
                ((int)SWP.SWP_NOMOVE | (int)SWP.SWP_NOSIZE | (int)SWP.SWP_SHOWWINDOW)
            );
        }
    }
}
