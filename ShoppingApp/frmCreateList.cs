/*
 * Asks for the name of a new list, or (through frmRenameList) a new name for a list. OK accepts a
 * name of 1 to 50 characters after trimming and closes with Result OK; any other way out leaves
 * Result at Cancel.
 */
using System;
using System.Windows.Forms;
using Shopping.MiscUtils;

namespace ShoppingApp
{
    public class frmCreateList : Form
    {
        private System.Windows.Forms.Panel pnlDialogHeaderBackground;
        private System.Windows.Forms.PictureBox pctIcon;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblListName;
        private System.Windows.Forms.TextBox txtListName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Returned by ListName; replaced only when OK accepts a name.
        /// </summary>
        private string list_name;
        /// <summary>
        /// Starts as Cancel, so closing with the Cancel button, Escape or the window's close box
        /// leaves it there; only btnOK_Click changes it.
        /// </summary>
        private DialogResult result = DialogResult.Cancel;

        /// <summary>
        /// Starts from an empty name, so after a cancelled dialog ListName is the empty string.
        /// </summary>
        public frmCreateList()
            : this("", "Create List", "Enter the name of the new list.")
        {
        }

        /// <summary>
        /// Starts from the given name, with its own title and description.
        /// </summary>
        protected frmCreateList(string name, string title, string description)
        {
            // Must come first: the lines below write into controls it creates, replacing the
            // designer's title and description text.
            InitializeComponent();
            list_name = name;
            txtListName.Text = name;
            Text = title;
            lblDescription.Text = description;
        }

        private void InitializeComponent()
        {
            this.pnlDialogHeaderBackground = new System.Windows.Forms.Panel();
            this.pctIcon = new System.Windows.Forms.PictureBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblListName = new System.Windows.Forms.Label();
            this.txtListName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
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
            this.pctIcon.Image = System.Drawing.SystemIcons.Question.ToBitmap();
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
            this.lblDescription.Text = "Enter the name of the new list.";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblListName
            // 
            this.lblListName.AutoSize = true;
            this.lblListName.Location = new System.Drawing.Point(12, 68);
            this.lblListName.Name = "lblListName";
            this.lblListName.Size = new System.Drawing.Size(38, 13);
            this.lblListName.TabIndex = 1;
            this.lblListName.Text = "Name:";
            // 
            // txtListName
            // 
            this.txtListName.Location = new System.Drawing.Point(70, 65);
            this.txtListName.Name = "txtListName";
            this.txtListName.Size = new System.Drawing.Size(202, 20);
            this.txtListName.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 97);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 97);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmCreateList
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 132);
            this.Controls.Add(this.pnlDialogHeaderBackground);
            this.Controls.Add(this.lblListName);
            this.Controls.Add(this.txtListName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create List";
            this.pnlDialogHeaderBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The trimmed name confirmed with OK; the name it started from until then.
        /// </summary>
        public string ListName
        {
            get { return list_name; }
        }

        /// <summary>
        /// OK only once a valid name was confirmed, otherwise Cancel.
        /// </summary>
        public DialogResult Result
        {
            get { return result; }
        }

        /// <summary>
        /// A refused name shows why and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimming means "  Milk " is checked and kept as "Milk", 4 characters, and a name of
            // only spaces counts as blank.
            string name = txtListName.Text.Trim();

            if (name.Length == 0)
            {
                MessageBox.Show("List name cannot be blank.", "Invalid List Name",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (name.Length > DataFileValidator.LIST_NAME_SIZE)
            {
                // The limit is inclusive: a trimmed name exactly DataFileValidator.LIST_NAME_SIZE
                // long is accepted, and one character longer is refused.
                MessageBox.Show("List name cannot be more than " + DataFileValidator.LIST_NAME_SIZE + " characters in length.",
                                "Invalid List Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                list_name = name;
                result = DialogResult.OK;
                // btnOK has no DialogResult of its own, so this assignment is what closes a modal
                // dialog; the private result field keeps OK for Result.
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
