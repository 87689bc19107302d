/*
 * Collects a quantity and notes for each item in a batch supplied by the caller, then passes each
 * item to the sink as a new list entry. Load fills the list box from items. Text typed into the
 * two boxes is stored per selected item in two hashtables, and a change of selection reads those
 * values back into the boxes. The enable_text_change flag keeps the dialog's own refills of the
 * boxes apart from the user's typing. Remove drops items from the box, from both tables and from
 * the caller's list, and OK walks the items that remain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Shopping.Central.Core;
using Shopping.Structures;
using Shopping.Configuration;
using Shopping.Settings;

namespace ShoppingApp
{
    public class frmAddExistingItem : Form
    {
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private ListBox lstItems;
        private GroupBox grpItems;
        private Button btnRemove;
        private TextBox txtQuantity;
        private RichTextBox rtbNotes;
        private Label lblQuantity;
        private Label lblNotes;
        private Shopping.Central.Core.ShoppingSink sink;
        private BaseShoppingList shopping_list;
        private List<BaseItem> items;
        /// <summary>
        /// Maps each item to the quantity text typed for it; an item that was never edited has no
        /// entry and is read as empty.
        /// </summary>
        private System.Collections.Hashtable htQuantity;
        private System.Collections.Hashtable htNotes;
        /// <summary>
        /// Is false while the selection handler rewrites the boxes, so the TextChanged events those
        /// writes cause are not stored as edits.
        /// </summary>
        private bool enable_text_change;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnOK = new Button();
            btnCancel = new Button();
            lstItems = new ListBox();
            grpItems = new GroupBox();
            btnRemove = new Button();
            txtQuantity = new TextBox();
            rtbNotes = new RichTextBox();
            lblQuantity = new Label();
            lblNotes = new Label();
            grpItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(291, 181);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(210, 181);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // lstItems
            // 
            lstItems.FormattingEnabled = true;
            lstItems.Location = new System.Drawing.Point(6, 19);
            lstItems.Name = "lstItems";
            lstItems.SelectionMode = SelectionMode.MultiExtended;
            lstItems.Size = new System.Drawing.Size(120, 147);
            lstItems.TabIndex = 2;
            lstItems.SelectedIndexChanged += new EventHandler(lstItems_SelectedIndexChanged);
            // 
            // grpItems
            // 
            grpItems.Controls.Add(btnRemove);
            grpItems.Controls.Add(lstItems);
            grpItems.Location = new System.Drawing.Point(12, 12);
            grpItems.Name = "grpItems";
            grpItems.Size = new System.Drawing.Size(133, 197);
            grpItems.TabIndex = 3;
            grpItems.TabStop = false;
            grpItems.Text = "Adding Items";
            // 
            // btnRemove
            // 
            btnRemove.Location = new System.Drawing.Point(52, 169);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(75, 21);
            btnRemove.TabIndex = 4;
            btnRemove.Text = "Remove";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // 
            // txtQuantity
            // 
            txtQuantity.Location = new System.Drawing.Point(212, 19);
            txtQuantity.Name = "txtQuantity";
            txtQuantity.Size = new System.Drawing.Size(154, 20);
            txtQuantity.TabIndex = 4;
            txtQuantity.TextChanged += new EventHandler(txtQuantity_TextChanged);
            // 
            // rtbNotes
            // 
            rtbNotes.Location = new System.Drawing.Point(212, 48);
            rtbNotes.Name = "rtbNotes";
            rtbNotes.Size = new System.Drawing.Size(154, 130);
            rtbNotes.TabIndex = 5;
            rtbNotes.Text = "";
            rtbNotes.TextChanged += new EventHandler(rtbNotes_TextChanged);
            // 
            // lblQuantity
            // 
            lblQuantity.AutoSize = true;
            lblQuantity.Location = new System.Drawing.Point(157, 22);
            lblQuantity.Name = "lblQuantity";
            lblQuantity.Size = new System.Drawing.Size(49, 13);
            lblQuantity.TabIndex = 6;
            lblQuantity.Text = "Quantity:";
            // 
            // lblNotes
            // 
            lblNotes.AutoSize = true;
            lblNotes.Location = new System.Drawing.Point(157, 48);
            lblNotes.Name = "lblNotes";
            lblNotes.Size = new System.Drawing.Size(38, 13);
            lblNotes.TabIndex = 7;
            lblNotes.Text = "Notes:";
            // 
            // frmAddExistingItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 221);
            this.Controls.Add(lblNotes);
            this.Controls.Add(lblQuantity);
            this.Controls.Add(rtbNotes);
            this.Controls.Add(txtQuantity);
            this.Controls.Add(grpItems);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddExistingItem";
            this.Text = "Add Item(s)";
            this.Activated += new EventHandler(frmAddExistingItem_Activated);
            grpItems.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            this.Load += new EventHandler(frmAddExistingItem_Load);
        }

        public frmAddExistingItem(BaseShoppingList l, List<BaseItem> i, ShoppingSink s)
        {
            InitializeComponent();
            shopping_list = l;
            // The list is held by reference, so items removed in this dialog are also gone from
            // the caller's list.
            items = i;
            sink = s;
            Initialise();
        }

        private void Initialise()
        {
            htQuantity = new System.Collections.Hashtable();
            htNotes = new System.Collections.Hashtable();
            enable_text_change = true;
        }

        private void frmAddExistingItem_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Resets both tables and fills the box with the same BaseItem objects, so selected entries
        /// can be used directly as table keys.
        /// </summary>
        private void frmAddExistingItem_Load(object sender, EventArgs e)
        {
            htQuantity.Clear();
            htNotes.Clear();
            lstItems.Items.Clear();
            foreach (BaseItem item in items)
            {
                lstItems.Items.Add(item);
            }
        }

        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without this guard, blanking the boxes for a three-item selection would fire
            // TextChanged and overwrite the saved quantities and notes of all three with empty
            // text.
            enable_text_change = false;
            // With exactly one item selected its saved values are shown; with none or several the
            // boxes are blanked, because several items may hold different values.
            if (lstItems.SelectedItems.Count == 1)
            {
                //Display the previous entered value for the Quantity if it exists
                if (htQuantity[lstItems.SelectedItem] != null)
                {
                    txtQuantity.Text = (string)htQuantity[lstItems.SelectedItem];
                }
                else
                {
                    txtQuantity.Text = "";
                }
                //Display the previous entered value for the Notes if it exists
                if (htNotes[lstItems.SelectedItem] != null)
                {
                    rtbNotes.Text = (string)htNotes[lstItems.SelectedItem];
                }
                else
                {
                    rtbNotes.Text = "";
                }
            }
            else
            {
                txtQuantity.Text = "";
                rtbNotes.Text = "";
            }
            enable_text_change = true;
        }

        private void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            if (enable_text_change)
            {
                // Every selected item receives the same text, so typing 2 with three items
                // selected sets all three quantities to "2".
                foreach (BaseItem item in lstItems.SelectedItems)
                {
                    htQuantity[item] = txtQuantity.Text;
                }
            }
        }

        private void rtbNotes_TextChanged(object sender, EventArgs e)
        {
            if (enable_text_change)
            {
                foreach (BaseItem item in lstItems.SelectedItems)
                {
                    htNotes[item] = rtbNotes.Text;
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(
                "Are you sure you would like to remove the selected items? All entered quantities and notes will be lost.",
                "Confirm Item Removal",
                MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // Loops over a copy, because removing entries from the list box changes
                // SelectedItems while it is being enumerated.
                foreach (BaseItem item in new System.Collections.ArrayList(lstItems.SelectedItems))
                {
                    if (htQuantity.ContainsKey(item))
                        htQuantity.Remove(item);
                    if (htNotes.ContainsKey(item))
                        htNotes.Remove(item);
                    lstItems.Items.Remove(item);
                    items.Remove(item);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string quantity;
            string notes;
            XMLListItem list_item;
            // Walks items, so only the items kept after removals are added; a missing quantity or
            // note becomes an empty string.
            foreach (BaseItem item in items)
            {
                quantity = "";
                if (htQuantity[item] != null)
                {
                    quantity = (string)htQuantity[item];
                }
                notes = "";
                if (htNotes[item] != null)
                {
                    notes = (string)htNotes[item];
                }
                // Each entry is built with no category and handed to the sink one at a time,
                // before the dialog closes.
                list_item = new XMLListItem(shopping_list, item, null, quantity, notes);
                sink.ListItemAdded(list_item, shopping_list, 0, null);
            }
            Close();
        }
    }
}
