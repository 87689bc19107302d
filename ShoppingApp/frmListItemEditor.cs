/*
 * Edits the quantity, category and notes of one list item. ShowDialog(BaseListItem) loads them;
 * OK refuses a quantity or category name over 50 characters, then sets each value that changed
 * on the item and reports it to the sink, all in one "List Item Edit" event group that is opened
 * only on the first real change. A typed category that does not exist yet is created.
 */
using System;
using System.Windows.Forms;

using Shopping.Central.Core;
using Shopping.Structures;
using Shopping.MiscUtils;
using Shopping.Settings;

namespace ShoppingApp
{
    public class frmListItemEditor : Form
    {
        private System.Windows.Forms.Panel pnlDialogHeaderBackground;
        private System.Windows.Forms.PictureBox pctIcon;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblQuantity;
        private System.Windows.Forms.TextBox txtQuantity;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.ComboBox cboCategory;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.RichTextBox rtbNotes;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// The shared event sink; every change made on OK is reported to it, and grouped through
        /// its StartEventGroup and StopEventGroup calls.
        /// </summary>
        private ShoppingSink sink;
        /// <summary>
        /// Passed on to the sink with every change, so that listener is not told.
        /// </summary>
        private IShoppingListener ignore;
        /// <summary>
        /// The list item being edited, set by ShowDialog(BaseListItem); btnOK_Click and
        /// ApplyChanges read it, so the dialog has to be opened through that overload.
        /// </summary>
        private BaseListItem item;
        /// <summary>
        /// Set once the "List Item Edit" group is open, so it is opened and closed only once.
        /// </summary>
        private bool item_edited;

        /// <summary>
        /// Both arguments are stored as given; ignore is passed on with each list item event.
        /// </summary>
        public frmListItemEditor(ShoppingSink sink, IShoppingListener ignore)
        {
            InitializeComponent();
            this.sink = sink;
            this.ignore = ignore;
        }

