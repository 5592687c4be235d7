// Stand-in for the host ERP's message box (RENNOTIA.Framework.SgMessageBox): shows a message's text in
// the current language, formatted with its arguments.
using System.Drawing;
using System.Windows.Forms;
using RENNOTIA.Framework.Messages;

namespace RENNOTIA.Framework
{
    public static class SgMessageBox
    {
        public static void Show(SgMessage message, params object[] args)
        {
            Show(args == null || args.Length == 0 ? message.Title : string.Format(message.Title, args));
        }

        /// <summary>Shows a text, e.g. the message of an error the host caught.</summary>
        public static void Show(string text)
        {
            using (var form = new SgMessageBoxForm(text))
                form.ShowDialog(Form.ActiveForm);
        }
    }

    public class SgMessageBoxForm : Form
    {
        public SgMessageBoxForm(string text)
        {
            Text = "پيغام";
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(420, 180);
            MessageLabel = new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            var ok = new Button { Text = "تاييد", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(MessageLabel);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public Label MessageLabel { get; }
    }
}
