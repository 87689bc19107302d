namespace ShoppingApp
{
    partial class frmChooseRecurringLists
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseRecurringLists));
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.sptRecurringLists = new System.Windows.Forms.SplitContainer();
            this.flpRecurringLists = new System.Windows.Forms.FlowLayoutPanel();
            this.recurring_list_preview = new ShoppingListView();
            this.pnlDescription = new System.Windows.Forms.Panel();
            this.pctIcon = new System.Windows.Forms.PictureBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tblMain.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.sptRecurringLists.Panel1.SuspendLayout();
            this.sptRecurringLists.Panel2.SuspendLayout();
            this.sptRecurringLists.SuspendLayout();
            this.pnlDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.flpButtons, 0, 2);
            this.tblMain.Controls.Add(this.sptRecurringLists, 0, 1);
            this.tblMain.Controls.Add(this.pnlDescription, 0, 0);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 3;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblMain.Size = new System.Drawing.Size(525, 339);
            this.tblMain.TabIndex = 1;
            // 
            // flpButtons
            // 
            this.flpButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.flpButtons.Controls.Add(this.btnCancel);
            this.flpButtons.Controls.Add(this.btnOK);
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Location = new System.Drawing.Point(357, 307);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(165, 29);
            this.flpButtons.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(87, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(6, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // sptRecurringLists
            // 
            this.sptRecurringLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptRecurringLists.Location = new System.Drawing.Point(3, 51);
            this.sptRecurringLists.Name = "sptRecurringLists";
            // 
            // sptRecurringLists.Panel1
            // 
            this.sptRecurringLists.Panel1.Controls.Add(this.flpRecurringLists);
            // 
            // sptRecurringLists.Panel2
            // 
            this.sptRecurringLists.Panel2.Controls.Add(this.recurring_list_preview);
            this.sptRecurringLists.Size = new System.Drawing.Size(519, 250);
            this.sptRecurringLists.SplitterDistance = 173;
            this.sptRecurringLists.TabIndex = 3;
            // 
            // flpRecurringLists
            // 
            this.flpRecurringLists.AutoScroll = true;
            this.flpRecurringLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpRecurringLists.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpRecurringLists.Location = new System.Drawing.Point(0, 0);
            this.flpRecurringLists.Name = "flpRecurringLists";
            this.flpRecurringLists.Size = new System.Drawing.Size(173, 250);
            this.flpRecurringLists.TabIndex = 1;
            // 
            // recurring_list_preview
            // 
            this.recurring_list_preview.AllowDrop = true;
            this.recurring_list_preview.BackColor = System.Drawing.Color.White;
            this.recurring_list_preview.CategoryColor = System.Drawing.Color.DarkBlue;
            this.recurring_list_preview.CategoryFont = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.recurring_list_preview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recurring_list_preview.ItemColor = System.Drawing.Color.Black;
            this.recurring_list_preview.ItemFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.recurring_list_preview.Location = new System.Drawing.Point(0, 0);
            this.recurring_list_preview.Name = "recurring_list_preview";
            this.recurring_list_preview.NotesColor = System.Drawing.Color.Gray;
            this.recurring_list_preview.NotesFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.recurring_list_preview.PrintCheckboxes = false;
            this.recurring_list_preview.PrintColumns = false;
            this.recurring_list_preview.ReadOnly = false;
            this.recurring_list_preview.Size = new System.Drawing.Size(342, 250);
            this.recurring_list_preview.TabIndex = 0;
            this.recurring_list_preview.TitleColor = System.Drawing.Color.DarkBlue;
            this.recurring_list_preview.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Underline);
            // 
            // pnlDescription
            // 
            this.pnlDescription.BackColor = System.Drawing.Color.White;
            this.pnlDescription.Controls.Add(this.pctIcon);
            this.pnlDescription.Controls.Add(this.lblDescription);
            this.pnlDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescription.Location = new System.Drawing.Point(3, 3);
            this.pnlDescription.Name = "pnlDescription";
            this.pnlDescription.Size = new System.Drawing.Size(519, 42);
            this.pnlDescription.TabIndex = 4;
            // 
            // pctIcon
            // 
            this.pctIcon.Image = global::ShoppingApp.Properties.Resources.List;
            this.pctIcon.Location = new System.Drawing.Point(18, 12);
            this.pctIcon.Name = "pctIcon";
            this.pctIcon.Size = new System.Drawing.Size(16, 16);
            this.pctIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pctIcon.TabIndex = 6;
            this.pctIcon.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.Color.White;
            this.lblDescription.Location = new System.Drawing.Point(36, 14);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(15, 15, 3, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(243, 13);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "Select the recurring lists to add to the selected list.";
            // 
            // frmChooseRecurringLists
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(525, 339);
            this.Controls.Add(this.tblMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChooseRecurringLists";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose Recurring Lists";
            this.tblMain.ResumeLayout(false);
            this.flpButtons.ResumeLayout(false);
            this.sptRecurringLists.Panel1.ResumeLayout(false);
            this.sptRecurringLists.Panel2.ResumeLayout(false);
            this.sptRecurringLists.ResumeLayout(false);
            this.pnlDescription.ResumeLayout(false);
            this.pnlDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.SplitContainer sptRecurringLists;
        private System.Windows.Forms.FlowLayoutPanel flpRecurringLists;
        private ShoppingListView recurring_list_preview;
        private System.Windows.Forms.Panel pnlDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.PictureBox pctIcon;
    }
}
