/*
 * Reads and restores the on-screen order of a ListView's columns by sending header messages
 * straight to the native control through SendMessage. GetColumnOrders returns one display position
 * per column, indexed by the column's Index, and SetColumnOrders takes an array of that same
 * shape, so the result of one can be passed back to the other later.
 */
using System;
using System.Windows.Forms;

namespace BelvaLor.Helpers
{
    public class ListViewHelper
    {
        private const int LVM_FIRST = 0x1000;
        private const int LVM_GETCOLUMN = (LVM_FIRST + 95);
        private const int LVM_SETCOLUMN = (LVM_FIRST + 96);
        private const int LVCF_ORDER = 0x20;
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, ref LV_COLUMN lParam);
        private struct LV_COLUMN
        {
            public uint mask;
            public int fmt;
            public int cx;
            public string pszText;
            public int cchTextMax;
            public int iSubItem;
            public int iImage;
            public int iOrder;
        }

        public static int[] GetColumnOrders(ListView listView)
        {
            try
            {
                // Entry i holds the display position of the column whose Index is i: if the third
                // of three columns is dragged to the front, the array reads 1, 2, 0.
                int[] colOrders = new int[listView.Columns.Count];
                foreach (ColumnHeader columnHeader in listView.Columns)
                {
                    LV_COLUMN lvc = new LV_COLUMN();
                    lvc.mask = LVCF_ORDER;
                    SendMessage(listView.Handle, LVM_GETCOLUMN, columnHeader.Index, ref lvc);
                    colOrders[columnHeader.Index] = lvc.iOrder;
                }
                return colOrders;
            }
            catch
            {
                return null;
            }
        }

        public static void SetColumnOrders(ListView listView, int[] ColOrders)
        {
            try
            {
                listView.Hide();
                foreach (ColumnHeader columnHeader in listView.Columns)
                {

                    int columnIndex = columnHeader.Index;
                    LV_COLUMN lvc = new LV_COLUMN();
                    lvc.mask = LVCF_ORDER;
                    // ColOrders needs an entry for every column. A shorter or null array throws
                    // here, the catch ends the loop, and columns already set keep their new
                    // positions.
                    lvc.iOrder = ColOrders[columnIndex];
                    SendMessage(listView.Handle, LVM_SETCOLUMN, columnHeader.Index, ref lvc);
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on success and on failure, so the list ends up visible even if it was
                // hidden before the call.
                listView.Show();
            }
        }

    }
}
