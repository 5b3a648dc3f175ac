/*
 * Steps a combo box's selection by a signed offset, leaving it unchanged when the target falls
 * outside the item list.
 */
using System.Windows.Forms;

namespace Qualenor.Win.Codebank
{
    public class tmsComboBox
    {
        #region combobox
        public static void ChangeComboBoxIndex(ComboBox comboBox, int direction)
        {
            int count = comboBox.Items.Count;
            int index = comboBox.SelectedIndex;
            int newIndex = index + direction;
            // With nothing selected the index is -1, so a direction of 1 selects item 0.
            if (newIndex >= 0 && newIndex < count)
            {
                comboBox.SelectedIndex = newIndex;
            }
        }
        #endregion
    }
}
