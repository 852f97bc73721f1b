// Stand-in for the Windows API messages (user32 SendMessage) that the sorted list view sends to its
// column header to show the sort arrows. Mono has no user32, so there is no native header: each list
// stands for its own header, which keeps the format flags set for its columns and gives them back.
using System;
using System.Collections.Generic;

namespace Melnovo.Pdms.Shared
{
    /// <summary>
    /// The list view and header messages, answered by the header state kept here.
    /// </summary>
    public static class Win32
    {
        private const int LVM_GETHEADER = 0x101F;
        private const int HDM_GETITEM = 0x120B;
        private const int HDM_SETITEM = 0x120C;
        private const int HDI_FORMAT = 4;

        private static readonly Dictionary<(IntPtr, int), int> formats = new Dictionary<(IntPtr, int), int>();

        /// <summary>
        /// A column header item; only the mask and the format are kept.
        /// </summary>
        public struct HDITEM
        {
            public int mask;
            public int fmt;
        }

        /// <summary>
        /// LVM_GETHEADER gives the list's header, that is the list's own handle here.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return msg == LVM_GETHEADER ? hWnd : IntPtr.Zero;
        }

        /// <summary>
        /// HDM_GETITEM and HDM_SETITEM read and write the format of column wParam when the mask asks
        /// for it. Returns 1 when the message was handled.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref HDITEM lParam)
        {
            if ((lParam.mask & HDI_FORMAT) == 0)
            {
                return IntPtr.Zero;
            }
            if (msg == HDM_GETITEM)
            {
                formats.TryGetValue((hWnd, wParam), out lParam.fmt);
                return (IntPtr)1;
            }
            if (msg == HDM_SETITEM)
            {
                formats[(hWnd, wParam)] = lParam.fmt;
                return (IntPtr)1;
            }
            return IntPtr.Zero;
        }
    }
}
