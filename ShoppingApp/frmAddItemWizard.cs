/*
 * Collects one product per insert from the barcode, name, category, quantity and notes fields and
 * appends it to whichever shopping or recurring list is currently targeted. The application drives
 * the form through its listener callbacks: SetSink supplies the notification hub, and
 * ListSelected, ListOpened, ListClosed, RecurringListSelected and TabSelected track the target. An
 * insert looks up or creates the item and its category, links them, adds the barcode and appends a
 * list item, announcing all of it as one event group. It then clears the fields for the next
 * entry. Category add, delete and rename callbacks keep the category dropdown in step with the
 * global category list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Shopping.Structures;
using Shopping.Central.Core;
using Shopping.MiscUtils;
using Shopping.Settings;

namespace ShoppingApp
{
    public partial class frmAddItemWizard : Form, 
                                            Shopping.Central.Core.IShoppingListener,
                                            Shopping.Central.Core.ICategoryListener,
                                            Shopping.Central.Core.IItemListener, 
                                            Shopping.Central.Core.IApplicationListener,
                                            Shopping.Central.Core.IRecurringListListener
    {
        /// <summary>
        /// Notification hub set by SetSink; every change an insert makes is announced through it,
        /// and btnNext_Click and GetCategory use it without a null check, so SetSink must run
        /// before the first insert.
        /// </summary>
        private Shopping.Central.Core.ShoppingSink sink;
        /// <summary>
        /// Target for the Shopping tab; ListSelected and ListOpened set it and ListClosed clears
        /// it, so the latest of these calls wins.
        /// </summary>
        private BaseShoppingList selectedList;
        private BaseShoppingList selectedRecurringList;
        /// <summary>
        /// Chooses which of the two lists an insert writes to; it starts on Shopping and only
        /// TabSelected changes it.
        /// </summary>
        private ListTab selected_tab;

        #region Wizard Initialization

 

        /// <summary>
        /// Both targets start null, so Insert does nothing until the application reports a list
        /// selection.
        /// </summary>
        public frmAddItemWizard()
        {
            InitializeComponent();


            this.selectedList = null;
            this.selected_tab = ListTab.ShoppingList;
            this.selectedRecurringList = null;
        }
        #endregion

        #region Events

        private void frmAddItemWizard_Activated(object sender, EventArgs e)
        {
            
            
        }


        /// <summary>
        /// Every close path passes through here, including btnFinish2 via Finish, so declining the
        /// prompt keeps the form open with its input intact.
        /// </summary>
        private void frmAddItemWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ConfirmClosure())
                e.Cancel = true;
        }


        /// <summary>
        /// Every change to the name text rebuilds the suggestion list from item names.
        /// </summary>
        private void ddlName_TextChanged(object sender, EventArgs e)
        {
            PopulateItemsByName(this.ddlName.Text);
        }

        private void ddlName_SelectedItemChanged(object sender, Shopping.Controls.ItemChangedEventArgs e)
        {
            // Shows the warning icon for a blank name or one over 50 characters after trimming,
            // the same limits btnNext_Click enforces; for example, "   " trims to length 0 and
            // shows it.
            pctNameNotOK.Visible = this.ddlName.Text.Trim().Length == 0 || this.ddlName.Text.Trim().Length > DataFileValidator.ITEM_NAME_SIZE;

            // Picking a known item preselects the category it is already linked to; with no link
            // the category box is left as it was.
            if (e.Item != null)
            {
                BaseItemCategory ic = GlobalItemCategoryList.GetItemCategory(e.Item);

                if (ic != null)
                    this.cboCategories.SelectedItem = ic.Category;
            }
        }

        /// <summary>
        /// Checks the fields in a fixed order: name not blank, then name, category, barcode and
        /// quantity each at most 50 characters after trimming. Only the first failure is reported,
        /// in a message box, and notes have no limit. With no list set for the selected tab the
        /// click does nothing and shows no message.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if ((this.selected_tab == ListTab.ShoppingList && this.selectedList != null) ||
                (this.selected_tab == ListTab.RecurringLists && this.selectedRecurringList != null))
            {
                if (this.ddlName.Text.Trim().Length > 0)
                {
                    if (this.ddlName.Text.Trim().Length <= DataFileValidator.ITEM_NAME_SIZE)
                    {
                        if (this.cboCategories.Text.Trim().Length <= DataFileValidator.CATEGORY_NAME_SIZE)
                        {
                            if (this.txtBarcode.Text.Trim().Length <= DataFileValidator.BARCODE_SIZE)
                            {
                                if (this.txtQuantity.Text.Trim().Length <= DataFileValidator.LIST_ITEM_QUANTITY_SIZE)
                                {
                                    // Opens a group so the item, category and list-item
                                    // notifications below go out as one unit; StopEventGroup
                                    // closes it after the list item is added.
                                    this.sink.StartEventGroup("Item Addition");

                                    // Resolves the item in this order: the item picked in the
                                    // dropdown, then an existing item whose name matches the typed
                                    // text, then a new item built from the text.
                                    BaseItem b = this.ddlName.SelectedItem as BaseItem;
                                    if (b == null)
                                    {
                                        // An item found by typed name keeps its current category
                                        // link; in that case the category box only affects the
                                        // list item added below.
                                        b = GlobalItemList.GetItem(this.ddlName.Text);

                                        if (b == null)
                                        {
                                            b = new AccessItem(this.ddlName.Text);


                                            // GetCategory may itself create and announce a new
                                            // category, so it runs before the link is built.
                                            BaseCategory bc = GetCategory();
                                            // Any link already found for the new item is reused,
                                            // with only its category replaced, rather than a
                                            // second link being added.
                                            BaseItemCategory nic = GlobalItemCategoryList.GetItemCategory(b);
                                            if (nic == null)
                                            {
                                                nic = new AccessItemCategory(b, bc);
                                                GlobalItemCategoryList.AddItemCategory(nic);
                                            }
                                            else
                                                nic.Category = bc;

                                            // The item is stored and announced only after its
                                            // category link exists.
                                            GlobalItemList.AddItem(b);
                                            this.sink.ItemAdded(b, null);
                                        }
                                    }
                                    else
                                    {
                                        // For an item picked from the dropdown, the link is
                                        // created or its category overwritten with the box's
                                        // current value. Only the overwrite raises
                                        // ItemCategoryUpdated, and it passes the old category
                                        // along.
                                        BaseItemCategory nic = GlobalItemCategoryList.GetItemCategory(b);
                                        BaseCategory bc = GetCategory();
                                        if (nic == null)
                                        {
                                            nic = new AccessItemCategory(b, bc);
                                            GlobalItemCategoryList.AddItemCategory(nic);
                                        }
                                        else
                                        {
                                            BaseCategory oldCategory = nic.Category;
                                            nic.Category = bc;

                                            this.sink.ItemCategoryUpdated(b, oldCategory, nic.Category, this);

                                        }
                                    }

                                    // The barcode text is passed on every insert, whichever way
                                    // the item was found and whether or not the field is empty.
                                    b.AddBarcode(this.txtBarcode.Text);

                                    // The list item's category is looked up again by the box's
                                    // untrimmed text rather than reusing the result of
                                    // GetCategory. A tab value other than Shopping or Recurring
                                    // skips both branches, so the item is created but no list item
                                    // is added.
                                    if (this.selected_tab == ListTab.ShoppingList)
                                    {
                                        BaseListItem li = this.selectedList.AddListItem(b, GlobalCategoryList.GetCategory(this.cboCategories.Text), this.txtQuantity.Text, this.rtbNotes.Text);
                                        // ListItemCount is read after AddListItem has run, so the
                                        // reported index reflects the list after the addition.
                                        this.sink.ListItemAdded(li, this.selectedList, this.selectedList.ListItemCount, this);
                                    }
                                    else if (this.selected_tab == ListTab.RecurringLists)
                                    {
                                        BaseListItem li = this.selectedRecurringList.AddListItem(b, GlobalCategoryList.GetCategory(this.cboCategories.Text), this.txtQuantity.Text, this.rtbNotes.Text);
                                        this.sink.RecurringListItemAdded(li, this.selectedRecurringList, this.selectedRecurringList.ListItemCount, this);
                                    }

                                    // The group is closed before FileChanged, so the file change
                                    // is announced outside the item-addition group.
                                    sink.StopEventGroup();

                                    this.sink.FileChanged(null);

                                    // All fields are cleared and focus returns to the barcode box,
                                    // so the next product can be entered at once without leftover
                                    // input.
                                    this.txtBarcode.Clear();
                                    this.ddlName.SelectedItem = null;
                                    this.txtQuantity.Clear();
                                    this.cboCategories.SelectedItem = null;
                                    this.cboCategories.Text = "";
                                    this.rtbNotes.Clear();

                                    this.txtBarcode.Focus();
                                }
                                else
                                    MessageBox.Show("Quantity cannot be more than " + DataFileValidator.LIST_ITEM_QUANTITY_SIZE + " characters in length.",
                                        "Invalid Quantity", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else
                                MessageBox.Show("Barcode cannot be more than " + DataFileValidator.BARCODE_SIZE + " characters in length.",
                                    "Invalid Barcode", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                            MessageBox.Show("Category name cannot be more than " + DataFileValidator.CATEGORY_NAME_SIZE + " characters in length.",
                                "Invalid Category", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                        MessageBox.Show("Item name cannot be more than " + DataFileValidator.ITEM_NAME_SIZE + " characters in length.",
                            "Invalid Item Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                    MessageBox.Show("Item name cannot be blank.",
                        "Invalid Item Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// Returns the stored category whose name is the trimmed box text, creating, storing and
        /// announcing one when none exists. Blank text and Miscellaneous, in any letter case, are
        /// never created, so those cases return whatever the lookup gave. For example, " Dairy "
        /// with no such category adds Dairy and raises CategoryAdded.
        /// </summary>
        private BaseCategory GetCategory()
        {
            string text = this.cboCategories.Text.Trim();
            BaseCategory bc = GlobalCategoryList.GetCategory(text);
            if (bc == null && text.Length > 0 &&
                    !text.ToLower().Equals(GlobalSettings.MISC.ToLower()))
            {
                bc = new AccessCategory(text);
                GlobalCategoryList.AddCategory(bc);
                this.sink.CategoryAdded(bc, this);
            }

            return bc;
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
        }

        private void btnFinish2_Click(object sender, EventArgs e)
        {
            // Finish only requests the close; FormClosing still prompts when any field holds
            // input.
            Finish();
        }

        private void Finish()
        {
            this.Close();
        }

        #endregion

        #region Miscellaneous Methods

        /// <returns>True if closure is confirmed.</returns>
        private bool ConfirmClosure()
        {
            // IsBlank is evaluated first, so empty fields close without a prompt; otherwise only a
            // Yes answer allows the close.
            if (IsBlank() || MessageBox.Show("Are you sure you would like to exit the wizard? Any contents of the input fields will be lost.",
                    "Confirm Wizard Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                return true;

            return false;
        }

        private void txtBarcode_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtBarcode_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the name box and fills it from items carrying that barcode, so
            // a code followed by Enter leads straight to the name.
            if (e.KeyCode == Keys.Return)
            {
                this.ddlName.Focus();

                PopulateItemsByBarcode(this.txtBarcode.Text);
            }
        }

        private void frmAddItemWizard_GotFocus(object sender, EventArgs e)
        {
            
        }

        private void frmAddItemWizard_Click(object sender, EventArgs e)
        {
            
        }

        private void txtBarcode_GotFocus(object sender, EventArgs e)
        {
            
        }

        private void txtBarcode_Click(object sender, EventArgs e)
        {
            // Selecting everything on click lets a new code replace the old one instead of being
            // appended to it.
            this.txtBarcode.SelectAll();
        }

        private void cboName_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void cboCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        #endregion

        private void frmAddItemWizard_Load(object sender, EventArgs e)
        {
            
            // Clears the entry fields and focuses the barcode box each time the form loads.
            Reset();
        }

        private void btnBrowseItems_Click(object sender, EventArgs e)
        {
        }

        private void btnRemoveCategory_Click(object sender, EventArgs e)
        {
            // Clears only the selected category object; the insert reads the category from the
            // box's text.
            this.cboCategories.SelectedItem = null;
        }

        #region IShoppingListener Members

        public void ListCreated(BaseShoppingList list, int index)
        {
            
        }

        public void ListItemAdded(BaseListItem item, BaseShoppingList list, int index)
        {
            
        }

        public void GeneralListItemAdded(BaseListItem item, BaseShoppingList list, int index)
        {

        }

        public void ListItemQuantityUpdated(BaseListItem item, string oldQuantity, string newQuantity)
        {
            
        }

        public void ListItemCategoryUpdated(BaseListItem item, BaseCategory oldCategory, BaseCategory newCategory)
        {
            
        }

        public void ListItemNotesUpdated(BaseListItem item, string oldNotes, string newNotes)
        {

        }

        public void SetSink(ShoppingSink s)
        {
            this.sink = s;
        }

        public void ListSelected(BaseShoppingList list)
        {
            // Sets the same target as ListOpened.
            this.selectedList = list;
        }

        public void ListRenamed(BaseShoppingList list, string oldName, string newName)
        {

        }

        public void ListItemSelected(BaseListItem item)
        {

        }

        public void ListDeselected()
        {

        }

        public void ListItemDeselected()
        {

        }

        public void ListDeleted(BaseShoppingList list)
        {
            
        }

        public void ListItemDeleted(BaseListItem item)
        {
            
        }

        public void ListItemVisibleChanged(BaseListItem item, bool oldVisible, bool newVisible)
        {

        }

        #endregion


        /// <summary>
        /// True only when all five fields are empty after trimming, so whitespace-only input counts
        /// as empty and closing skips the prompt.
        /// </summary>
        private bool IsBlank()
        {
            return this.txtBarcode.Text.Trim().Length == 0 && 
                    this.ddlName.Text.Trim().Length == 0 && 
                    this.txtQuantity.Text.Trim().Length == 0 &&
                    this.cboCategories.Text.Trim().Length == 0 &&
                    this.rtbNotes.Text.Trim().Length == 0;
        }

        #region ICategoryListener Members

        /// <summary>
        /// Sorting is switched on for the Add so the new category lands in alphabetical place, then
        /// off so that Miscellaneous can be reinserted at index 0 instead of being sorted back into
        /// place. Removing it first avoids a duplicate entry.
        /// </summary>
        public void CategoryAdded(BaseCategory bc)
        {
            this.cboCategories.Sorted = true;
            this.cboCategories.Items.Add(bc);
            this.cboCategories.Sorted = false;


            this.cboCategories.Items.Remove("Miscellaneous");
            this.cboCategories.Items.Insert(0, "Miscellaneous");
        }

        public void CategoryDeleted(BaseCategory bc)
        {
            // Removes the entry equal to the given category object.
            this.cboCategories.Items.Remove(bc);
        }

        public void CategoryRenamed(BaseCategory bc, string oldName, string newName)
        {
            // Removes the category object, which the box holds, and adds it back under its new
            // name; where it lands follows the box's current Sorted setting.
            this.cboCategories.Items.Remove(bc);
            this.cboCategories.Items.Add(bc);
        }

        #endregion

        #region IItemListener Members


        /// <summary>
        /// Shows the name warning because the name box is emptied; the category and notes fields
        /// keep their current contents.
        /// </summary>
        private void Reset()
        {
            this.txtBarcode.Clear();
            this.ddlName.Text = "";
            this.txtQuantity.Clear();

            pctNameNotOK.Visible = true;
            this.txtBarcode.Focus();
        }

        private void PopulateItemsByName(string name)
        {
            // Whitespace-only text closes the suggestion list without clearing it. Otherwise the
            // list is rebuilt from name matches and opened only when at least one item matches.
            if (name.Trim().Length > 0)
            {
                List<BaseItem> matches = GlobalItemList.GetMatchingItemsFromName(name);

                this.ddlName.ClearItems();

                if (matches.Count > 0)
                {
                    foreach (BaseItem i in matches)
                    {
                        this.ddlName.AddItem(i);
                    }

                    this.ddlName.DroppedDown = true;
                }
                else
                    this.ddlName.DroppedDown = false;
            }
            else
                this.ddlName.DroppedDown = false;
        }

        private void PopulateItemsByBarcode(string barcode)
        {
            // When no item carries the barcode, the lookup is repeated with an empty barcode and
            // that result is shown in the same way.
            List<BaseItem> matches = GlobalItemList.GetMatchingItemsFromBarcode(barcode);

            if (matches.Count == 0)
                matches = GlobalItemList.GetMatchingItemsFromBarcode("");

            this.ddlName.ClearItems();

            // Several matches are listed for the user to choose from; exactly one match has its
            // name written straight into the box with the list closed.
            if (matches.Count > 0)
            {
                if (matches.Count > 1)
                {
                    foreach (BaseItem i in matches)
                    {
                        this.ddlName.AddItem(i);
                    }

                    this.ddlName.DroppedDown = true;
                }
                else
                {
                    this.ddlName.Text = matches[0].Name;
                    this.ddlName.DroppedDown = false;
                }
            }
            else
                this.ddlName.DroppedDown = false;
        }

        #endregion

        #region IItemListener Members


        public void ItemRefreshed(BaseItem i)
        {
            
        }

        public void ItemAdded(BaseItem i)
        {
            
        }

        public void ItemUpdated(ItemEventArgs e)
        {
            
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

        public void ItemDeleted(BaseItem i)
        {
            
        }

        public void ItemRenamed(BaseItem i, string oldName, string newName)
        {
            
        }

        public void ItemCategoryDeleted(BaseItem i, BaseCategory c)
        {
            
        }

        #endregion

        #region IApplicationListener Members

        public void ListOpened(BaseShoppingList list)
        {
            this.selectedList = list;
        }

        public void ListClosed(BaseShoppingList list)
        {
            // Clears the Shopping target whatever list is passed in.
            this.selectedList = null;
        }

        public void ListItemPaste(BaseListItem item)
        {
            
        }

        public void CategoryAddedToList(BaseShoppingList list, BaseCategory category)
        {
            
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        public void TabSelected(ListTab tab)
        {
            // The tab stored here decides which target btnNext_Click writes to.
            this.selected_tab = tab;
        }

        public void SelectionElementSelected(SelectionElement de)
        {
        }

        public void BeginLabelEdit()
        {
        }

        public void EndLabelEdit()
        {
        }

        public void ChooseRecurringLists()
        {
        }

        public void InsertItem()
        {
        }

        public void Print()
        {
        }

        public void StartPaste()
        {
        }

        public void EndPaste()
        {
        }
        #endregion

        #region IRecurringListListener Members

        public void EventGroupStarted()
        {
        }

        public void EventGroupStopped()
        {
        }

        public void RecurringListAdded(BaseShoppingList list)
        {
        }

        public void RecurringListRenamed(BaseShoppingList list, string oldName, string newName)
        {
        }

        public void RecurringListDeleted(BaseShoppingList list)
        {
        }

        public void RecurringListAddedToList(BaseShoppingList list, BaseShoppingList recurring_list, BaseShoppingList related_recurring_list)
        {
        }

        public void RecurringListRemovedFromList(BaseShoppingList list, BaseShoppingList recurring_list, BaseShoppingList related_recurring_list)
        {
        }

        public void RecurringListItemAdded(BaseListItem list_item, BaseShoppingList list, int index)
        {
        }

        public void RecurringListItemDeleted(BaseListItem list_item, BaseShoppingList list, int index)
        {
        }

        public void RecurringListSelected(BaseShoppingList list)
        {
            // Only this method sets the Recurring target, and nothing in this form clears it.
            this.selectedRecurringList = list;
        }

        #endregion
    }
}
