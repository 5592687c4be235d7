/*
 * A small topmost window shows progress as a bar and a percentage label with its digits converted.
 * SetProgress may be called from any thread, because each UI update is routed through InvokeOrRun.
 * Once progress passes 99, the window closes and disposes itself. Any earlier attempt to close it
 * is cancelled.
 */
using RENNOTIA.Controls.Forms;
using System;
using System.Windows.Forms;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    public partial class FrmWaitingInsertItemsProcess : SgBaseForm
    {
        private bool _processFinished = false;

        public FrmWaitingInsertItemsProcess()
        {
            InitializeComponent();
        }

        public FrmWaitingInsertItemsProcess(string caption)
        {
            InitializeComponent();
            SetCaption(caption);
        }

        public void SetCaption(string caption)
        {
            this.Text = caption;
        }

        /// <summary>
        /// When called off the UI thread, the action is posted with BeginInvoke and this method
        /// returns before the action runs. On the UI thread it runs inline.
        /// </summary>
        public static void InvokeOrRun(Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action);
                return;
            }
            action();
        }

        public void SetProgress(int percent)
        {
            if (this.IsDisposed)
            {
                return;
            }
            // Any value of 100 or more, such as 100, closes the form instead of updating it. A
            // value of 99 still updates the bar.
            if (percent > 99)
            {
                InvokeOrRun(this, CloseAndDispose);
                return;
            }

            InvokeOrRun(pbAssociationSyvoviaItemsInserting, () => pbAssociationSyvoviaItemsInserting.Value = percent);
            // The text is converted on the calling thread, and the lambda captures only the
            // finished string.
            var percentText = ConvertToPersianNumber(percent.ToString());
            InvokeOrRun(lblProgressPercent, () => lblProgressPercent.Text = @"% " + percentText);
        }

        private void CloseAndDispose()
        {
            _processFinished = true;
            Close();
            Dispose();
        }

        /// <summary>
        /// Cancels every close request until CloseAndDispose sets _processFinished, so the user
        /// cannot dismiss the window early.
        /// </summary>
        private void FrmWaitingProcess_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_processFinished == false)
            {
                e.Cancel = true;
            }
        }
        private string ConvertToPersianNumber(string text)
        {
            string result = "";
            foreach (char c in text)
            {
                if (char.IsNumber(c))
                {
                    // Each digit indexes the ten-character table by its offset from '0'. For
                    // example, "42" picks the characters at index 4 and then index 2. Any
                    // character that is not a digit, such as '-', is copied unchanged.
                    result += "۰۱۲۳۴۵۶۷۸۹"[c - '0'];
                }
                else
                {
                    result += c;
                }
            }
            return result;
        }
    }
}
