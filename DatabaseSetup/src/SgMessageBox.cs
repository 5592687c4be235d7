/*
 * Every box gets Options, which is right-aligned right-to-left reading for Farsi and none
 * otherwise. Captions and the done text come from UpdateInstallerHelper.GetMessage, which returns
 * the key itself until RegisterMessages has run.
 */
using System.Windows.Forms;

namespace DatabaseSetup
{
    /// <summary>
    /// Message boxes in the session language, right to left for Farsi.
    /// </summary>
    public static class SgMessageBox
    {
        static MessageBoxOptions Options
        {
            get { return Session.Language == Language.Farsi ? MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading : 0; }
        }

        public static void Show(string text)
        {
            MessageBox.Show(text, UpdateInstallerHelper.GetMessage("MessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, Options);
        }

        public static void ShowOperationIsDone()
        {
            Show(UpdateInstallerHelper.GetMessage("OperationIsDone"));
        }

        public static bool Confirm(string text, string caption)
        {
            // Button2 makes No the default answer.
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, Options) == DialogResult.Yes;
        }
    }
}
