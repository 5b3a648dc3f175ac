/*
 * Shows modal message boxes that share one caption. Error, Info and Warning show an OK box with
 * the matching icon, and Question returns the user's Yes or No. Every call goes through
 * ShowMessage, which reads the static Caption, so setting Caption once applies it to every later
 * box.
 */
using System.Windows.Forms;

namespace Qualenor.Win.Codebank
{
    public class tmsMessages
    {
        /// <summary>
        /// Static, so one value is shared by every caller.
        /// </summary>
        static string m_Caption;
        public static string Caption
        {
            get
            {
                return m_Caption;
            }
            set
            {
                m_Caption = value;
            }
        }

        public static void Error(string message)
        {
            ShowMessage(message
                , MessageBoxButtons.OK
                , MessageBoxIcon.Error);
        }
        
        public static void Info(string message)
        {
            ShowMessage(message
                , MessageBoxButtons.OK
                , MessageBoxIcon.Information);
        }

        public static void Warning(string message)
        {
            ShowMessage(message
                , MessageBoxButtons.OK
                , MessageBoxIcon.Warning);
        }

        public static DialogResult Question(string message)
        {
            // Holds DialogResult.Yes or DialogResult.No, matching the YesNo buttons.
            DialogResult result = ShowMessage(message
                , MessageBoxButtons.YesNo
                , MessageBoxIcon.Question);
            return result;
        }

        public static DialogResult ShowMessage(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(message
                , Caption
                , buttons
                , icon);
        }
    }
}
