/*
 * Creates a new item from a name, a category and any number of barcodes. OK refuses a blank,
 * over-long or already used name; otherwise it creates the item (and its category when the typed
 * one is new), links them, adds the item to the global lists and reports every step to the sink
 * in one "Item Addition" event group. The category callbacks keep the category box in step with
 * the global category list, and the fields are cleared each time the dialog is shown, since one
 * instance is reused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Shopping.Central.Core;
using Shopping.Structures;
using Shopping.MiscUtils;
using Shopping.Settings;

namespace ShoppingApp
{
    /// <summary>
    /// All working state lives in the controls: the name box, the category combo box (the string
    /// "Miscellaneous" at index 0, then BaseCategory objects), and the list box of barcode strings.
    /// </summary>
    public class frmCreateItem : Form, ICategoryListener
    {
        private System.Windows.Forms.Panel pnlDialogHeaderBackground;
        private System.Windows.Forms.PictureBox pctIcon;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.TextBox txtItemName;
        private System.Windows.Forms.Label lblItemCategory;
        private System.Windows.Forms.ComboBox cboItemCategory;
        private System.Windows.Forms.Label lblBarcode;
        private System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.Button btnAddBarcode;
        private System.Windows.Forms.ListBox lstBarcodes;
        private System.Windows.Forms.Button btnRemoveBarcode;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// SetSink must be called before OK succeeds, because CreateItem sends every step of the
        /// creation through this field.
        /// </summary>
        private ShoppingSink sink;

        /// <summary>
        /// The category box starts with "Miscellaneous" and every category known now; the
        /// callbacks bring in later ones.
        /// </summary>
        public frmCreateItem()
        {
            InitializeComponent();

            // Index 0 holds a plain string, not a category. CategoryAdded starts its search at 1
            // and OnVisibleChanged selects index 0, and both depend on this.
            cboItemCategory.Items.Add("Miscellaneous");
            // Each category goes through CategoryAdded, which finds its sorted place, so the order
            // of GlobalCategoryList does not matter here.
            for (int x = 0; x < GlobalCategoryList.CategoryCount; x++)
                CategoryAdded(GlobalCategoryList.GetCategoryAt(x));
        }

        private void InitializeComponent()
        {
            this.pnlDialogHeaderBackground = new System.Windows.Forms.Panel();
            this.pctIcon = new System.Windows.Forms.PictureBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.txtItemName = new System.Windows.Forms.TextBox();
            this.lblItemCategory = new System.Windows.Forms.Label();
            this.cboItemCategory = new System.Windows.Forms.ComboBox();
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
            this.lblDescription.Text = "Enter the name, category and barcodes of the new item.";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.Location = new System.Drawing.Point(12, 68);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(38, 13);
            this.lblItemName.TabIndex = 1;
            this.lblItemName.Text = "Name:";
            // 
            // txtItemName
            // 
            this.txtItemName.Location = new System.Drawing.Point(70, 65);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new System.Drawing.Size(202, 20);
            this.txtItemName.TabIndex = 2;
            // 
            // lblItemCategory
            // 
            this.lblItemCategory.AutoSize = true;
            this.lblItemCategory.Location = new System.Drawing.Point(12, 95);
            this.lblItemCategory.Name = "lblItemCategory";
            this.lblItemCategory.Size = new System.Drawing.Size(52, 13);
            this.lblItemCategory.TabIndex = 3;
            this.lblItemCategory.Text = "Category:";
            // 
            // cboItemCategory
            // 
            this.cboItemCategory.FormattingEnabled = true;
            this.cboItemCategory.Location = new System.Drawing.Point(70, 92);
            this.cboItemCategory.Name = "cboItemCategory";
            this.cboItemCategory.Size = new System.Drawing.Size(202, 21);
            this.cboItemCategory.TabIndex = 4;
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.Location = new System.Drawing.Point(12, 123);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(50, 13);
            this.lblBarcode.TabIndex = 5;
            this.lblBarcode.Text = "Barcode:";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(70, 120);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(121, 20);
            this.txtBarcode.TabIndex = 6;
            // 
            // btnAddBarcode
            // 
            this.btnAddBarcode.Location = new System.Drawing.Point(197, 119);
            this.btnAddBarcode.Name = "btnAddBarcode";
            this.btnAddBarcode.Size = new System.Drawing.Size(75, 23);
            this.btnAddBarcode.TabIndex = 7;
            this.btnAddBarcode.Text = "&Add";
            this.btnAddBarcode.UseVisualStyleBackColor = true;
            this.btnAddBarcode.Click += new System.EventHandler(this.btnAddBarcode_Click);
            // 
            // lstBarcodes
            // 
            this.lstBarcodes.FormattingEnabled = true;
            this.lstBarcodes.IntegralHeight = false;
            this.lstBarcodes.Location = new System.Drawing.Point(70, 146);
            this.lstBarcodes.Name = "lstBarcodes";
            this.lstBarcodes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBarcodes.Size = new System.Drawing.Size(121, 82);
            this.lstBarcodes.TabIndex = 8;
            // 
            // btnRemoveBarcode
            // 
            this.btnRemoveBarcode.Location = new System.Drawing.Point(197, 146);
            this.btnRemoveBarcode.Name = "btnRemoveBarcode";
            this.btnRemoveBarcode.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveBarcode.TabIndex = 9;
            this.btnRemoveBarcode.Text = "&Remove";
            this.btnRemoveBarcode.UseVisualStyleBackColor = true;
            this.btnRemoveBarcode.Click += new System.EventHandler(this.btnRemoveBarcode_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmCreateItem
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 275);
            this.Controls.Add(this.pnlDialogHeaderBackground);
            this.Controls.Add(this.lblItemName);
            this.Controls.Add(this.txtItemName);
            this.Controls.Add(this.lblItemCategory);
            this.Controls.Add(this.cboItemCategory);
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
            this.Name = "frmCreateItem";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Item";
            this.pnlDialogHeaderBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Every show starts with empty fields and "Miscellaneous" chosen.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                txtItemName.Clear();
                cboItemCategory.SelectedIndex = 0;
                txtBarcode.Clear();
                lstBarcodes.Items.Clear();
                ActiveControl = txtItemName;
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Enter in the barcode box adds the barcode instead of confirming the dialog.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Without this, Enter would go to the AcceptButton and try to create the item while
            // the typed barcode has not yet been added to the list.
            if (keyData == Keys.Enter && txtBarcode.Focused)
            {
                btnAddBarcode_Click(btnAddBarcode, EventArgs.Empty);
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void btnAddBarcode_Click(object sender, EventArgs e)
        {
            string barcode = txtBarcode.Text.Trim();

            // The checks run in this order: blank, length, duplicate. Contains compares the
            // strings exactly, so "abc" and "ABC" can both be in the list.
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
                // The box is cleared only when the barcode is accepted, so a refused barcode stays
                // in the box to be edited.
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
        /// Checks the name (not blank, at most 50 characters, not used yet) and the category text
        /// (at most 50); the first failure shows why and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtItemName.Text.Trim();
            // The category text is not checked for blank, because CreateItem treats empty text as
            // "no category".
            string category_name = cboItemCategory.Text.Trim();

            if (name.Length == 0)
            {
                MessageBox.Show("Item name cannot be blank.", "Invalid Item Name",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (name.Length > DataFileValidator.ITEM_NAME_SIZE)
            {
                MessageBox.Show("Item name cannot be more than " + DataFileValidator.ITEM_NAME_SIZE + " characters in length.", "Invalid Item Name",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (GlobalItemList.Contains(name))
            {
                MessageBox.Show("There is already an item called '" + name + "'.", "Invalid Item Name",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (category_name.Length > DataFileValidator.CATEGORY_NAME_SIZE)
            {
                // The category length is checked only after the name passes, so a bad name is
                // reported first even when the category is also too long.
                MessageBox.Show("Category name cannot be more than " + DataFileValidator.CATEGORY_NAME_SIZE + " characters in length.", "Invalid Category Name",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // CreateItem finishes before DialogResult is set, so the dialog closes only after
                // every change has been made and reported.
                CreateItem(name, category_name);
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Same steps as the add-item wizard: item, category (created when new), link, global
        /// list, then the barcodes, all in one event group.
        /// </summary>
        private void CreateItem(string name, string category_name)
        {
            sink.StartEventGroup("Item Addition");

            BaseItem item = new AccessItem(name);

            // If the lookup fails and the text is new, for example "Snacks", a category is
            // created. If the text is empty or is the reserved name in any case, bc stays null and
            // the item is linked with no category.
            BaseCategory bc = GlobalCategoryList.GetCategory(category_name);
            if (bc == null && category_name.Length > 0 &&
                !category_name.ToLower().Equals(GlobalSettings.MISC.ToLower()))
            {
                bc = new AccessCategory(category_name);
                GlobalCategoryList.AddCategory(bc);
                sink.CategoryAdded(bc, this);
                // This dialog is skipped by the event above, so it adds the category itself.
                CategoryAdded(bc);
            }

            // The link and the list entry are added before ItemAdded is sent, so anything hearing
            // about the item can already see its category link.
            GlobalItemCategoryList.AddItemCategory(new AccessItemCategory(item, bc));
            GlobalItemList.AddItem(item);
            sink.ItemAdded(item, null);

            // Barcodes are added in the order shown in the list box, and each one is reported
            // right after it is attached to the item.
            foreach (string barcode in lstBarcodes.Items)
            {
                item.AddBarcode(barcode);
                sink.ItemBarcodeAdded(item, barcode, null);
            }

            sink.StopEventGroup();
        }

        public void SetSink(ShoppingSink s)
        {
            sink = s;
        }

        /// <summary>
        /// Inserts the category in name order after "Miscellaneous", which always stays first.
        /// </summary>
        public void CategoryAdded(BaseCategory bc)
        {
            int index = 1;
            // The comparison ignores case. Example: with [Miscellaneous, Bread, Milk], adding
            // "eggs" moves past "Bread" to index 2, stops at "Milk", and is inserted at 2.
            while (index < cboItemCategory.Items.Count &&
                   string.Compare(cboItemCategory.Items[index].ToString(), bc.Name, true) < 0)
                index++;
            cboItemCategory.Items.Insert(index, bc);
        }

        public void CategoryDeleted(BaseCategory bc)
        {
            // If the category is not in the box, Remove leaves the items unchanged.
            cboItemCategory.Items.Remove(bc);
        }

        /// <summary>
        /// Taken out and put back so the new name lands in its sorted place.
        /// </summary>
        public void CategoryRenamed(BaseCategory bc, string oldName, string newName)
        {
            cboItemCategory.Items.Remove(bc);
            CategoryAdded(bc);
        }
    }
}