        private void InitializeComponent()
        {
            this.pnlDialogHeaderBackground = new System.Windows.Forms.Panel();
            this.pctIcon = new System.Windows.Forms.PictureBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.txtQuantity = new System.Windows.Forms.TextBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.cboCategory = new System.Windows.Forms.ComboBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.rtbNotes = new System.Windows.Forms.RichTextBox();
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
            // lblQuantity
            // 
            this.lblQuantity.AutoSize = true;
            this.lblQuantity.Location = new System.Drawing.Point(12, 68);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(49, 13);
            this.lblQuantity.TabIndex = 1;
            this.lblQuantity.Text = "Quantity:";
            // 
            // txtQuantity
            // 
            this.txtQuantity.Location = new System.Drawing.Point(70, 65);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Size = new System.Drawing.Size(202, 20);
            this.txtQuantity.TabIndex = 2;
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(12, 95);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(52, 13);
            this.lblCategory.TabIndex = 3;
            this.lblCategory.Text = "Category:";
            // 
            // cboCategory
            // 
            this.cboCategory.FormattingEnabled = true;
            this.cboCategory.Location = new System.Drawing.Point(70, 92);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new System.Drawing.Size(202, 21);
            this.cboCategory.TabIndex = 4;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(12, 122);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(38, 13);
            this.lblNotes.TabIndex = 5;
            this.lblNotes.Text = "Notes:";
            // 
            // rtbNotes
            // 
            this.rtbNotes.Location = new System.Drawing.Point(70, 119);
            this.rtbNotes.Name = "rtbNotes";
            this.rtbNotes.Size = new System.Drawing.Size(202, 80);
            this.rtbNotes.TabIndex = 6;
            this.rtbNotes.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 211);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 211);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmListItemEditor
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 246);
            this.Controls.Add(this.pnlDialogHeaderBackground);
            this.Controls.Add(this.lblQuantity);
            this.Controls.Add(this.txtQuantity);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.cboCategory);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.rtbNotes);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListItemEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit List Item";
            this.pnlDialogHeaderBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Loads the item into the controls and blocks until the dialog closes. The category box
        /// lists "Miscellaneous" (no category) first, then every category by name.
        /// </summary>
        public void ShowDialog(BaseListItem item)
        {
            this.item = item;

            lblDescription.Text = "Edit the quantity, category and notes of '" + item.Name + "'.";
            txtQuantity.Text = item.Quantity;
            rtbNotes.Text = item.Notes;

            // Clearing first keeps a second ShowDialog call on the same form from listing the
            // categories twice.
            cboCategory.Items.Clear();
            // With Sorted on, each added category lands in its alphabetical place by text. Turning
            // Sorted off before the Insert keeps "Miscellaneous" at index 0 instead of sorting it
            // among the names.
            cboCategory.Sorted = true;
            for (int x = 0; x < GlobalCategoryList.CategoryCount; x++)
                cboCategory.Items.Add(GlobalCategoryList.GetCategoryAt(x));
            cboCategory.Sorted = false;
            cboCategory.Items.Insert(0, "Miscellaneous");

            // An item with no category, or with a category not among the listed ones, falls back
            // to index 0, the "Miscellaneous" entry.
            if (item.Category != null && cboCategory.Items.Contains(item.Category))
                cboCategory.SelectedItem = item.Category;
            else
                cboCategory.SelectedIndex = 0;

            // The parameterless base ShowDialog blocks here, and its result is not returned to the
            // caller.
            ShowDialog();
        }

        /// <summary>
        /// A quantity or category name over 50 characters shows why and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Lengths are measured after trimming, so "  2 kg  " counts as 4 characters, the same
            // trimmed value that ApplyChanges stores.
            if (txtQuantity.Text.Trim().Length > DataFileValidator.LIST_ITEM_QUANTITY_SIZE)
            {
                MessageBox.Show("Quantity cannot be more than " + DataFileValidator.LIST_ITEM_QUANTITY_SIZE + " characters in length.", "Invalid Quantity",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (cboCategory.Text.Trim().Length > DataFileValidator.CATEGORY_NAME_SIZE)
            {
                MessageBox.Show("Category name cannot be more than " + DataFileValidator.CATEGORY_NAME_SIZE + " characters in length.", "Invalid Category Name",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Cleared before each accepted click, so a group opened by StartEdit belongs to
                // this click only.
                item_edited = false;
                ApplyChanges();
                // If nothing differed, no group was opened and none is closed, and nothing is
                // reported to the sink.
                if (item_edited)
                    sink.StopEventGroup();

                // Setting DialogResult on a modal form closes it; the two refusal branches leave
                // it unset, so the dialog stays open.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Sets and reports each value that differs from the item's.
        /// </summary>
        private void ApplyChanges()
        {
            string quantity = txtQuantity.Text.Trim();
            // A null quantity is compared as "", so an item with no quantity and an empty box do
            // not count as a change.
            if (Shopping.MiscUtils.Utils.AreObjectsDifferent(item.Quantity ?? "", quantity))
            {
                StartEdit();
                // The old value is kept before overwriting so the sink event carries both the old
                // and the new value.
                string old_quantity = item.Quantity;
                item.Quantity = quantity;
                sink.ListItemQuantityUpdated(item, old_quantity, quantity, ignore);
            }

            // Notes are not trimmed, unlike the quantity, so added trailing spaces or line breaks
            // count as a change.
            string notes = rtbNotes.Text;
            if (Shopping.MiscUtils.Utils.AreObjectsDifferent(item.Notes ?? "", notes))
            {
                StartEdit();
                string old_notes = item.Notes;
                item.Notes = notes;
                sink.ListItemNotesUpdated(item, old_notes, notes, ignore);
            }

            // GetCategory runs before the comparison and can itself open the event group and add a
            // new category. A new category name therefore yields both the category addition and
            // the category update inside the same group.
            BaseCategory bc = GetCategory();
            if (Shopping.MiscUtils.Utils.AreObjectsDifferent(item.Category, bc))
            {
                StartEdit();
                BaseCategory old_category = item.Category;
                item.Category = bc;
                // Undo and redo of this event also move the item's own category link, so the
                // edit does the same.
                BaseItemCategory ic = GlobalItemCategoryList.GetItemCategory(item.Item);
                if (ic != null)
                    ic.Category = bc;
                sink.ListItemCategoryUpdated(item, old_category, bc, ignore);
            }
        }

        /// <summary>
        /// The category named in the box: null for blank text and "Miscellaneous" (any case),
        /// otherwise the existing category of that name, or a new one that is created, stored
        /// and reported.
        /// </summary>
        private BaseCategory GetCategory()
        {
            // Trimmed, so "  Dairy " is looked up as "Dairy".
            string text = cboCategory.Text.Trim();
            if (text.Length == 0 || text.ToLower().Equals(GlobalSettings.MISC.ToLower()))
                return null;

            BaseCategory bc = GlobalCategoryList.GetCategory(text);
            if (bc == null)
            {
                // StartEdit comes before AddCategory, so the new category is created inside the
                // "List Item Edit" group rather than before it opens.
                StartEdit();
                bc = new AccessCategory(text);
                GlobalCategoryList.AddCategory(bc);
                sink.CategoryAdded(bc, null);
            }
            return bc;
        }

        /// <summary>
        /// Called once per changed value. Only the first call after btnOK_Click clears item_edited
        /// opens the group, and btnOK_Click closes it after ApplyChanges returns.
        /// </summary>
        private void StartEdit()
        {
            if (!item_edited)
            {
                sink.StartEventGroup("List Item Edit");
                item_edited = true;
            }
        }
    }
}
