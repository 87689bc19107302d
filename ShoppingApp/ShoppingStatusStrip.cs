/*
 * The main window's status bar: a text label for hints and progress messages and a progress bar
 * for long work such as dropping many items, both driven through the sink's progress events.
 */
using System.Windows.Forms;
using Shopping.Central.Core;

namespace ShoppingApp
{
    public class ShoppingStatusStrip : StatusStrip, IProgressListener
    {
        private ToolStripStatusLabel lblText;
        private ToolStripProgressBar prgProgress;

        public ShoppingStatusStrip()
        {
            // keeps its designer height whether or not it shows text, so the panels above stay put
            AutoSize = false;
            lblText = new ToolStripStatusLabel();
            lblText.Spring = true;
            lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            prgProgress = new ToolStripProgressBar();
            prgProgress.Visible = false;
            Items.Add(lblText);
            Items.Add(prgProgress);
        }

        public void SetSink(ShoppingSink sink)
        {
        }

        public void MinimumAndMaximumUpdated(int minimum, int maximum)
        {
            prgProgress.Minimum = minimum;
            prgProgress.Maximum = maximum;
        }

        /// <summary>
        /// The bar shows only while the value is above its minimum.
        /// </summary>
        public void ValueUpdated(int value)
        {
            prgProgress.Value = value;
            prgProgress.Visible = value > prgProgress.Minimum;
        }

        public void TextUpdated(string text)
        {
            lblText.Text = text;
        }
    }
}
