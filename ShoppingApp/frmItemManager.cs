/*
 * Keeps a list view of items in step with item events through two hashtables, one mapping each row
 * to its item and one mapping each item to its row. DeleteItems deletes the selected rows as a
 * single grouped step through the sink. SetSink must be called before any deletion, because
 * DeleteItems uses the sink without a null check. Rows are added by ItemAdded and removed by
 * ItemDeleted or DeleteItems, and each path updates both tables together so they mirror each
 * other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// Item event handlers
using Shopping.Central.Core;
using Shopping.Structures;

namespace ShoppingApp
{
    public class frmItemManager : System.Windows.Forms.Form, IItemListener
    {
        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ListView lsvItems;
        private System.Windows.Forms.GroupBox grpItems;
        private System.Windows.Forms.GroupBox grpSelectedItem;
        private Button btnDeleteItem;
        private IContainer components;

        private ShoppingSink sink = null;

        /// <summary>
        /// Maps each row to its item, so DeleteItems can find the item behind each selected row.
        /// </summary>
        private Hashtable htItems;
        /// <summary>
        /// Maps each item to its row, the reverse of htItems. ItemAdded uses it to skip an item
        /// already shown, and ItemDeleted uses it to find the row to remove.
        /// </summary>
        private Hashtable htListViewItems;

        #region "Form Handling"

        private void InitializeComponent()
        {
            this.lsvItems = new System.Windows.Forms.ListView();
            this.grpItems = new System.Windows.Forms.GroupBox();
            this.grpSelectedItem = new System.Windows.Forms.GroupBox();
            this.btnDeleteItem = new System.Windows.Forms.Button();
            this.grpItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // lsvItems
            // 
            this.lsvItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lsvItems.Location = new System.Drawing.Point(6, 19);
            this.lsvItems.Name = "lsvItems";
            this.lsvItems.Size = new System.Drawing.Size(268, 277);
            this.lsvItems.TabIndex = 0;
            this.lsvItems.UseCompatibleStateImageBehavior = false;
            this.lsvItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lsvItems_KeyUp);
            // 
            // grpItems
            // 
            this.grpItems.Controls.Add(this.lsvItems);
            this.grpItems.Location = new System.Drawing.Point(12, 12);
            this.grpItems.Name = "grpItems";
            this.grpItems.Size = new System.Drawing.Size(280, 302);
            this.grpItems.TabIndex = 1;
            this.grpItems.TabStop = false;
            this.grpItems.Text = "Items";
            // 
            // grpSelectedItem
            // 
            this.grpSelectedItem.Location = new System.Drawing.Point(298, 12);
            this.grpSelectedItem.Name = "grpSelectedItem";
            this.grpSelectedItem.Size = new System.Drawing.Size(231, 302);
            this.grpSelectedItem.TabIndex = 2;
            this.grpSelectedItem.TabStop = false;
            this.grpSelectedItem.Text = "Selected Item";
            // 
            // btnDeleteItem
            // 
            this.btnDeleteItem.Location = new System.Drawing.Point(12, 320);
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteItem.TabIndex = 3;
            this.btnDeleteItem.Text = "Delete Item";
            this.btnDeleteItem.UseVisualStyleBackColor = true;
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // ItemManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 355);
            this.Controls.Add(this.btnDeleteItem);
            this.Controls.Add(this.grpSelectedItem);
            this.Controls.Add(this.grpItems);
            this.Name = "ItemManager";
            this.Text = "Item Manager";
            this.grpItems.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        public frmItemManager()
        {
            InitializeComponent();

            this.htItems = new Hashtable();
            this.htListViewItems = new Hashtable();
        }

        #endregion

        #region "Button and io handlers"
        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            DeleteItems();
        }

        private void lsvItems_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteItems();
            }
        }
        #endregion

        // Interface Event handlers
        #region "Event handling"
        public void ItemRefreshed(BaseItem i)
        {

        }

        public void ItemAdded(BaseItem i)
        {
            // A duplicate add leaves the list unchanged, so each item has at most one row.
            if (!this.htListViewItems.Contains(i))
            {
                ListViewItem lvi = new ListViewItem(i.Name);
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, i.Name));
                this.lsvItems.Items.Add(lvi);

                this.htItems.Add(lvi, i);
                this.htListViewItems.Add(i, lvi);
            }
        }

        public void ItemBarcodeUpdated(BaseItem i, string oldBarcode, string newBarcode)
        {

        }

        public void ItemBarcodeAdded(BaseItem i, string barcode)
        {

        }

        public void ItemBarcodeDeleted(BaseItem i, string barcode)
        {

        }

        public void ItemCategoryUpdated(BaseItem i, BaseCategory oldCategory, BaseCategory newCategory)
        {

        }

        public void ItemUpdated(ItemEventArgs e)
        {

        }

        public void ItemDeleted(BaseItem i)
        {
            ListViewItem lvi = (ListViewItem)this.htListViewItems[i];
            // An item with no row, because it was never added or was already removed, gives null
            // from the Hashtable indexer and is ignored.
            if (lvi != null)
            {
                lvi.Remove();
                this.htItems.Remove(lvi);
                this.htListViewItems.Remove(i);
            }
        }

        public void ItemRenamed(BaseItem i, string oldName, string newName)
        {

        }

        public void ItemCategoryDeleted(BaseItem i, BaseCategory c)
        {

        }
        #endregion

        #region "Application Code"
        public void SetSink(ShoppingSink s)
        {
            this.sink = s;
        }

        private void DeleteItems()
        {
            if (MessageBox.Show("Are you sure you would like to delete the selected items? All related items will be removed from their respective lists.", "Confirm Item Deletion", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Every deletion up to StopEventGroup is gathered under this group name, so the
                // whole batch becomes one undo step.
                sink.StartEventGroup("Item Deletion");
                BaseItem i;
                foreach (ListViewItem lvi in lsvItems.SelectedItems)
                {
                    i = (BaseItem)this.htItems[lvi];
                    GlobalItemList.RemoveItem(i);
                    i.DeleteMe();
                    // The row is removed right here, and the null check in ItemDeleted makes any
                    // later notification for the same item do nothing.
                    sink.ItemDeleted(i, this);
                    lvi.Remove();
                    this.htItems.Remove(lvi);
                    this.htListViewItems.Remove(i);
                }
                sink.StopEventGroup();
                sink.UpdateUndoRedoStatus(null);
            }
        }

        #endregion

    }
}
