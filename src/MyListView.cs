/*
 * Keeps the sixth column of this ListView at zero width. Each custom-draw notification that
 * reaches the control resets that column if anything has widened it, and then normal message
 * processing continues.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CutGuide
{
    internal class MyListView : ListView
    {
        private const int WM_NOTIFY = 0x4E;
        private const int NM_CUSTOMDRAW = -12;

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_NOTIFY)
            {
                // Only the code field of the notification header is needed to tell custom-draw
                // notifications from the others.
                NMHDR hdr = (NMHDR)Marshal.PtrToStructure(m.LParam, typeof(NMHDR));
                if (hdr.code == NM_CUSTOMDRAW && Columns.Count >= 6 && Columns[5].Width > 0)
                {
                    //5列分の幅を、強制的に0にして非表示とする
                    Columns[5].Width = 0;
                }
            }
            base.WndProc(ref m);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct NMHDR
        {
            public IntPtr hwndForm;
            public IntPtr idform;
            public int code;
        }
    }
}
