/*
 * The borderless start-up window: the application's name and one status line, centred on the
 * screen. No message loop runs while the program starts, so SetStatus repaints the line at once.
 */
using System.Windows.Forms;

using Shopping.Settings;

namespace ShoppingApp
{
    public class frmSplashScreen : Form
    {
        private System.Windows.Forms.Panel pnlBorder;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.Label lblStatus;

        public frmSplashScreen()
        {
            InitializeComponent();
            lblAppName.Text = GlobalSettings.AppName;
        }

        private void InitializeComponent()
        {
            this.pnlBorder = new System.Windows.Forms.Panel();
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pnlBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBorder
            // 
            this.pnlBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBorder.Controls.Add(this.lblAppName);
            this.pnlBorder.Controls.Add(this.lblStatus);
            this.pnlBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBorder.Location = new System.Drawing.Point(0, 0);
            this.pnlBorder.Name = "pnlBorder";
            this.pnlBorder.Size = new System.Drawing.Size(320, 120);
            this.pnlBorder.TabIndex = 0;
            // 
            // lblAppName
            // 
            this.lblAppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.lblAppName.Location = new System.Drawing.Point(10, 15);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(298, 50);
            this.lblAppName.TabIndex = 0;
            this.lblAppName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(10, 80);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(298, 20);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(320, 120);
            this.Controls.Add(this.pnlBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmSplashScreen";
            this.pnlBorder.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the text and paints it straight away, since no message loop would do it. Refresh
        /// is enough on Windows; Mono draws only while its message queue is run, so the queue is
        /// run once here.
        /// </summary>
        public void SetStatus(string status)
        {
            lblStatus.Text = status;
            lblStatus.Refresh();
            Application.DoEvents();
        }
    }
}
