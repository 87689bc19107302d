/*
 * Shows the application's name and version from GlobalSettings, with one OK button that closes
 * the dialog (Enter and Escape close it too).
 */
using System.Windows.Forms;

using Shopping.Settings;

namespace ShoppingApp
{
    /// <summary>
    /// Nothing changes after construction: everything shown comes from GlobalSettings, read once in
    /// the constructor, and the single button closes the dialog through its DialogResult.
    /// </summary>
    public class frmAbout : Form
    {
        private System.Windows.Forms.Panel pnlDialogHeaderBackground;
        private System.Windows.Forms.PictureBox pctIcon;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button btnOK;

        public frmAbout()
        {
            InitializeComponent();
            // These assignments must come after InitializeComponent, because that call creates the
            // labels; the title becomes "About " followed by the application name.
            this.Text = "About " + GlobalSettings.AppName;
            lblAppName.Text = GlobalSettings.AppName;
            lblVersion.Text = GlobalSettings.Version;
        }

        private void InitializeComponent()
        {
            this.pnlDialogHeaderBackground = new System.Windows.Forms.Panel();
            this.pctIcon = new System.Windows.Forms.PictureBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlDialogHeaderBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDialogHeaderBackground
            // 
            this.pnlDialogHeaderBackground.BackColor = System.Drawing.Color.White;
            this.pnlDialogHeaderBackground.Controls.Add(this.pctIcon);
            this.pnlDialogHeaderBackground.Controls.Add(this.lblDescription);
            this.pnlDialogHeaderBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlDialogHeaderBackground.Name = "pnlDialogHeaderBackground";
            this.pnlDialogHeaderBackground.Size = new System.Drawing.Size(284, 55);
            this.pnlDialogHeaderBackground.TabIndex = 0;
            // 
            // pctIcon
            // 
            this.pctIcon.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            this.pctIcon.Location = new System.Drawing.Point(12, 12);
            this.pctIcon.Name = "pctIcon";
            this.pctIcon.Size = new System.Drawing.Size(32, 32);
            this.pctIcon.TabIndex = 0;
            this.pctIcon.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(52, 6);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(220, 43);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "A program for keeping shopping lists.";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAppName
            // 
            this.lblAppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblAppName.Location = new System.Drawing.Point(12, 65);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(260, 24);
            this.lblAppName.TabIndex = 1;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 92);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(260, 18);
            this.lblVersion.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(197, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(284, 153);
            this.Controls.Add(this.pnlDialogHeaderBackground);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlDialogHeaderBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
