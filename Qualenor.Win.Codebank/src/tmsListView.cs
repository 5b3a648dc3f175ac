/*
 * Small ListView helpers that size every column to fit, return the Tag of the first selected item,
 * and set the check state of every row.
 */
using System.Windows.Forms;

namespace Qualenor.Win.Codebank
{
    public class tmsListView
    {
        public static void Autosize(ListView listView)
        {
            // Hell, they do not want to support ListView.ColumnHeader.AutoSize = true :-(
            foreach (ColumnHeader header in listView.Columns)
            {
                // A width of -2 makes WinForms size a column to fit both its header and its
                // contents, and the last column fills the remaining space.
                header.Width = -2;
            }
        }

        public static object GetSelected(ListView listView)
        {
            int count = listView.SelectedIndices.Count;
            if (count == 0)
            {
                return null;
            }
            else
            {
                // When several items are selected only the first selected index counts; the result
                // is also null when that item has no Tag.
                int index = listView.SelectedIndices[0];
                return listView.Items[index].Tag;
            }
        }

        public static void SetAllCheckboxes(ListView listView, bool selected)
        {
            foreach (ListViewItem row in listView.Items)
            {
                row.Checked = selected;
            }
        }
    }
}
