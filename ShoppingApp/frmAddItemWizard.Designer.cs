namespace ShoppingApp
{
    partial class frmAddItemWizard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddItemWizard));
            this.grpItemDetails = new System.Windows.Forms.GroupBox();
            this.btnRemoveCategory = new System.Windows.Forms.Button();
            this.pctNameNotOK = new System.Windows.Forms.PictureBox();
            this.pctNameOK = new System.Windows.Forms.PictureBox();
            this.ddlName = new Shopping.Controls.DropDownList();
            this.rtbNotes = new System.Windows.Forms.RichTextBox();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.cboCategories = new System.Windows.Forms.ComboBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txtQuantity = new System.Windows.Forms.TextBox();
            this.lblCategories = new System.Windows.Forms.Label();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.lblBarcode = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.tltNameNotOK = new System.Windows.Forms.ToolTip(this.components);
            this.btnFinish2 = new System.Windows.Forms.Button();
            this.pctLeftBar = new System.Windows.Forms.PictureBox();
            this.grpItemDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctNameNotOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctNameOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctLeftBar)).BeginInit();
            this.SuspendLayout();
            // 
            // grpItemDetails
            // 
            this.grpItemDetails.Controls.Add(this.btnRemoveCategory);
            this.grpItemDetails.Controls.Add(this.pctNameNotOK);
            this.grpItemDetails.Controls.Add(this.pctNameOK);
            this.grpItemDetails.Controls.Add(this.ddlName);
            this.grpItemDetails.Controls.Add(this.rtbNotes);
            this.grpItemDetails.Controls.Add(this.txtBarcode);
            this.grpItemDetails.Controls.Add(this.cboCategories);
            this.grpItemDetails.Controls.Add(this.lblNotes);
            this.grpItemDetails.Controls.Add(this.txtQuantity);
            this.grpItemDetails.Controls.Add(this.lblCategories);
            this.grpItemDetails.Controls.Add(this.lblQuantity);
            this.grpItemDetails.Controls.Add(this.lblBarcode);
            this.grpItemDetails.Controls.Add(this.lblItemName);
            this.grpItemDetails.Location = new System.Drawing.Point(110, 12);
            this.grpItemDetails.Name = "grpItemDetails";
            this.grpItemDetails.Size = new System.Drawing.Size(333, 292);
            this.grpItemDetails.TabIndex = 0;
            this.grpItemDetails.TabStop = false;
            this.grpItemDetails.Text = "Item Details";
            // 
            // btnRemoveCategory
            // 
            this.btnRemoveCategory.FlatAppearance.BorderSize = 0;
            this.btnRemoveCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveCategory.Image = global::ShoppingApp.Properties.Resources.delete_24;
            this.btnRemoveCategory.Location = new System.Drawing.Point(295, 119);
            this.btnRemoveCategory.Name = "btnRemoveCategory";
            this.btnRemoveCategory.Size = new System.Drawing.Size(21, 21);
            this.btnRemoveCategory.TabIndex = 10;
            this.btnRemoveCategory.UseVisualStyleBackColor = true;
            this.btnRemoveCategory.Click += new System.EventHandler(this.btnRemoveCategory_Click);
            // 
            // pctNameNotOK
            // 
            this.pctNameNotOK.Image = ((System.Drawing.Image)(resources.GetObject("pctNameNotOK.Image")));
            this.pctNameNotOK.Location = new System.Drawing.Point(300, 82);
            this.pctNameNotOK.Name = "pctNameNotOK";
            this.pctNameNotOK.Size = new System.Drawing.Size(16, 16);
            this.pctNameNotOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pctNameNotOK.TabIndex = 9;
            this.pctNameNotOK.TabStop = false;
            this.tltNameNotOK.SetToolTip(this.pctNameNotOK, "Name cannot be blank.");
            // 
            // pctNameOK
            // 
            this.pctNameOK.Image = global::ShoppingApp.Properties.Resources.NameOK;
            this.pctNameOK.Location = new System.Drawing.Point(300, 82);
            this.pctNameOK.Name = "pctNameOK";
            this.pctNameOK.Size = new System.Drawing.Size(16, 16);
            this.pctNameOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pctNameOK.TabIndex = 8;
            this.pctNameOK.TabStop = false;
            // 
            // ddlName
            // 
            this.ddlName.DropDownHeight = 100;
            this.ddlName.DroppedDown = false;
            this.ddlName.Location = new System.Drawing.Point(89, 80);
            this.ddlName.Name = "ddlName";
            this.ddlName.SelectedItem = null;
            this.ddlName.Size = new System.Drawing.Size(205, 20);
            this.ddlName.TabIndex = 1;
            this.ddlName.TextChanged += new Shopping.Controls.OnTextChanged(this.ddlName_TextChanged);
            this.ddlName.SelectedItemChanged += new Shopping.Controls.OnSelectedItemChanged(this.ddlName_SelectedItemChanged);
            // 
            // rtbNotes
            // 
            this.rtbNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbNotes.Location = new System.Drawing.Point(89, 187);
            this.rtbNotes.Name = "rtbNotes";
            this.rtbNotes.Size = new System.Drawing.Size(227, 91);
            this.rtbNotes.TabIndex = 5;
            this.rtbNotes.Text = "";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(89, 37);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(227, 20);
            this.txtBarcode.TabIndex = 0;
            this.txtBarcode.TextChanged += new System.EventHandler(this.txtBarcode_TextChanged);
            this.txtBarcode.Click += new System.EventHandler(this.txtBarcode_Click);
            this.txtBarcode.GotFocus += new System.EventHandler(this.txtBarcode_GotFocus);
            this.txtBarcode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyUp);
            // 
            // cboCategories
            // 
            this.cboCategories.FormattingEnabled = true;
            this.cboCategories.Items.AddRange(new object[] {
            "Miscellaneous"});
            this.cboCategories.Location = new System.Drawing.Point(89, 119);
            this.cboCategories.Name = "cboCategories";
            this.cboCategories.Size = new System.Drawing.Size(205, 21);
            this.cboCategories.Sorted = true;
            this.cboCategories.TabIndex = 3;
            this.cboCategories.Text = "Miscellaneous";
            this.cboCategories.SelectedIndexChanged += new System.EventHandler(this.cboCategories_SelectedIndexChanged);
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(20, 185);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(38, 13);
            this.lblNotes.TabIndex = 7;
            this.lblNotes.Text = "Notes:";
            // 
            // txtQuantity
            // 
            this.txtQuantity.Location = new System.Drawing.Point(89, 149);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Size = new System.Drawing.Size(227, 20);
            this.txtQuantity.TabIndex = 4;
            // 
            // lblCategories
            // 
            this.lblCategories.AutoSize = true;
            this.lblCategories.Location = new System.Drawing.Point(20, 122);
            this.lblCategories.Name = "lblCategories";
            this.lblCategories.Size = new System.Drawing.Size(52, 13);
            this.lblCategories.TabIndex = 3;
            this.lblCategories.Text = "Category:";
            // 
            // lblQuantity
            // 
            this.lblQuantity.AutoSize = true;
            this.lblQuantity.Location = new System.Drawing.Point(20, 156);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(49, 13);
            this.lblQuantity.TabIndex = 5;
            this.lblQuantity.Text = "Quantity:";
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.Location = new System.Drawing.Point(20, 40);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(50, 13);
            this.lblBarcode.TabIndex = 1;
            this.lblBarcode.Text = "Barcode:";
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.Location = new System.Drawing.Point(20, 87);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(38, 13);
            this.lblItemName.TabIndex = 1;
            this.lblItemName.Text = "Name:";
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(287, 310);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 6;
            this.btnNext.Text = "Insert";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFinish.Location = new System.Drawing.Point(368, 310);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 7;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Visible = false;
            // 
            // btnFinish2
            // 
            this.btnFinish2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFinish2.Location = new System.Drawing.Point(368, 310);
            this.btnFinish2.Name = "btnFinish2";
            this.btnFinish2.Size = new System.Drawing.Size(75, 23);
            this.btnFinish2.TabIndex = 11;
            this.btnFinish2.Text = "Finish";
            this.btnFinish2.UseVisualStyleBackColor = true;
            this.btnFinish2.Click += new System.EventHandler(this.btnFinish2_Click);
            // 
            // pctLeftBar
            // 
            this.pctLeftBar.BackColor = System.Drawing.Color.White;
            this.pctLeftBar.Image = global::ShoppingApp.Properties.Resources.BarcodeWizardImage;
            this.pctLeftBar.Location = new System.Drawing.Point(12, 12);
            this.pctLeftBar.Name = "pctLeftBar";
            this.pctLeftBar.Size = new System.Drawing.Size(83, 321);
            this.pctLeftBar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctLeftBar.TabIndex = 9;
            this.pctLeftBar.TabStop = false;
            // 
            // frmAddItemWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 345);
            this.Controls.Add(this.btnFinish2);
            this.Controls.Add(this.pctLeftBar);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.grpItemDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddItemWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Item Wizard";
            this.Load += new System.EventHandler(this.frmAddItemWizard_Load);
            this.Activated += new System.EventHandler(this.frmAddItemWizard_Activated);
            this.GotFocus += new System.EventHandler(this.frmAddItemWizard_GotFocus);
            this.Click += new System.EventHandler(this.frmAddItemWizard_Click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddItemWizard_FormClosing);
            this.grpItemDetails.ResumeLayout(false);
            this.grpItemDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctNameNotOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctNameOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctLeftBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpItemDetails;
        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.TextBox txtQuantity;
        private System.Windows.Forms.Label lblQuantity;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Label lblCategories;
        private System.Windows.Forms.ComboBox cboCategories;
        private System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.RichTextBox rtbNotes;
        private System.Windows.Forms.PictureBox pctLeftBar;
        private Shopping.Controls.DropDownList ddlName;
        private System.Windows.Forms.Label lblBarcode;
        private System.Windows.Forms.PictureBox pctNameOK;
        private System.Windows.Forms.PictureBox pctNameNotOK;
        private System.Windows.Forms.ToolTip tltNameNotOK;
        private System.Windows.Forms.Button btnRemoveCategory;
        private System.Windows.Forms.Button btnFinish2;
    }
}
