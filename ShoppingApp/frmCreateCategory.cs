/*
 * Asks for the name of a new category. OK refuses "Miscellaneous", a blank name, a name over 50
 * characters and one already in use, with the messages the category list uses for renames;
 * otherwise it creates the category, adds it to the global list and reports it to the sink. One
 * instance may be shown again and again, so the name box is cleared each time it is shown.
 */
using System;
using System.Windows.Forms;

using Shopping.Central.Core;
using Shopping.Structures;
using Shopping.MiscUtils;
using Shopping.Settings;

namespace ShoppingApp
{
    /// <summary>
    /// The category callbacks do nothing here, so the duplicate check relies only on
    /// GlobalCategoryList at the moment OK is pressed.
    /// </summary>
    public class frmCreateCategory : Form, ICategoryListener
    {
        private System.Windows.Forms.Panel pnlDialogHeaderBackground;
        private System.Windows.Forms.PictureBox pctIcon;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblCategoryName;
        private System.Windows.Forms.TextBox txtCategoryName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// SetSink has to be called before a name is accepted, because the success branch of
        /// btnOK_Click reports the new category through this field.
        /// </summary>
        private ShoppingSink sink;

        public frmCreateCategory()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pnlDialogHeaderBackground = new System.Windows.Forms.Panel();
            this.pctIcon = new System.Windows.Forms.PictureBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblCategoryName = new System.Windows.Forms.Label();
            this.txtCategoryName = new System.Windows.Forms.TextBox();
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
            this.lblDescription.Text = "Enter the name of the new category.";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCategoryName
            // 
            this.lblCategoryName.AutoSize = true;
            this.lblCategoryName.Location = new System.Drawing.Point(12, 68);
            this.lblCategoryName.Name = "lblCategoryName";
            this.lblCategoryName.Size = new System.Drawing.Size(38, 13);
            this.lblCategoryName.TabIndex = 1;
            this.lblCategoryName.Text = "Name:";
            // 
            // txtCategoryName
            // 
            this.txtCategoryName.Location = new System.Drawing.Point(70, 65);
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.Size = new System.Drawing.Size(202, 20);
            this.txtCategoryName.TabIndex = 2;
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
            // frmCreateCategory
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 132);
            this.Controls.Add(this.pnlDialogHeaderBackground);
            this.Controls.Add(this.lblCategoryName);
            this.Controls.Add(this.txtCategoryName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateCategory";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Category";
            this.pnlDialogHeaderBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Every show starts with an empty name box.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                txtCategoryName.Clear();
                // Focus goes to the name box so typing can start at once. The clearing happens
                // before base.OnVisibleChanged raises VisibleChanged.
                ActiveControl = txtCategoryName;
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Checks in the order the category list's rename does: reserved name, blank, length,
        /// duplicate. A refused name shows why and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimming means "  Bread " is checked and stored as "Bread", and a name made only of
            // spaces becomes empty and fails the blank check.
            string name = txtCategoryName.Text.Trim();

            // Both sides are lowercased, so "MISCELLANEOUS" and "miscellaneous" are refused as
            // well as the exact reserved spelling.
            if (name.ToLower().Equals(GlobalSettings.MISC.ToLower()))
            {
                MessageBox.Show("You cannot create a category called 'Miscellaneous' because it is reserved for items without an explicit category.",
                    "Invalid Category", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (name.Length == 0)
            {
                MessageBox.Show("Category name cannot be blank.", "Invalid Category",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (name.Length > DataFileValidator.CATEGORY_NAME_SIZE)
            {
                // The limit is inclusive: a name exactly CATEGORY_NAME_SIZE characters long
                // passes, and one character more is refused.
                MessageBox.Show("Category name cannot be more than " + DataFileValidator.CATEGORY_NAME_SIZE + " characters in length.", "Invalid Category",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (GlobalCategoryList.Contains(name))
            {
                MessageBox.Show("There is already a category called '" + name + "'.", "Duplicate Category",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // The category goes into the global list before the sink hears of it, so anything
                // reacting to the event can already find it in the list.
                BaseCategory bc = new AccessCategory(name);
                GlobalCategoryList.AddCategory(bc);
                // Here null is passed as the last argument, while frmCreateItem's CreateItem
                // passes itself and then calls its own CategoryAdded.
                sink.CategoryAdded(bc, null);
                // btnOK has no DialogResult of its own, so only this branch closes the dialog;
                // every refusal above leaves it open for another try.
                this.DialogResult = DialogResult.OK;
            }
        }

        public void SetSink(ShoppingSink s)
        {
            // The sink is stored as given, with no check, and is kept for every later show of this
            // instance.
            sink = s;
        }

        /// <summary>
        /// The dialog shows no categories, so the category callbacks have nothing to do.
        /// </summary>
        public void CategoryAdded(BaseCategory bc)
        {
        }

        public void CategoryDeleted(BaseCategory bc)
        {
        }

        public void CategoryRenamed(BaseCategory bc, string oldName, string newName)
        {
        }
    }
}
