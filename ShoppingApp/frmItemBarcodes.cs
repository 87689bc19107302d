/*
 * Lists one item's barcodes and lets the user add and remove them. Nothing changes until OK,
 * which removes the barcodes no longer listed and adds the new ones, reporting each to the sink
 * in one "Item Edit" event group that is opened only when something changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Shopping.Central.Core;
using Shopping.Structures;
using Shopping.MiscUtils;

namespace ShoppingApp
{
    public class frmItemBarcodes : Form
    {
        private System.Windows.Forms.Panel pnlDialogHeaderBackground;
        private System.Windows.Forms.PictureBox pctIcon;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblBarcode;
        private System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.Button btnAddBarcode;
        private System.Windows.Forms.ListBox lstBarcodes;
        private System.Windows.Forms.Button btnRemoveBarcode;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Edited in place only in btnOK_Click; until then the list box is the working copy, so
        /// Cancel leaves the item untouched.
        /// </summary>
        private BaseItem item;
        /// <summary>
        /// Receives one notification per barcode change, all inside one event group.
        /// </summary>
        private ShoppingSink sink;

        public frmItemBarcodes(BaseItem item, ShoppingSink sink)
        {
            InitializeComponent();
            this.item = item;
            this.sink = sink;

            lblDescription.Text = "Add or remove the barcodes of '" + item.Name + "'.";
            // Fills the list in the item's own barcode order.
            for (int x = 0; x < item.BarcodeCount; x++)
                lstBarcodes.Items.Add(item.GetBarcodeAt(x));
        }

        private void InitializeComponent()
        {
            this.pnlDialogHeaderBackground = new System.Windows.Forms.Panel();
            this.pctIcon = new System.Windows.Forms.PictureBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblBarcode = new System.Windows.Forms.Label();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.btnAddBarcode = new System.Windows.Forms.Button();
            this.lstBarcodes = new System.Windows.Forms.ListBox();
            this.btnRemoveBarcode = new System.Windows.Forms.Button();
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
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.Location = new System.Drawing.Point(12, 68);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(50, 13);
            this.lblBarcode.TabIndex = 1;
            this.lblBarcode.Text = "Barcode:";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(70, 65);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(121, 20);
            this.txtBarcode.TabIndex = 2;
            // 
            // btnAddBarcode
            // 
            this.btnAddBarcode.Location = new System.Drawing.Point(197, 64);
            this.btnAddBarcode.Name = "btnAddBarcode";
            this.btnAddBarcode.Size = new System.Drawing.Size(75, 23);
            this.btnAddBarcode.TabIndex = 3;
            this.btnAddBarcode.Text = "&Add";
            this.btnAddBarcode.UseVisualStyleBackColor = true;
            this.btnAddBarcode.Click += new System.EventHandler(this.btnAddBarcode_Click);
            // 
            // lstBarcodes
            // 
            this.lstBarcodes.FormattingEnabled = true;
            this.lstBarcodes.IntegralHeight = false;
            this.lstBarcodes.Location = new System.Drawing.Point(70, 91);
            this.lstBarcodes.Name = "lstBarcodes";
            this.lstBarcodes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBarcodes.Size = new System.Drawing.Size(121, 100);
            this.lstBarcodes.TabIndex = 4;
            // 
            // btnRemoveBarcode
            // 
            this.btnRemoveBarcode.Location = new System.Drawing.Point(197, 91);
            this.btnRemoveBarcode.Name = "btnRemoveBarcode";
            this.btnRemoveBarcode.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveBarcode.TabIndex = 5;
            this.btnRemoveBarcode.Text = "&Remove";
            this.btnRemoveBarcode.UseVisualStyleBackColor = true;
            this.btnRemoveBarcode.Click += new System.EventHandler(this.btnRemoveBarcode_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 203);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmItemBarcodes
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 238);
            this.Controls.Add(this.pnlDialogHeaderBackground);
            this.Controls.Add(this.lblBarcode);
            this.Controls.Add(this.txtBarcode);
            this.Controls.Add(this.btnAddBarcode);
            this.Controls.Add(this.lstBarcodes);
            this.Controls.Add(this.btnRemoveBarcode);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmItemBarcodes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Item Barcodes";
            this.pnlDialogHeaderBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Enter in the barcode box adds the barcode instead of confirming the dialog.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // With focus elsewhere, Enter falls through to the base handling, which clicks the
            // AcceptButton, btnOK.
            if (keyData == Keys.Enter && txtBarcode.Focused)
            {
                btnAddBarcode_Click(btnAddBarcode, EventArgs.Empty);
                // True marks the key as handled, so the dialog is not also confirmed.
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void btnAddBarcode_Click(object sender, EventArgs e)
        {
            string barcode = txtBarcode.Text.Trim();

            // Checks run in the order blank, too long, duplicate; the first failure warns and
            // keeps the text in the box for correction. The duplicate test compares strings
            // exactly, so "abc" and "ABC" are both allowed.
            if (barcode.Length == 0)
                MessageBox.Show("Barcode cannot be blank.", "Invalid Barcode",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (barcode.Length > DataFileValidator.BARCODE_SIZE)
                MessageBox.Show("Barcode cannot be more than " + DataFileValidator.BARCODE_SIZE + " characters in length.", "Invalid Barcode",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (lstBarcodes.Items.Contains(barcode))
                MessageBox.Show("The barcode '" + barcode + "' is already in the list.", "Invalid Barcode",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                lstBarcodes.Items.Add(barcode);
                // Cleared only after a successful add, ready for the next barcode.
                txtBarcode.Clear();
            }
        }

        /// <summary>
        /// Removes every selected barcode; the selection is copied first because removing
        /// changes it.
        /// </summary>
        private void btnRemoveBarcode_Click(object sender, EventArgs e)
        {
            List<object> selected = new List<object>();
            foreach (object o in lstBarcodes.SelectedItems)
                selected.Add(o);

            foreach (object o in selected)
                lstBarcodes.Items.Remove(o);
        }

        /// <summary>
        /// Removals are gathered before any change, so the walk over the item's barcodes is not
        /// disturbed; then the listed barcodes the item lacks are added.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            List<string> remove_barcodes = new List<string>();
            for (int x = 0; x < item.BarcodeCount; x++)
            {
                string barcode = item.GetBarcodeAt(x);
                // A barcode of the item that is missing from the list box was removed by the user.
                if (!lstBarcodes.Items.Contains(barcode))
                    remove_barcodes.Add(barcode);
            }

            List<string> add_barcodes = new List<string>();
            // Every entry is a string, because both the constructor and btnAddBarcode_Click add
            // strings, so this cast holds.
            foreach (string barcode in lstBarcodes.Items)
            {
                if (!item.ContainsBarcode(barcode))
                    add_barcodes.Add(barcode);
            }

            // Example: the item holds A and B and the list shows B and C, so A is removed and C
            // added inside one group; if both sides match, no group is opened but the dialog still
            // closes with OK.
            if (remove_barcodes.Count > 0 || add_barcodes.Count > 0)
            {
                sink.StartEventGroup("Item Edit");

                // All removals run before any addition, each followed by its notification.
                foreach (string barcode in remove_barcodes)
                {
                    item.RemoveBarcode(barcode);
                    sink.ItemBarcodeDeleted(item, barcode, null);
                }

                foreach (string barcode in add_barcodes)
                {
                    item.AddBarcode(barcode);
                    sink.ItemBarcodeAdded(item, barcode, null);
                }

                // Closes the group opened above, so every change made here is reported as one
                // edit.
                sink.StopEventGroup();
            }

            // Set even when nothing changed; btnOK has no DialogResult of its own, so this closes
            // the dialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
