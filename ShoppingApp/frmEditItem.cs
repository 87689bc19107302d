/*
 * Edits an existing item in a modal dialog. ShowDialog(BaseItem) loads the item's name, category
 * and barcodes into the controls. Ok validates the input, compares the form against the item,
 * applies each difference to the item and the global lists, and reports it to the sink. Every
 * reported change goes into one "Item Edit" event group, which is opened only on the first real
 * change. has_changed and ask_for_confirmation decide whether closing asks before discarding
 * edits, and SetSink must be called before Ok can run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
 
using Shopping.Central.Core;
using Shopping.Structures;
using Shopping.MiscUtils;

using Utils = Shopping.MiscUtils.Utils;

namespace ShoppingApp
{
	public class frmEditItem: Form, ICategoryListener
	{
		private IContainer components;
		private PictureBox pctIcon;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Panel pnlDialogHeaderBackground;
        private System.Windows.Forms.Button btnAddBarcode;
        private System.Windows.Forms.Panel pnlAdditionalControls;
        private System.Windows.Forms.Button btnRemoveBarcode;
        private System.Windows.Forms.ListBox lstBarcodes;
        private System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.Label lblBarcode;
        private System.Windows.Forms.ToolTip tltExpandContract;
        private System.Windows.Forms.PictureBox pctContract;
        private System.Windows.Forms.PictureBox pctExpand;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblItemCategory;
        private System.Windows.Forms.ComboBox cboItemCategory;
        private System.Windows.Forms.TextBox txtItemName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblItemName;

		/// <summary>
		/// The item being edited, set by ShowDialog; Ok changes this object in place rather than
		/// building a copy.
		/// </summary>
		private BaseItem item;
		private ShoppingSink sink;

		/// <summary>
		/// Switched off only for the Close call inside Ok, so a validated save closes without the
		/// discard prompt.
		/// </summary>
		private bool ask_for_confirmation;
		/// <summary>
		/// Dirty flag set by the edit handlers; it is cleared again after the controls are filled,
		/// because setting them in code fires the same handlers.
		/// </summary>
		private bool has_changed;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The barcode panel and pctContract start hidden, and both icons sit at the same spot, so
        /// only one of them is shown at a time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditItem));
            this.lblDescription = new System.Windows.Forms.Label();
            this.pnlDialogHeaderBackground = new System.Windows.Forms.Panel();
            this.pctIcon = new System.Windows.Forms.PictureBox();
            this.btnAddBarcode = new System.Windows.Forms.Button();
            this.pnlAdditionalControls = new System.Windows.Forms.Panel();
            this.btnRemoveBarcode = new System.Windows.Forms.Button();
            this.lstBarcodes = new System.Windows.Forms.ListBox();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.lblBarcode = new System.Windows.Forms.Label();
            this.tltExpandContract = new System.Windows.Forms.ToolTip(this.components);
            this.pctContract = new System.Windows.Forms.PictureBox();
            this.pctExpand = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblItemCategory = new System.Windows.Forms.Label();
            this.cboItemCategory = new System.Windows.Forms.ComboBox();
            this.txtItemName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblItemName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).BeginInit();
            this.pnlAdditionalControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctExpand)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.Color.White;
            this.lblDescription.Location = new System.Drawing.Point(41, 9);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(231, 38);
            this.lblDescription.TabIndex = 17;
            this.lblDescription.Text = "Enter the name and category that you would like to give the edited item item.";
            // 
            // pnlDialogHeaderBackground
            // 
            this.pnlDialogHeaderBackground.BackColor = System.Drawing.Color.White;
            this.pnlDialogHeaderBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlDialogHeaderBackground.Name = "pnlDialogHeaderBackground";
            this.pnlDialogHeaderBackground.Size = new System.Drawing.Size(287, 55);
            this.pnlDialogHeaderBackground.TabIndex = 19;
            // 
            // pctIcon
            // 
            this.pctIcon.Image = global::ShoppingApp.Properties.Resources.Item;
            this.pctIcon.Location = new System.Drawing.Point(19, 12);
            this.pctIcon.Name = "pctIcon";
            this.pctIcon.Size = new System.Drawing.Size(16, 16);
            this.pctIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pctIcon.TabIndex = 18;
            this.pctIcon.TabStop = false;
            // 
            // btnAddBarcode
            // 
            this.btnAddBarcode.Location = new System.Drawing.Point(182, 3);
            this.btnAddBarcode.Name = "btnAddBarcode";
            this.btnAddBarcode.Size = new System.Drawing.Size(75, 20);
            this.btnAddBarcode.TabIndex = 15;
            this.btnAddBarcode.Text = "Add";
            this.btnAddBarcode.UseVisualStyleBackColor = true;
            this.btnAddBarcode.Click += new System.EventHandler(this.btnAddBarcode_Click);
            // 
            // pnlAdditionalControls
            // 
            this.pnlAdditionalControls.Controls.Add(this.btnAddBarcode);
            this.pnlAdditionalControls.Controls.Add(this.btnRemoveBarcode);
            this.pnlAdditionalControls.Controls.Add(this.lstBarcodes);
            this.pnlAdditionalControls.Controls.Add(this.txtBarcode);
            this.pnlAdditionalControls.Controls.Add(this.lblBarcode);
            this.pnlAdditionalControls.Location = new System.Drawing.Point(12, 112);
            this.pnlAdditionalControls.Name = "pnlAdditionalControls";
            this.pnlAdditionalControls.Size = new System.Drawing.Size(260, 146);
            this.pnlAdditionalControls.TabIndex = 28;
            this.pnlAdditionalControls.Visible = false;
            // 
            // btnRemoveBarcode
            // 
            this.btnRemoveBarcode.Enabled = false;
            this.btnRemoveBarcode.Location = new System.Drawing.Point(182, 113);
            this.btnRemoveBarcode.Name = "btnRemoveBarcode";
            this.btnRemoveBarcode.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveBarcode.TabIndex = 14;
            this.btnRemoveBarcode.Text = "Remove";
            this.btnRemoveBarcode.UseVisualStyleBackColor = true;
            this.btnRemoveBarcode.Click += new System.EventHandler(this.btnRemoveBarcode_Click);
            // 
            // lstBarcodes
            // 
            this.lstBarcodes.FormattingEnabled = true;
            this.lstBarcodes.Location = new System.Drawing.Point(56, 29);
            this.lstBarcodes.Name = "lstBarcodes";
            this.lstBarcodes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBarcodes.Size = new System.Drawing.Size(201, 82);
            this.lstBarcodes.TabIndex = 13;
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(56, 3);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(123, 20);
            this.txtBarcode.TabIndex = 12;
            this.txtBarcode.TextChanged += new System.EventHandler(this.txtBarcode_TextChanged);
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcode_KeyPress);
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.Location = new System.Drawing.Point(0, 6);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(50, 13);
            this.lblBarcode.TabIndex = 12;
            this.lblBarcode.Text = "Barcode:";
            // 
            // pctContract
            // 
            this.pctContract.Image = global::ShoppingApp.Properties.Resources.contract;
            this.pctContract.Location = new System.Drawing.Point(256, 119);
            this.pctContract.Name = "pctContract";
            this.pctContract.Size = new System.Drawing.Size(16, 16);
            this.pctContract.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pctContract.TabIndex = 27;
            this.pctContract.TabStop = false;
            this.tltExpandContract.SetToolTip(this.pctContract, "Contract dialog contents.");
            this.pctContract.Visible = false;
            this.pctContract.Click += new System.EventHandler(this.pctContract_Click);
            // 
            // pctExpand
            // 
            this.pctExpand.Image = global::ShoppingApp.Properties.Resources.expand1;
            this.pctExpand.Location = new System.Drawing.Point(256, 119);
            this.pctExpand.Name = "pctExpand";
            this.pctExpand.Size = new System.Drawing.Size(16, 16);
            this.pctExpand.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pctExpand.TabIndex = 26;
            this.pctExpand.TabStop = false;
            this.tltExpandContract.SetToolTip(this.pctExpand, "Expand dialog contents.");
            this.pctExpand.Click += new System.EventHandler(this.pctExpand_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 141);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblItemCategory
            // 
            this.lblItemCategory.AutoSize = true;
            this.lblItemCategory.Location = new System.Drawing.Point(12, 88);
            this.lblItemCategory.Name = "lblItemCategory";
            this.lblItemCategory.Size = new System.Drawing.Size(52, 13);
            this.lblItemCategory.TabIndex = 23;
            this.lblItemCategory.Text = "Category:";
            // 
            // cboItemCategory
            // 
            this.cboItemCategory.FormattingEnabled = true;
            this.cboItemCategory.Items.AddRange(new object[] {
            "Miscellaneous"});
            this.cboItemCategory.Location = new System.Drawing.Point(70, 85);
            this.cboItemCategory.Name = "cboItemCategory";
            this.cboItemCategory.Size = new System.Drawing.Size(202, 21);
            this.cboItemCategory.Sorted = true;
            this.cboItemCategory.TabIndex = 22;
            this.cboItemCategory.SelectedIndexChanged += new System.EventHandler(this.cboItemCategory_SelectedIndexChanged);
            this.cboItemCategory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboItemCategory_KeyPress);
            // 
            // txtItemName
            // 
            this.txtItemName.Location = new System.Drawing.Point(70, 59);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new System.Drawing.Size(202, 20);
            this.txtItemName.TabIndex = 21;
            this.txtItemName.TextChanged += new System.EventHandler(this.txtItemName_TextChanged);
            this.txtItemName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtItemName_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 141);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 25;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.Location = new System.Drawing.Point(12, 58);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(38, 13);
            this.lblItemName.TabIndex = 24;
            this.lblItemName.Text = "Name:";
            // 
            // frmEditItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 175);
            this.Controls.Add(this.pnlAdditionalControls);
            this.Controls.Add(this.pctContract);
            this.Controls.Add(this.pctExpand);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblItemCategory);
            this.Controls.Add(this.cboItemCategory);
            this.Controls.Add(this.txtItemName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblItemName);
            this.Controls.Add(this.pctIcon);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.pnlDialogHeaderBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Item";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmEditItem_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditItem_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.pnlAdditionalControls.ResumeLayout(false);
            this.pnlAdditionalControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctExpand)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		/// <summary>
		/// Initialise runs after InitializeComponent so the flags start in their default state.
		/// </summary>
		public frmEditItem()
		{
            InitializeComponent();
            Initialise();
		}

		/// <summary>
		/// Grows the form and swaps the icon so the visible one always offers the opposite action.
		/// </summary>
		private void pctExpand_Click(object sender, EventArgs e)
		{
			ExpandContract();
			pctExpand.Visible = false;
			pctContract.Visible = true;
		}
		
		private void pctContract_Click(object sender, EventArgs e)
		{
			ExpandContract();
			pctExpand.Visible = true;
			pctContract.Visible = false;
		}
				
		private void frmEditItem_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Escape key
			if (e.KeyChar == 27)
				this.Close();
		}
		
		/// <summary>
		/// Enter submits through Ok; Escape (27) closes through FormClosing, so unsaved edits still
		/// get the prompt.
		/// </summary>
		private void txtItemName_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				Ok();
			else if (e.KeyChar == 27)
				this.Close();
		}

        private void cboItemCategory_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                Ok();
            else if (e.KeyChar == 27)
                this.Close();
        }

		/// <summary>
		/// Answering No sets e.Cancel, which keeps the dialog open with its edits. Cancel, Escape
		/// and the title bar all come through here.
		/// </summary>
		private void frmEditItem_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (has_changed && ask_for_confirmation)
			{
				if (MessageBox.Show("Are you sure you would like to" +
				                    " cancel? Any information you" +
				                    " have entered will be discarded.",
				                    "Confirm Cancel", MessageBoxButtons.YesNo,
				                    MessageBoxIcon.Question) == DialogResult.No)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Fires for changes made in code too, which is why Reset and ShowDialog clear has_changed
		/// after setting Text.
		/// </summary>
		private void txtItemName_TextChanged(object sender,
		                                     EventArgs e)
		{
			has_changed = true;
		}

		private void cboItemCategory_SelectedIndexChanged(object sender,
		                                                  EventArgs e)
		{
			has_changed = true;
		}

		private void txtBarcode_TextChanged(object sender,
		                                    EventArgs e)
		{
			has_changed = true;
		}
		
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Ok();
		}

		/// <summary>
		/// In the barcode box, Enter adds the barcode to the list instead of submitting the whole
		/// form.
		/// </summary>
		private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				AddBarcode();
			else if (e.KeyChar == 27)
				this.Close();
		}

		private void btnAddBarcode_Click(object sender, EventArgs e)
		{
			AddBarcode();
		}
		
		private void Initialise()
		{
			ask_for_confirmation = true;
			has_changed = false;
		}
		
		/// <summary>
		/// has_changed is cleared last, since clearing the text boxes and changing the selection
		/// above set it to true.
		/// </summary>
		private void Reset()
		{
			txtItemName.Text = "";
			if (cboItemCategory.Items.Count > 0)
				cboItemCategory.SelectedIndex = 0;
			txtBarcode.Text = "";
			lstBarcodes.Items.Clear();
			has_changed = false;
		}

		/// <summary>
		/// A height of exactly 201 means collapsed; any other height collapses the form. For
		/// example, at 201 the form becomes 351, the buttons move from 141 to 291 and the icons
		/// from 119 to 271.
		/// </summary>
		private void ExpandContract()
		{
			if (this.Height == 201)
			{
				this.Height = 351;
				btnOK.Top = 291;
				btnCancel.Top = 291;
				pctContract.Top = 271;
				pctExpand.Top = 271;
				pnlAdditionalControls.Visible = true;
			}
			else
			{
				this.Height = 201;
				btnOK.Top = 141;
				btnCancel.Top = 141;
				pctContract.Top = 119;
				pctExpand.Top = 119;
				pnlAdditionalControls.Visible = false;
			}
		}

		/// <summary>
		/// Hides Form.ShowDialog and blocks until the form closes. The combo box defaults to index
		/// 0, and is then moved to the item's own category if one is recorded.
		/// </summary>
		new public void ShowDialog(BaseItem i)
		{
			this.item = i;
			
			Reset();
			txtItemName.Text = i.Name;

			if (cboItemCategory.Items.Count > 0)
			{
				cboItemCategory.SelectedIndex = 0;
				BaseItemCategory ic =
				    GlobalItemCategoryList.GetItemCategory(i);
				
				if (ic != null && ic.Category != null)
					cboItemCategory.SelectedItem = ic.Category;
			}

			txtBarcode.Text = "";
			lstBarcodes.Items.Clear();
			for (int x = 0; x < item.BarcodeCount; x++)
				lstBarcodes.Items.Add(item.GetBarcodeAt(x));
			btnRemoveBarcode.Enabled = lstBarcodes.Items.Count > 0;

			// Reset last, after all the control updates above have marked the form as changed.
			has_changed = false;
			ShowDialog();
		}

		public void CategoryAdded(BaseCategory bc)
		{
			// Have to do this to prevent 'Miscellaneous'
			// being sorted into place
			cboItemCategory.Items.Remove("Miscellaneous");
			cboItemCategory.Sorted = true;
			// With Sorted on, Add puts the category in alphabetical order among the others.
			cboItemCategory.Items.Add(bc);
			// Sorted is turned off before the Insert so "Miscellaneous" stays pinned at index 0.
			cboItemCategory.Sorted = false;
			cboItemCategory.Items.Insert(0, "Miscellaneous");
		}

		public void CategoryDeleted(BaseCategory bc)
		{
			cboItemCategory.Items.Remove(bc);
		}

		/// <summary>
		/// Removing and re-adding the renamed category moves it to its new alphabetical place.
		/// </summary>
		public void CategoryRenamed(BaseCategory bc,
		                            string oldName,
		                            string newName)
		{
			// Have to do this to prevent 'Miscellaneous'
			// being sorted into place
			cboItemCategory.Items.Remove("Miscellaneous");
			cboItemCategory.Items.Remove(bc);

			cboItemCategory.Sorted = true;
			cboItemCategory.Items.Add(bc);
			cboItemCategory.Sorted = false;
			cboItemCategory.Items.Insert(0, "Miscellaneous");
		}
		
		public void SetSink(ShoppingSink s)
		{
			sink = s;
		}

		private void AddBarcode()
		{
			string barcode = txtBarcode.Text.Trim();

			if (barcode.Length > 0)
			{
				lstBarcodes.Items.Add(barcode);
				btnRemoveBarcode.Enabled = true;
				txtBarcode.Clear();
				has_changed = true;
			}
			else
			{
				MessageBox.Show("Barcode cannot be blank.",
				                "Invalid Barcode", MessageBoxButtons.OK,
				                MessageBoxIcon.Warning);
			}
		}

		private void btnRemoveBarcode_Click(object sender, EventArgs e)
		{
			RemoveBarcode();
		}
		
		/// <summary>
		/// Asks for confirmation, then removes every selected barcode.
		/// </summary>
		private void RemoveBarcode()
		{
			if (lstBarcodes.SelectedItems.Count > 0)
			{
				// Confirm the deletion
				DialogResult dr =
				    MessageBox.Show(
				        "Are you sure you would like to remove the selected barcodes?",
				        "Confirm Barcode Removal",
				        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dr == DialogResult.Yes)
				{
					// Selected items are copied first, because removing from Items changes
					// SelectedItems while it is being walked.
					List<object> l = new List<object>();
					
					for (int x = 0; x < lstBarcodes.SelectedItems.Count; x++)
					{
						l.Add(lstBarcodes.SelectedItems[x]);
					}
						
					foreach (object s in l)
						lstBarcodes.Items.Remove(s);

					btnRemoveBarcode.Enabled = lstBarcodes.Items.Count > 0;
					has_changed = true;
				}
			}
			else
			{
				MessageBox.Show("There are no barcodes selected to delete." +
				                " Please select one or more barcodes first.",
				                "No Selected Barcodes", MessageBoxButtons.OK,
				                MessageBoxIcon.Warning);
			}
		}
		
		/// <summary>
		/// Checks in this order: name not blank, name up to 50 characters, category text up to 50,
		/// and the barcode box up to 50. The first failure shows its message, changes nothing and
		/// keeps the dialog open; for example, a 51-character name stops here.
		/// </summary>
		private void Ok()
		{
			bool ok_to_close = true;
			
			string item_name = txtItemName.Text.Trim();
			if (item_name.Length > 0)
			{
				if (item_name.Length <= DataFileValidator.ITEM_NAME_SIZE)
				{
					if (cboItemCategory.Text.Trim().Length <= DataFileValidator.CATEGORY_NAME_SIZE)
					{
						if (txtBarcode.Text.Trim().Length <= DataFileValidator.BARCODE_SIZE)
						{
							BaseCategory bc = null;
							bool item_edited = false;
							
							// Need to do the rename before the item is resorted
							if (!item.Name.Equals(item_name))
							{
								if (!item_edited)
								{
									sink.StartEventGroup("Item Edit");
									item_edited = true;
								}
								
								string old_name = item.Name;
								item.Name = item_name;
								
								sink.ItemRenamed(item, old_name, item.Name,
								                 null);
							}

							// Only the exact text "Miscellaneous" maps to no category; blank text
							// also leaves bc null.
							if (cboItemCategory.Text.Equals("Miscellaneous"))
								bc = null;
							else
							{
								if (cboItemCategory.Text.Trim().Length > 0)
								{
									// Check to see if the category exists
									bc =
									    GlobalCategoryList.GetCategory(cboItemCategory.Text);
									if (bc == null)
									{
										// Doesn't exist, so create it
										bc = new AccessCategory(cboItemCategory.Text);
										
										// Add it to the global category lists
										GlobalCategoryList.AddCategory(bc);
										
										if (!item_edited)
										{
											sink.StartEventGroup("Item Edit");
											item_edited = true;
										}
										
										sink.CategoryAdded(bc, null);
									}
								}
							}
							
							BaseItemCategory ic =
							    GlobalItemCategoryList.GetItemCategory(item);
							// The category assignment is updated and reported only when the old
							// and new categories differ.
							if (Utils.
							    AreObjectsDifferent(ic.Category, bc))
							{
								if (!item_edited)
								{
									sink.StartEventGroup("Item Edit");
									item_edited = true;
								}
								
								BaseCategory old_category = ic.Category;
								
								ic.Category = bc;
								
								sink.ItemCategoryUpdated(item, old_category,
								                         ic.Category, null);
							}

							// Barcodes are compared in two passes. For example, if the item has A
							// and B and the list shows B and C, A is removed and C is added.
							// Removals are gathered before any change, so the index loop over the
							// item's barcodes is not disturbed.
							List<string> remove_barcodes =
							    new List<string>();
							// Discover which barcodes to remove
							// that were not present on the form
							for (int x = 0; x < item.BarcodeCount; x++)
							{
								string barcode = item.GetBarcodeAt(x);

								if (!lstBarcodes.Items.Contains(barcode))
									remove_barcodes.Add(barcode);
							}
							
							// Remove the barcodes
							if (remove_barcodes.Count > 0)
							{
								if (!item_edited)
								{
									sink.StartEventGroup("Item Edit");
									item_edited = true;
								}
								
								foreach (string s in remove_barcodes)
								{
									item.RemoveBarcode(s);
									sink.ItemBarcodeDeleted(item, s, null);
								}
							}
							
							// Add in new barcodes from the form
							foreach (string barcode in lstBarcodes.Items)
							{
								if (!item.ContainsBarcode(barcode))
								{
									if (!item_edited)
									{
										sink.StartEventGroup("Item Edit");
										item_edited = true;
									}
									
									item.AddBarcode(barcode);
									sink.ItemBarcodeAdded(item, barcode, null);
								}
							}
						}
						else
						{
							ok_to_close = false;
							MessageBox.
							    Show("Barcode cannot be more than " +
							         DataFileValidator.BARCODE_SIZE +
							         " characters in length.",
							         "Invalid Barcode",
							         MessageBoxButtons.OK,
							         MessageBoxIcon.Warning);
						}
					}
					else
					{
						ok_to_close = false;
						MessageBox.Show("Category name cannot be more than " +
						                DataFileValidator.CATEGORY_NAME_SIZE +
						                " characters in length.",
						                "Invalid Category Name",
						                MessageBoxButtons.OK,
						                MessageBoxIcon.Warning);
					}
				}
				else
				{
					ok_to_close = false;
					MessageBox.Show("Item name cannot be more than " +
					                DataFileValidator.ITEM_NAME_SIZE +
					                " characters in length.",
					                "Invalid Item Name", MessageBoxButtons.OK,
					                MessageBoxIcon.Warning);
				}
			}
			else
			{
				ok_to_close = false;
				MessageBox.Show("Item name cannot be blank.",
				                "Invalid Item Name", MessageBoxButtons.OK,
				                MessageBoxIcon.Warning);
			}
			
			// Called on every path, including failed validation.
			sink.StopEventGroup();
			
			if (ok_to_close)
			{
				// The flag is restored after Close so the confirmation works again when the dialog
				// is reused for another item.
				ask_for_confirmation = false;
				this.Close();
				ask_for_confirmation = true;
			}
		}
	}
}
