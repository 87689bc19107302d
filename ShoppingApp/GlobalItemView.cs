/*
 * Shows every item in the global item list as a grouped, filterable list view and turns user
 * actions on it into calls on the shared ShoppingSink. Typing in the query box rebuilds the view
 * through PopulateItems, which feeds each global item to ItemAdded; ItemAdded applies the
 * name-or-barcode filter and files the row under a group for the item's category. Two hashtables
 * map rows to items and items to rows, and the sink's listener callbacks (rename, delete, category
 * change) keep them in step with the model. The open shopping list, the selected recurring list
 * and the active tab are tracked from sink callbacks, and they decide where Enter, double-click
 * and "Add to List" put new list items. SetSink must be called before any user interaction,
 * because almost every handler calls through the sink.
 */
using Shopping.Central.Core;
using Shopping.MiscUtils;
using Shopping.Settings;
using Shopping.Structures;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
namespace ShoppingApp
{
    public partial class GlobalItemView : UserControl, IItemListener, IShoppingListener, IRecurringListListener, IApplicationListener, ICategoryListener
    {
        /// <summary>
        /// Null until SetSink runs; nearly every handler dereferences it, so SetSink must come
        /// first.
        /// </summary>
        private ShoppingSink sink;
        /// <summary>
        /// Maps each shown BaseItem to its ListViewItem; it is the reverse of htItems, and the two
        /// are always filled and emptied together.
        /// </summary>
        private Hashtable htListViewItems;
        /// <summary>
        /// Maps each ListViewItem back to its BaseItem, so that selected rows can be turned into
        /// model items.
        /// </summary>
        private Hashtable htItems;
        /// <summary>
        /// currentList follows ListOpened and ListClosed; currentRecurringList follows
        /// RecurringListSelected. Either may be null.
        /// </summary>
        private BaseShoppingList currentList, currentRecurringList;
        /// <summary>
        /// Chooses whether added items go to currentList or to currentRecurringList.
        /// </summary>
        private ListTab currentTab;
        /// <summary>
        /// Maps a category object to its ListViewGroup, with the key "" for items that have no
        /// category. It is never cleared, so groups are reused across rebuilds.
        /// </summary>
        private Hashtable htListViewGroups;
        /// <summary>
        /// Created once in SetSink and reused for every Edit command.
        /// </summary>
        private frmEditItem edit_item_form;
        private StatusTextStore status_text_store;
        // used to determine label editing.
        private bool editingLabel;
        /// <summary>
        /// Only local state is set up here; the sink arrives later through SetSink.
        /// </summary>
        public GlobalItemView()
        {
            InitializeComponent();
            htListViewItems = new Hashtable();
            htItems = new Hashtable();
            htListViewGroups = new Hashtable();
            currentRecurringList = null;
            // Starts on the current-list tab until TabSelected reports otherwise.
            currentTab = ListTab.ShoppingList;
            // The clipboard can change outside this control, so Paste availability is re-checked
            // every time the message loop goes idle.
            Application.Idle += (Application_Idle);
            status_text_store = new StatusTextStore();
            StoreStatusMessages();
            this.editingLabel = false;
        }
        /// <summary>
        /// Pairs each context-menu entry with the status-bar text that its MouseEnter handler later
        /// fetches from the store.
        /// </summary>
        private void StoreStatusMessages()
        {
            this.status_text_store.StoreMenuItemMessage(
                this.mnuAddItem, "Adds the selected item(s) to the currently open shopping list.");
            this.status_text_store.StoreMenuItemMessage(
                this.mnuItemCut, "Deletes the selected item(s) and puts it on the clipboard.");
            this.status_text_store.StoreMenuItemMessage(
                this.mnuItemCopy, "Copies the selected items(s) onto the clipboard.");
            this.status_text_store.StoreMenuItemMessage(
                this.mnuItemPaste, "Pastes a copy of the item(s) on the clipboard.");
            this.status_text_store.StoreMenuItemMessage(
                this.mnuEditItem, "Allows the name, category and barcodes to be modified for the selected item.");
            this.status_text_store.StoreMenuItemMessage(
                this.mnuRenameItem, "Selects the current item for renaming.");
            this.status_text_store.StoreMenuItemMessage(
                this.mnuItemCreate, "Allows the creation of a new item.");
            this.status_text_store.StoreMenuItemMessage(
                this.mnuDeleteItem, "Deletes the selected item(s).");
        }
        /// <summary>
        /// Enter adds the typed text to the open shopping list, first creating a global item with
        /// no category when no item has that name. Empty or all-blank input, or no open list,
        /// does nothing.
        /// </summary>
        private void txtQuery_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string text = this.txtQuery.Text.Trim();
                if (text.Length > 0 && this.currentList != null)
                {
                    // Groups the possible item creation and the list addition together as one
                    // event group on the sink.
                    this.sink.StartEventGroup();
                    BaseItem item = GlobalItemList.GetItem(text);
                    if (item == null)
                    {
                        item = new AccessItem(text);
                        GlobalItemList.AddItem(item);
                        // A new item gets a category entry with a null category, so the
                        // GetItemCategory lookup below finds an entry for it.
                        GlobalItemCategoryList.AddItemCategory(
                            new AccessItemCategory(item, null));
                        this.sink.ItemAdded(item, null);
                    }
                    BaseItemCategory ic = GlobalItemCategoryList.GetItemCategory(item);
                    // Uses the default quantity and empty notes. This path always targets
                    // currentList, whatever tab is active.
                    BaseListItem target = new XMLListItem(this.currentList,
                        item, ic.Category, GlobalSettings.DefaultListItemQuantity, "");
                    this.currentList.AddListItem(target);
                    this.sink.ListItemAdded(target, this.currentList,
                        this.currentList.IndexOf(target), null);
                    this.sink.StopEventGroup();
                }
            }
        }
        /// <summary>
        /// Each MouseEnter/MouseLeave pair shows the stored help text for its menu entry in the
        /// status bar and clears it again with an empty string.
        /// </summary>
        private void mnuAddItem_MouseEnter(object sender, EventArgs e)
        {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuAddItem), null);
        }
        private void mnuAddItem_MouseLeave(object sender, EventArgs e)
        {
            this.sink.TextUpdated(string.Empty, null);
        }
        private void mnuItemCut_MouseEnter(object sender, EventArgs e)
        {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuItemCut), null);
        }
        private void mnuItemCut_MouseLeave(object sender, EventArgs e)
        {
            this.sink.TextUpdated(string.Empty, null);
        }
        private void mnuItemCopy_MouseEnter(object sender, EventArgs e)
        {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuItemCopy), null);
        }
        private void mnuItemCopy_MouseLeave(object sender, EventArgs e)
        {
            this.sink.TextUpdated(string.Empty, null);
        }
        private void mnuItemPaste_MouseEnter(object sender, EventArgs e)
        {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuItemPaste), null);
        }
        private void mnuItemPaste_MouseLeave(object sender, EventArgs e)
        {
            this.sink.TextUpdated(string.Empty, null);
        }
        private void mnuEditItem_MouseEnter(object sender, EventArgs e)
        {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuEditItem), null);
        }
        private void mnuEditItem_MouseLeave(object sender, EventArgs e)
        {
            this.sink.TextUpdated(string.Empty, null);
        }
        private void mnuRenameItem_MouseEnter(object sender, EventArgs e)
        {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuRenameItem), null);
        }
        private void mnuRenameItem_MouseLeave(object sender, EventArgs e)
        {
            this.sink.TextUpdated(string.Empty, null);
        }
        private void mnuDeleteItem_MouseEnter(object sender, EventArgs e)
        {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuDeleteItem), null);
        }
        private void mnuDeleteItem_MouseLeave(object sender, EventArgs e)
        {
            this.sink.TextUpdated(string.Empty, null);
        }
        /// <summary>
        /// Paste is enabled only when the clipboard holds a serialized selection whose type is
        /// Item.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            SelectionElement element = Serializer.DeserializeFromClipboard();
            if (element != null && element.Type == SelectionElementType.Item)
            {
                this.mnuItemPaste.Enabled = true;
            }
            else
            {
                this.mnuItemPaste.Enabled = false;
            }
        }
        /// <summary>
        /// Clears the published selection when the list loses focus, so other views stop treating
        /// these items as selected.
        /// </summary>
        private void lsvItems_LostFocus(object sender, EventArgs e)
        {
            this.sink.SelectionElementSelected(null, null);
        }
        /// <summary>
        /// Runs on every keystroke in the query box and rebuilds the rows for the new query, since
        /// another query can match as many items as the last one.
        /// </summary>
        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            PopulateItems(this.txtQuery.Text, false);
        }
        private void lblSearch_Click(object sender, EventArgs e)
        {
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.txtQuery.Text = "";
        }
        private void lsvItems_MouseDown(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Skipped while a label is being edited, so Ctrl+A and Escape act on the edit box rather
        /// than on the row selection.
        /// </summary>
        private void lsvItems_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.editingLabel)
            {
                if (e.Control && (e.KeyCode == Keys.A))
                {
                    foreach (ListViewItem lvi in this.lsvItems.Items)
                    {
                        lvi.Selected = true;
                    }
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    foreach (ListViewItem lvi in this.lsvItems.Items)
                    {
                        lvi.Selected = false;
                    }
                }
            }
        }
        /// <summary>
        /// Publishes the new selection to the sink and enables Cut and Copy only while at least one
        /// row is selected.
        /// </summary>
        private void lsvItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectDeleteItems();
            if (this.lsvItems.SelectedItems.Count > 0)
            {
                this.mnuItemCut.Enabled = true;
                this.mnuItemCopy.Enabled = true;
            }
            else
            {
                this.mnuItemCut.Enabled = false;
                this.mnuItemCopy.Enabled = false;
            }
        }
        /// <summary>
        /// Publishes the selection to the sink: one row gives a single ItemSelectionElement,
        /// several rows give a SelectionElementGroup of Item type, and no rows give null.
        /// </summary>
        private void SelectDeleteItems()
        {
            if (this.lsvItems.SelectedItems.Count == 1)
            {
                ListViewItem item = this.lsvItems.SelectedItems[0];
                BaseItem i = this.htItems[item] as BaseItem;
                this.sink.SelectionElementSelected(new ItemSelectionElement(i,
                    this.currentList), null);
            }
            else if (this.lsvItems.SelectedItems.Count > 1)
            {
                SelectionElementGroup g = new SelectionElementGroup(
                    SelectionElementType.Item);
                foreach (ListViewItem item in this.lsvItems.SelectedItems)
                {
                    BaseItem i = this.htItems[item] as BaseItem;
                    g.AddSelectionElement(new ItemSelectionElement(i, this.currentList));
                }
                this.sink.SelectionElementSelected(g, null);
            }
            else
            {
                this.sink.SelectionElementSelected(null, null);
            }
        }

        /// <summary>
        /// Runs when the context menu opens. Create is offered only with nothing selected, Rename
        /// and Edit only with exactly one row, and Add to List only when a list or recurring list
        /// is known.
        /// </summary>
        private void EnableDisableButtons()
        {
            if (this.lsvItems.SelectedItems.Count > 0)
            {
                this.mnuAddItem.Enabled = ((this.currentList != null) || (this.currentRecurringList != null));
                this.mnuEditItem.Enabled = true;
                this.mnuItemCreate.Enabled = false;
                this.mnuDeleteItem.Enabled = this.lsvItems.SelectedItems.Count > 0;
                if (this.lsvItems.SelectedItems.Count == 1)
                {
                    this.mnuRenameItem.Enabled = true;
                    this.mnuEditItem.Enabled = true;
                }
                else
                {
                    this.mnuRenameItem.Enabled = false;
                    this.mnuEditItem.Enabled = false;
                }
            }
            else
            {
                this.mnuAddItem.Enabled = false;
                this.mnuEditItem.Enabled = false;
                this.mnuDeleteItem.Enabled = false;
                this.mnuRenameItem.Enabled = false;
                this.mnuItemCreate.Enabled = true;
            }
        }
        private void ctmItem_Opened(object sender, EventArgs e)
        {
            EnableDisableButtons();
        }
        /// <summary>
        /// Adds every selected item to the list chosen by the active tab, with the default quantity
        /// and no notes. The whole loop is one named event group, so several additions are reported
        /// as one action. If the tab's list is null, the items are skipped.
        /// </summary>
        private void mnuAddItem_Click(object sender, EventArgs e)
        {
            this.sink.StartEventGroup("Item Addition");
            foreach (ListViewItem item in this.lsvItems.SelectedItems)
            {
                BaseItem i = this.htItems[item] as BaseItem;
                BaseItemCategory ic = GlobalItemCategoryList.GetItemCategory(i);
                if (this.currentTab == ListTab.ShoppingList && this.currentList != null)
                {
                    XMLListItem lic = new XMLListItem(this.currentList, i, 
                        ic.Category, GlobalSettings.DefaultListItemQuantity, "");
                    this.currentList.AddListItem(lic);
                    // Reports index 0 to listeners; passing this as the last argument identifies
                    // this view as the source of the event.
                    this.sink.GeneralListItemAdded(lic, this.currentList, 0, this);
                }
                else if (this.currentTab == ListTab.RecurringLists && this.currentRecurringList != null)
                {
                    RecurringListItem rlic = new RecurringListItem(
                        this.currentRecurringList, i, ic.Category, GlobalSettings.DefaultListItemQuantity,
                        "");
                    this.currentRecurringList.AddListItem(rlic);
                    this.sink.RecurringListItemAdded(rlic, this.currentRecurringList, 
                        0, this);
                }
            }
            this.sink.StopEventGroup();
        }
        /// <summary>
        /// Opens the barcode dialog for the first selected row, modally, handing it the sink so
        /// that its changes are reported.
        /// </summary>
        private void mnuBarcodes_Click(object sender, EventArgs e)
        {
            BaseItem item = this.htItems[this.lsvItems.SelectedItems[0]] as BaseItem;
            if (item != null)
            {
                frmItemBarcodes f = new frmItemBarcodes(item, this.sink);
                f.ShowDialog();
                f.Dispose();
            }
        }
        private void mnuDeleteItem_Click(object sender, EventArgs e)
        {
            Delete();
        }
        private void mnuItemCreate_Click(object sender, EventArgs e)
        {
            CreateItem();
        }
        private void mnuItemCreate_MouseEnter(object sender, EventArgs e)
        {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuItemCreate), null);
        }
        private void mnuItemCreate_MouseLeave(object sender, EventArgs e)
        {
            this.sink.TextUpdated(string.Empty, null);
        }
        private void mnuItemCut_Click(object sender, EventArgs e)
        {
            Cut();
        }
        private void mnuItemCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }
        private void mnuItemPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }
        /// <summary>
        /// Rename only starts an in-place edit; the rename itself happens in
        /// lsvItems_AfterLabelEdit.
        /// </summary>
        private void mnuRenameItem_Click(object sender, EventArgs e)
        {
            if (this.lsvItems.SelectedItems.Count == 1)
            {
                this.lsvItems.SelectedItems[0].BeginEdit();
            }
        }
        /// <summary>
        /// Deletion is carried out by the selection element itself through the sink: one element
        /// for a single row, a group for several. Nothing happens with no selection.
        /// </summary>
        private void Delete()
        {
            if (this.lsvItems.SelectedItems.Count == 1)
            {
                ListViewItem item = this.lsvItems.SelectedItems[0];
                AccessItem i = this.htItems[item] as AccessItem;
                ItemSelectionElement e = new ItemSelectionElement(i, 
                    this.currentList);
                e.Delete(this.sink);
            }
            else if (this.lsvItems.SelectedItems.Count > 1)
            {
                SelectionElementGroup g = new SelectionElementGroup(
                    SelectionElementType.Item);
                foreach (ListViewItem item in this.lsvItems.SelectedItems)
                {
                    AccessItem i = this.htItems[item] as AccessItem;
                    ItemSelectionElement e = new ItemSelectionElement(i, 
                        this.currentList);
                    g.AddSelectionElement(e);
                }
                g.Delete(this.sink);
            }
        }

        /// <summary>
        /// The create dialog reports the new item through the sink, which calls ItemAdded back on
        /// this view.
        /// </summary>
        private void CreateItem()
        {
            frmCreateItem f = new frmCreateItem();
            f.SetSink(this.sink);
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Builds an Item group from the selection and lets it cut itself through the sink; Copy
        /// below builds the same group but needs no sink.
        /// </summary>
        private void Cut()
        {
            SelectionElementGroup g = new SelectionElementGroup(
                SelectionElementType.Item);
            foreach (ListViewItem item in this.lsvItems.SelectedItems)
            {
                BaseItem i = this.htItems[item] as BaseItem;
                ItemSelectionElement e = new ItemSelectionElement(i, 
                    this.currentList, false);
                g.AddSelectionElement(e);
            }
            g.Cut(this.sink);
        }

        private void Copy()
        {
            SelectionElementGroup g = new SelectionElementGroup(
                SelectionElementType.Item);
            foreach (ListViewItem item in this.lsvItems.SelectedItems)
            {
                BaseItem i = this.htItems[item] as BaseItem;
                ItemSelectionElement e = new ItemSelectionElement(i, 
                    this.currentList, false);
                g.AddSelectionElement(e);
            }
            g.Copy();
        }
        /// <summary>
        /// Re-reads the clipboard at click time, so the type check holds even if the content
        /// changed after the menu was enabled.
        /// </summary>
        private void Paste()
        {
            SelectionElement element = Serializer.DeserializeFromClipboard();
            if (element != null && element.Type == SelectionElementType.Item)
            {
                element.Paste(this.sink);
            }
        }

        /// <summary>
        /// The drag data is a List&lt;BaseItem&gt; of the selected items with the Move effect; drop
        /// targets receive that list as the data object.
        /// </summary>
        private void lsvItems_ItemDrag(object sender, ItemDragEventArgs e)
        {
            List<BaseItem> dragItems = new List<BaseItem>();

            foreach (ListViewItem lvi in this.lsvItems.SelectedItems)
            {
                dragItems.Add((BaseItem)this.htItems[lvi]);
            }

            this.lsvItems.DoDragDrop(dragItems, DragDropEffects.Move);
        }

        /// <summary>
        /// Double-clicking a single row adds that item to the active tab's list, by the same steps
        /// as mnuAddItem_Click.
        /// </summary>
        private void lsvItems_DoubleClick(object sender, EventArgs e)
        {
            if (this.lsvItems.SelectedItems.Count == 1)
            {
                BaseItem i = this.htItems[this.lsvItems.SelectedItems[0]] as BaseItem;
                if (i != null)
                {
                    BaseItemCategory ic = GlobalItemCategoryList.GetItemCategory(i);

                    if (this.currentTab == ListTab.ShoppingList && this.currentList != null)
                    {
                        XMLListItem lic = new XMLListItem(this.currentList, i,
                            ic.Category, GlobalSettings.DefaultListItemQuantity, "");
                        this.currentList.AddListItem(lic);
                        this.sink.GeneralListItemAdded(lic, this.currentList, 0, this);
                    }
                    else if (this.currentTab == ListTab.RecurringLists && this.currentRecurringList != null)
                    {
                        RecurringListItem rlic = new RecurringListItem(
                            this.currentRecurringList, i, ic.Category, 
                            GlobalSettings.DefaultListItemQuantity, "");
                        this.currentRecurringList.AddListItem(rlic);
                        this.sink.RecurringListItemAdded(rlic, this.currentRecurringList,
                            0, this);
                    }
                }
            }
        }

        /// <summary>
        /// Tells the sink a label edit has begun and turns off every menu command until
        /// AfterLabelEdit runs EnableDisableButtons again.
        /// </summary>
        private void lsvItems_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            this.sink.BeginLabelEdit(null);
            this.editingLabel = true;
            this.mnuAddItem.Enabled = false;
            this.mnuDeleteItem.Enabled = false;
            this.mnuEditItem.Enabled = false;
            this.mnuRenameItem.Enabled = false;
            this.mnuItemCreate.Enabled = false;
            this.mnuItemCut.Enabled = false;
            this.mnuItemCopy.Enabled = false;
            this.mnuItemPaste.Enabled = false;
        }
        private void lsvItems_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Label is null when the user cancels the edit, so cancelling only ends the edit state
            // and changes no name.
            if (e.Label != null && lsvItems.SelectedItems.Count == 1)
            {
                BaseItem i = this.htItems[this.lsvItems.SelectedItems[0]] as BaseItem;
                if (i != null)
                {
                    string name = e.Label.Trim();
                    if (name.Length > 0)
                    {
                        // Names are trimmed, then must hold 1 to 50 characters; "  Bread  " is
                        // stored as "Bread". Outside that range a warning is shown and CancelEdit
                        // restores the old text.
                        if (name.Length <= DataFileValidator.ITEM_NAME_SIZE)
                        {
                            string oldname = i.Name;
                            i.Name = name;
                            // The sink calls ItemRenamed back on listeners; passing this as the
                            // source lets the view avoid renaming its own row twice.
                            this.sink.ItemRenamed(i, oldname, name, this);
                        }
                        else
                        {
                            MessageBox.Show("Item name cannot be more than "
                                + DataFileValidator.ITEM_NAME_SIZE.ToString()
                                + " characters in length.", "Invalid Item Name",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.CancelEdit = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Item name cannot be blank.", "Blank Item Name",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.CancelEdit = true;
                    }
                }

                // Re-publishes the edited item as the selection after the edit finishes, whether
                // or not it was accepted.
                ItemSelectionElement se = new ItemSelectionElement(i, 
                    this.currentList);
                this.sink.SelectionElementSelected(se, null);
            }
            // Always runs, even for a cancelled edit, so the label-edit flag and menu state are
            // restored.
            this.sink.EndLabelEdit(null);
            this.editingLabel = false;
            EnableDisableButtons();
        }
        public void ItemRefreshed(BaseItem i)
        {
        }
        /// <summary>
        /// Shows an item only if it matches the query box: the trimmed query, in lower case,
        /// appears in the lower-cased name, or it matches a barcode through ContainsBarcode with
        /// the trimmed query. An empty query matches every name. Example: query " Milk " becomes
        /// "milk" and matches "Semi-skimmed milk".
        /// </summary>
        public void ItemAdded(BaseItem i)
        {
            if ((i.Name.ToLower().Contains(this.txtQuery.Text.ToLower().Trim()))
                || (i.ContainsBarcode(this.txtQuery.Text.Trim())))
            {
                ListViewGroup lvg = null;
                BaseItemCategory ic = GlobalItemCategoryList.GetItemCategory(i);
                // Items with no category entry get one with a null category here, so later lookups
                // for the item succeed.
                if (ic == null)
                {
                    ic = new AccessItemCategory(i, null);
                    GlobalItemCategoryList.AddItemCategory(ic);
                }
                // Items without a category share the group stored under "" and titled
                // "Miscellaneous".
                if (ic.Category == null && this.htListViewGroups.Contains(""))
                {
                    lvg = this.htListViewGroups[""] as ListViewGroup;
                }
                else if (ic.Category != null && this.htListViewGroups.Contains(ic.Category))
                {
                    lvg = this.htListViewGroups[ic.Category] as ListViewGroup;
                    // Groups outlive rebuilds, so a renamed category's header is refreshed here
                    // when its items are added again.
                    if (!lvg.Header.Equals(ic.Category.Name))
                    {
                        lvg.Header = ic.Category.Name;
                    }
                }
                else
                {
                    if (ic.Category == null)
                    {
                        lvg = new ListViewGroup("Miscellaneous");
                        this.htListViewGroups.Add("", lvg);
                    }
                    else
                    {
                        lvg = new ListViewGroup(ic.Category.Name);
                        this.htListViewGroups.Add(ic.Category, lvg);
                    }
                    this.lsvItems.Groups.Add(lvg);
                }

                ListViewItem lvi = new ListViewItem(i.Name, lvg);
                lvi.ImageIndex = 0;
                // Hashtable.Add throws on a duplicate key, so an item must not already be shown;
                // rebuilds clear both maps and category changes delete the row first.
                this.htItems.Add(lvi, i);
                this.htListViewItems.Add(i, lvi);
                this.lsvItems.Items.Add(lvi);
            }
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
        /// <summary>
        /// Moving an item to another category is done by removing its row and adding it again,
        /// which places it in the new group.
        /// </summary>
        public void ItemCategoryUpdated(BaseItem i, BaseCategory oldCategory,
            BaseCategory newCategory)
        {
            ItemDeleted(i);
            ItemAdded(i);
        }
        /// <summary>
        /// Removes the row and both map entries. Items that are not shown, for example because the
        /// filter hid them, are ignored.
        /// </summary>
        public void ItemDeleted(BaseItem i)
        {
            ListViewItem lvi = this.htListViewItems[i] as ListViewItem;
            if (lvi != null)
            {
                this.htListViewItems.Remove(i);
                this.htItems.Remove(lvi);
                this.lsvItems.Items.Remove(lvi);
            }
        }
        public void ItemRenamed(BaseItem i, string oldName, string newName)
        {
            ListViewItem lvi = this.htListViewItems[i] as ListViewItem;
            if (lvi != null)
            {
                lvi.Text = newName;
            }
        }
        public void ItemCategoryDeleted(BaseItem i, BaseCategory c)
        {
        }
        /// <summary>
        /// Must be called once before use. It stores the sink and creates the shared edit dialog,
        /// which is registered as a category listener so that it sees category changes.
        /// </summary>
        public void SetSink(ShoppingSink s)
        {
            this.sink = s;
            this.edit_item_form = new frmEditItem();
            this.edit_item_form.SetSink(this.sink);
            this.sink.AddCategoryListener(this.edit_item_form);
        }
        public void ListCreated(BaseShoppingList list, int index)
        {
        }
        public void ListItemAdded(BaseListItem item, BaseShoppingList list, int index)
        {
        }
        public void GeneralListItemAdded(BaseListItem item, BaseShoppingList list, int index)
        {
        }
        public void ListItemQuantityUpdated(BaseListItem item, string oldQuantity,
            string newQuantity)
        {
        }
        /// <summary>
        /// Forces a full rebuild, because a category change leaves the match count the same but
        /// moves rows between groups.
        /// </summary>
        public void ListItemCategoryUpdated(BaseListItem item, BaseCategory oldCategory,
            BaseCategory newCategory)
        {
            PopulateItems(this.txtQuery.Text, false);
        }
        public void ListItemNotesUpdated(BaseListItem item, string oldNotes, string newNotes)
        {
        }
        public void ListSelected(BaseShoppingList list)
        {
        }
        public void ListItemSelected(BaseListItem item)
        {
        }
        public void ListRenamed(BaseShoppingList list, string oldName, string newName)
        {
        }
        public void ListItemVisibleChanged(BaseListItem item, bool oldVisible, bool newVisible)
        {
        }
        public void ListDeselected()
        {
        }
        public void CategoryAddedToList(BaseShoppingList list, BaseCategory category)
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
        /// <summary>
        /// The opened list becomes the target for Enter, double-click and Add to List on the
        /// current-list tab.
        /// </summary>
        public void ListOpened(BaseShoppingList list)
        {
            this.mnuAddItem.Enabled = true;
            this.currentList = list;
        }
        public void ListClosed(BaseShoppingList list)
        {
            this.mnuAddItem.Enabled = false;
            this.currentList = null;
        }
        public void ListItemPaste(BaseListItem item)
        {
        }
        public void PopulateItems(string text)
        {
            PopulateItems(text, true);
        }
        /// <summary>
        /// With checkItemCount true, the view is rebuilt only when the number of matching items
        /// differs from the number of rows shown. For example, 10 rows shown and the query
        /// narrowing matches to 3 causes a rebuild. Passing false always rebuilds.
        /// </summary>
        public void PopulateItems(string text, bool checkItemCount)
        {
            if (!checkItemCount ||
                (this.GetMatchingItemCount() != this.lsvItems.Items.Count))
            {
                // Clears rows and both maps, then adds every global item again through ItemAdded,
                // which applies the query filter.
                this.lsvItems.Clear();
                this.htItems.Clear();
                this.htListViewItems.Clear();
                for (int i = 0; i < GlobalItemList.ItemCount; i++)
                {
                    BaseItem item = GlobalItemList.GetItemAt(i);
                    ItemAdded(item);
                }
            }
        }
        /// <summary>
        /// Counts global items that pass the same name-or-barcode test that ItemAdded applies.
        /// </summary>
        private int GetMatchingItemCount()
        {
            int count = 0;
            for (int i = 0; i < GlobalItemList.ItemCount; i++)
            {
                BaseItem item = GlobalItemList.GetItemAt(i);
                if ((item.Name.ToLower().Contains(this.txtQuery.Text.ToLower().Trim()))
                    || (item.ContainsBarcode(this.txtQuery.Text.Trim())))
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Opens the shared edit dialog for the first selected row; the menu entry is enabled only
        /// when exactly one row is selected.
        /// </summary>
        private void mnuEditItem_Click(object sender, EventArgs e)
        {
            AccessItem item =
                this.htItems[this.lsvItems.SelectedItems[0]] as AccessItem;
            edit_item_form.ShowDialog(item);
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
        public void RecurringListAddedToList(BaseShoppingList list, BaseShoppingList recurring_list,
            BaseShoppingList related_recurring_list)
        {
        }
        public void RecurringListRemovedFromList(BaseShoppingList list, BaseShoppingList recurring_list,
            BaseShoppingList related_recurring_list)
        {
        }
        public void RecurringListItemAdded(BaseListItem list_item, BaseShoppingList list, int index)
        {
        }
        public void RecurringListItemDeleted(BaseListItem list_item, BaseShoppingList list, int index)
        {
        }
        /// <summary>
        /// Add to List is enabled only while a recurring list is selected.
        /// </summary>
        public void RecurringListSelected(BaseShoppingList list)
        {
            this.currentRecurringList = list;
            this.mnuAddItem.Enabled = (this.currentRecurringList != null);
        }
        /// <summary>
        /// Switching tabs changes which list receives additions; Add to List stays enabled if
        /// either list is known.
        /// </summary>
        public void TabSelected(ListTab tab)
        {
            this.currentTab = tab;
            this.mnuAddItem.Enabled = ((this.currentList != null) || (this.currentRecurringList != null));
        }
        public void SelectionElementSelected(SelectionElement de)
        {
        }
        #region IApplicationListener Members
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
        public void EventGroupStarted()
        {
        }
        public void EventGroupStopped()
        {
        }
        #endregion
        #region ICategoryListener Members
        public void CategoryAdded(BaseCategory bc)
        {
        }
        public void CategoryDeleted(BaseCategory bc)
        {
        }
        /// <summary>
        /// A rename matters only for a category that has a group here; the forced rebuild lets
        /// ItemAdded update the group header.
        /// </summary>
        public void CategoryRenamed(BaseCategory bc, string oldName, string newName)
        {
           if (this.htListViewGroups[bc] != null)
            {
                PopulateItems(this.txtQuery.Text, false);
            }
        }
        #endregion
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void cutToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
        }
        private void tblSearch_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
