/*
 * Shows every category as an icon in a list view and turns list actions into calls on the shared
 * sink. Categories are added, renamed and removed here only when the sink calls back through
 * CategoryAdded, CategoryRenamed and CategoryDeleted; the buttons, menu items and label edits here
 * only send requests. Two hashtables map each category to its list item and back, and must be
 * updated together on every add and delete. SetSink must be called before the user can interact,
 * because the hover, focus and selection handlers all call the sink. While a label is being
 * edited, a flag blocks the keyboard shortcuts, and the cut, copy, paste and delete items are
 * disabled until the edit ends.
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
    /// <summary>
    /// A class which takes a list and displays the categories that
    /// appear on the list in a list shape
    /// </summary>
    public class CategoryListView : UserControl, ICategoryListener, IShoppingListener
    {
        /// <summary>
        /// The shopping sink
        /// </summary>
        private ShoppingSink sink;
        /// <summary>
        /// A hashtable of [key]categories, [element]list view items
        /// </summary>
        private System.Collections.Hashtable htCategoryItems;
        /// <summary>
        /// A hashtable of [key]list view item, [element]category
        /// </summary>
        private System.Collections.Hashtable htCategories;
        /// <summary>
        /// Current list
        /// </summary>
        private BaseShoppingList currentList;
        /// <summary>
        /// Store
        /// </summary>
        private StatusTextStore status_text_store;
        /// <summary>
        /// Editing labels?
        /// </summary>
        private bool editingLabel;
        /// <summary>
        /// Constructor
        /// </summary>
        public CategoryListView()
        {
            // The designer code must run first, because Initialise reads the selection of
            // lsvCategories and enables or disables menu items that only exist once the controls
            // are built.
            InitializeComponent();
            Initialise();
        }
        /// <summary>
        /// Initialises the variables etc
        /// </summary>
        private void Initialise()
        {
            // These two maps are inverses of each other: htCategoryItems goes from category to
            // list item and htCategories goes from list item to category. Selection handlers use
            // the second to find the category behind a clicked item; the sink callbacks use the
            // first to find the item for a category.
            htCategoryItems = new System.Collections.Hashtable();
            htCategories = new System.Collections.Hashtable();
            currentList = null;

            // Nothing is selected yet, so this disables the delete button and the cut, copy and
            // delete menu items from the start.
            EnableDisableButtons();

            // The idle handler runs whenever the message queue empties, so the Paste item keeps
            // following whatever is currently on the clipboard.
            Application.Idle += new EventHandler(Application_Idle);

            status_text_store = new StatusTextStore();
            // The store must exist before the messages are registered, because StoreStatusMessages
            // writes into it.
            StoreStatusMessages();

            editingLabel = false;
        }

        /// <summary>
        /// Stores the status messages for the menu items
        /// </summary>
        private void StoreStatusMessages()
        {
            // Each hint is keyed by its menu item or toolbar button object, and the MouseEnter
            // handlers look it up with the same object, so a control with no stored message here
            // gets no hint.
            this.status_text_store.StoreMenuItemMessage(mnuCategoryDelete, "Deletes the selected category or categories.");
            this.status_text_store.StoreMenuItemMessage(mnuCategoryRename, "Selectes the current category for renaming.");
            this.status_text_store.StoreMenuItemMessage(mnuCategoryCreate, "Allows creation of a new category.");
            this.status_text_store.StoreToolButtonMessage(tsbAddCategory, "Allows creation of a new category.");
            this.status_text_store.StoreToolButtonMessage(tsbDeleteCategory, "Deletes the selected category or categories.");
        }
        /// <summary>
        /// Handle the mouse enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDeleteCategory_MouseEnter(object sender, EventArgs e)
        {
            // Each MouseEnter sends the control's hint to the status bar through the sink, and the
            // matching MouseLeave sends an empty string to clear it.
            sink.TextUpdated(this.status_text_store.GetMessage(tsbDeleteCategory), null);
        }
        /// <summary>
        /// Handle the mouse leave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDeleteCategory_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }

        private void tsbAddCategory_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(this.status_text_store.GetMessage(tsbAddCategory), null);
        }
        /// <summary>
        /// Handle the mouse leave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbAddCategory_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        /// <summary>
        /// Handle the mouse enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCategoryRename_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(this.status_text_store.GetMessage(this.mnuCategoryRename), null);
        }
        /// <summary>
        /// Handle the mouse leave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCategoryRename_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        /// <summary>
        /// Handle the mouse enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCategoryDelete_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(this.status_text_store.GetMessage(this.mnuCategoryDelete), null);
        }
        /// <summary>
        /// Handle the mouse leave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCategoryDelete_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        /// <summary>
        /// Enables or disables the paste menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Application_Idle(object sender, EventArgs e)
        {
            // Defect #7
            SelectionElement element = Serializer.DeserializeFromClipboard();
            // Paste is enabled only when the clipboard holds something the serializer can read
            // back and whose type is Category; an empty clipboard or an element of another type,
            // such as a list item, leaves it disabled.
            if (element != null && element.Type == SelectionElementType.Category)
            {
                mnuCategoryPaste.Enabled = true;
            }
            else
            {
                mnuCategoryPaste.Enabled = false;
            }
        }

        /// <summary>
        /// Handle the mnuCategories opening
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctmCategories_Opened(object sender, EventArgs e)
        {
            // The menu is set up again each time it opens, from the current selection count. With
            // one item selected, Rename and Delete are on and Create is off; with three, only
            // Delete is on; with none, only Create is on, which is also the only way Create gets
            // enabled, since the designer starts it disabled.
            this.mnuCategoryRename.Enabled = (this.lsvCategories.SelectedItems.Count == 1);
            this.mnuCategoryDelete.Enabled = (this.lsvCategories.SelectedItems.Count > 0);
            this.mnuCategoryCreate.Enabled = (this.lsvCategories.SelectedItems.Count == 0);
        }
        /// <summary>
        /// Handles the listview losing focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lsvCategories_LostFocus(object sender, EventArgs e)
        {
            // Leaving the list tells the hub that nothing is selected, even though the items in
            // the list stay highlighted.
            this.sink.SelectionElementSelected(null, null);
        }
        /// <summary>
        /// Handles an item being dragged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lsvCategories_ItemDrag(object sender, ItemDragEventArgs e)
        {
        }
        /// <summary>
        /// Handles a key event for the list view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lsvCategories_KeyUp(object sender, KeyEventArgs e)
        {
            // Shortcuts are ignored while a label is being edited, so Ctrl+A or Escape typed in
            // the edit box does not change the selection underneath it.
            if (!editingLabel)
            {
                if (e.Control && e.KeyCode == Keys.A)
                {
                    // Select all the items
                    foreach (ListViewItem lsi in this.lsvCategories.Items)
                    {
                        // Changing Selected on each item raises SelectedIndexChanged for that
                        // item, so selecting five categories this way notifies the hub as the
                        // selection grows.
                        lsi.Selected = true;
                    }
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Deselect all the items
                    foreach (ListViewItem lsi in this.lsvCategories.Items)
                    {
                        lsi.Selected = false;
                    }
                }
            }
        }

        private void lsvCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The buttons are updated before the hub hears of the new selection, and the hub
            // receives either one element, a group or null, depending on how many items are
            // selected.
            EnableDisableButtons();
            SelectDeleteCategories();
        }

        private void mnuCategoryCut_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void mnuCategoryCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void mnuCategoryPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void mnuCategoryDelete_Click(object sender, EventArgs e)
        {
            DeleteCategories();
        }
        private void mnuCategoryRename_Click(object sender, EventArgs e)
        {
            if (this.lsvCategories.SelectedItems.Count == 1)
            {
                // BeginEdit raises BeforeLabelEdit, which starts the editing state; the result is
                // then checked in AfterLabelEdit.
                this.lsvCategories.SelectedItems[0].BeginEdit();
            }
        }
        /// <summary>
        /// Cuts the items
        /// </summary>
        private void Cut()
        {
            // The group is typed as Category, and each selected item is turned back into its
            // category through htCategories before being wrapped as an element.
            SelectionElementGroup selection = new SelectionElementGroup(SelectionElementType.Category);
            foreach (ListViewItem item in lsvCategories.SelectedItems)
            {
                BaseCategory category = htCategories[item] as BaseCategory;
                selection.AddSelectionElement(new CategorySelectionElement(category, false));
            }
            // Cut is given the sink while Copy is not, because Cut goes through the hub and Copy
            // only calls the group itself.
            selection.Cut(this.sink);
        }
        /// <summary>
        /// Copies the items
        /// </summary>
        private void Copy()
        {
            SelectionElementGroup selection = new SelectionElementGroup(SelectionElementType.Category);
            foreach (ListViewItem item in lsvCategories.SelectedItems)
            {
                BaseCategory category = htCategories[item] as BaseCategory;
                selection.AddSelectionElement(new CategorySelectionElement(category, false));
            }
            // Nothing is removed from the list here; the selection is only handed to the group.
            selection.Copy();
        }
        /// <summary>
        /// Pastes the items
        /// </summary>
        private void Paste()
        {
            // The clipboard is read again at click time rather than trusting the idle check, so
            // contents that changed since the last idle pass are still filtered by type before
            // pasting.
            SelectionElement element = Serializer.DeserializeFromClipboard();
            if (element != null && element.Type == SelectionElementType.Category)
            {
                element.Paste(this.sink);
            }
        }
        /// <summary>
        /// Selects the categories for deletion
        /// </summary>
        private void SelectDeleteCategories()
        {
            // Builds the hub's idea of the selection: one selected item gives a single category
            // element, two or more give a group of category elements, and none gives null.
            if (lsvCategories.SelectedItems.Count == 1)
            {
                // Defect #45
                ListViewItem item = lsvCategories.SelectedItems[0];
                BaseCategory bc = htCategories[item] as BaseCategory;

                this.sink.SelectionElementSelected(new CategorySelectionElement(bc), null);
            }
            else if (lsvCategories.SelectedItems.Count > 1)
            {
                SelectionElementGroup group = new SelectionElementGroup(SelectionElementType.Category);
                foreach (ListViewItem item in lsvCategories.SelectedItems)
                {
                    BaseCategory bc = htCategories[item] as BaseCategory;
                    group.AddSelectionElement(new CategorySelectionElement(bc));
                }
                this.sink.SelectionElementSelected(group, null);
            }
            else
            {
                this.sink.SelectionElementSelected(null, null);
            }
        }

        private void tsbAddCategory_Click(object sender, EventArgs e)
        {
            CreateCategory();
        }

        /// <summary>
        /// Handles creating a new category
        /// </summary>
        private void CreateCategory()
        {
            // The dialog is modal and only receives the sink; this method never touches the list,
            // so a new category appears only when the sink later calls CategoryAdded.
            frmCreateCategory sf = new frmCreateCategory();
            sf.SetSink(sink);
            sf.ShowDialog();
        }
        /// <summary>
        /// Handle the delete categories
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDeleteCategory_Click(object sender, EventArgs e)
        {
            DeleteCategories();
        }

        private void lsvCategories_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Tells the hub an edit has started, sets the flag that KeyUp checks, and disables
            // every action that could act on the selection mid-edit; AfterLabelEdit reverses each
            // of these.
            sink.BeginLabelEdit(null);
            editingLabel = true;
            mnuCategoryCut.Enabled = false;
            mnuCategoryCopy.Enabled = false;
            mnuCategoryPaste.Enabled = false;
            mnuCategoryDelete.Enabled = false;
        }

        private void lsvCategories_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A null label means the edit was cancelled and nothing was typed to apply, so the
            // checks are skipped and only the closing steps at the end run.
            if (e.Label != null && lsvCategories.SelectedItems.Count == 1)
            {
                // Get the object and update the database
                BaseCategory bc = htCategories[lsvCategories.SelectedItems[0]] as BaseCategory;
                if (bc != null)
                {
                    // All checks use the trimmed name, so "  Dairy  " is tested as "Dairy", and a
                    // label of only spaces becomes empty and is refused as blank.
                    string newName = e.Label.Trim();
                    // Check the uniqueness of the name
                    if (!newName.ToLower().Equals(GlobalSettings.MISC.ToLower()))
                    {
                        // Check for empty strings
                        // Defect #41
                        if (newName.Length > 0)
                        {
                            // The limit allows up to 50 characters after trimming; a 50-character
                            // name passes and a 51-character one is refused.
                            if (newName.Length <= DataFileValidator.CATEGORY_NAME_SIZE)
                            {
                                // A name already held by some category cancels the edit in every
                                // case, but the warning shows only when it belongs to another
                                // category.
                                if (GlobalCategoryList.Contains(newName))
                                {
                                    // Renaming "Dairy" to "Dairy " trims back to its own current
                                    // name, so the edit is cancelled quietly instead of being
                                    // reported as a duplicate.
                                    if (!bc.Name.Equals(newName))
                                    {
                                        MessageBox.Show("There is already a category called '" + newName + "'.", "Duplicate Category",
                                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                    e.CancelEdit = true;
                                }
                                else
                                {
                                    // The old name is saved before the category is changed, so the
                                    // hub can be told both the old and the new name.
                                    string oldName = bc.Name;
                                    bc.Name = newName;
                                    sink.CategoryRenamed(bc, oldName, newName, this);
                                    // The list is sorted in ascending order, but changing an
                                    // item's text does not place it again, so the list is
                                    // re-sorted after a rename.
                                    lsvCategories.Sort();
                                }
                            }
                            else
                            {
                                // Defect #87
                                e.CancelEdit = true;
                                // Cancelling the edit puts the item's text back to what it was
                                // before the edit began.
                                MessageBox.Show("Category name cannot be more than " + DataFileValidator.CATEGORY_NAME_SIZE + " characters in length.", "Invalid Category", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            e.CancelEdit = true;
                            // Defect #18
                            MessageBox.Show("Category name cannot be blank.", "Invalid Category", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        // The edit is cancelled so the item keeps its earlier name.
                        e.CancelEdit = true;
                        MessageBox.Show("You cannot create a category called 'Miscellaneous' because it is reserved for items without an explicit category.",
                            "Invalid Category", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                // Whether the edit was accepted or not, the edited category is sent to the hub
                // again as the single selection.
                this.sink.SelectionElementSelected(new CategorySelectionElement(bc), null);
            }
            // These closing steps always run, including after a null label: they end the hub's
            // edit, clear the flag so shortcuts work again, and restore cut, copy and delete to
            // match the selection. Paste is switched back on by the next idle pass instead.
            sink.EndLabelEdit(null);
            editingLabel = false;
            EnableDisableButtons();
        }
        /// <summary>
        /// Handle the create menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCategoryCreate_Click(object sender, EventArgs e)
        {
            CreateCategory();
        }
        /// <summary>
        /// Handle the mouse enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCategoryCreate_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(this.status_text_store.GetMessage(this.mnuCategoryCreate), null);
        }
        /// <summary>
        /// Handle the mouse leave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCategoryCreate_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        #region Category Callback Methods
        /// <summary>
        /// Called when a category has been added to the database
        /// </summary>
        /// <param name="bc"></param>
        public void CategoryAdded(BaseCategory bc)
        {
            // Image index 0 is the single icon loaded into the image list; because the list sorts
            // ascending, an added item takes its alphabetical place.
            ListViewItem lsi = new ListViewItem(bc.Name);
            lsi.ImageIndex = 0;
            lsvCategories.Items.Add(lsi);
            // Hashtable.Add throws if the key is already present, so announcing the same category
            // twice raises an exception rather than making a second item.
            htCategoryItems.Add(bc, lsi);
            htCategories.Add(lsi, bc);
        }
        /// <summary>
        /// Insert item alphabetical order
        /// </summary>
        /// <param name="lviCategory"></param>
        private void InsertAlphabeticCategory(ListViewItem lviCategory)
        {
            for (int i = 0; i < lsvCategories.Items.Count; i++)
            {
                ListViewItem lvi = lsvCategories.Items[i];
                if (string.Compare(lvi.Text, lviCategory.Text) == 1)
                {
                    lsvCategories.Items.Insert(i, lviCategory);
                    return;
                }
            }
            lsvCategories.Items.Add(lviCategory);
        }
        /// <summary>
        /// Called when a category has been deleted
        /// </summary>
        /// <param name="bc"></param>
        public void CategoryDeleted(BaseCategory bc)
        {
            // The category must have come in earlier through CategoryAdded, because its list item
            // is found only through htCategoryItems.
            ListViewItem lsi = (ListViewItem)htCategoryItems[bc];
            htCategoryItems.Remove(bc);
            htCategories.Remove(lsi);

            // Both map entries are removed before the item leaves the list, keeping the two maps
            // in step.
            lsi.Remove();
        }
        /// <summary>
        /// Called when a category is renamed
        /// </summary>
        /// <param name="bc"></param>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        public void CategoryRenamed(BaseCategory bc, string oldName, string newName)
        {
            ListViewItem lsi = (ListViewItem)htCategoryItems[bc];
            // The text is taken from the category itself rather than from newName, so the item
            // always shows the category's current name.
            lsi.Text = bc.Name;
        }
        #endregion
        /// <summary>
        /// Sets the sink
        /// </summary>
        /// <param name="s"></param>
        public void SetSink(ShoppingSink s)
        {
            // The sink is shared with the create dialog, the selection elements and every hint
            // handler, so it must be set before any of them run.
            this.sink = s;
        }
        /// <summary>
        /// Deletes the selected categories
        /// </summary>
        private void DeleteCategories()
        {
            // Uses the same one, many or none split as SelectDeleteCategories; with nothing
            // selected no call is made. The items disappear only when the sink calls back through
            // CategoryDeleted.
            if (lsvCategories.SelectedItems.Count == 1)
            {
                // Defect #45
                ListViewItem item = lsvCategories.SelectedItems[0];
                BaseCategory bc = htCategories[item] as BaseCategory;

                CategorySelectionElement element = new CategorySelectionElement(bc);
                element.Delete(sink);
            }
            else if (lsvCategories.SelectedItems.Count > 1)
            {
                SelectionElementGroup group = new SelectionElementGroup(SelectionElementType.Category);
                foreach (ListViewItem item in lsvCategories.SelectedItems)
                {
                    BaseCategory bc = htCategories[item] as BaseCategory;
                    group.AddSelectionElement(new CategorySelectionElement(bc));
                }
                group.Delete(this.sink);
            }
        }

        /// <summary>
        /// Gets the category associated with the item
        /// </summary>
        /// <param name="lsi"></param>
        /// <returns></returns>
        private BaseCategory GetCategory(ListViewItem lsi)
        {
            return htCategories[lsi] as BaseCategory;
        }

        /// <summary>
        /// Deletes a category
        /// </summary>
        /// <param name="category"></param>
        private void DeleteCategory(BaseCategory category)
        {
            ListViewItem lsi = htCategoryItems[category] as ListViewItem;
            if (lsi != null)
            {
                lsi.Remove();
                htCategoryItems.Remove(category);
                htCategories.Remove(lsi);
                category.DeleteMe();
            }
        }
        /// <summary>
        /// Enables or disables the control buttons
        /// </summary>
        private void EnableDisableButtons()
        {
            // Delete, cut and copy need at least one selected item. Rename, create and paste are
            // set elsewhere, when the context menu opens and on idle.
            if (lsvCategories.SelectedItems.Count > 0)
            {
                this.tsbDeleteCategory.Enabled = true;
                this.mnuCategoryCut.Enabled = true;
                this.mnuCategoryCopy.Enabled = true;
                this.mnuCategoryDelete.Enabled = true;
            }
            else
            {
                this.tsbDeleteCategory.Enabled = false;
                this.mnuCategoryCut.Enabled = false;
                this.mnuCategoryCopy.Enabled = false;
                this.mnuCategoryDelete.Enabled = false;
            }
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

        public void ListSelected(BaseShoppingList list)
        {
        }

        public void ListRenamed(BaseShoppingList list, string oldName, string newName)
        {
        }

        public void ListItemSelected(BaseListItem item)
        {
        }

        public void ListItemVisibleChanged(BaseListItem item, bool oldVisible, bool newVisible)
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

        public void ListOpened(BaseShoppingList list)
        {
            this.currentList = list;
        }

        public void ListClosed(BaseShoppingList list)
        {
            this.currentList = null;
        }


        public void ListItemPaste(BaseListItem item)
        {
        }

        public void CategoryAddedToList(BaseShoppingList list, BaseCategory category)
        {
            // Don't worry about it. Nothing interested in this.
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lsvCategories;
        private System.Windows.Forms.TableLayoutPanel tbpCategories;
        private System.Windows.Forms.ToolStrip tspCategories;
        private System.Windows.Forms.ImageList imlCategoryList;
        private System.Windows.Forms.ToolStripButton tsbAddCategory;
        private System.Windows.Forms.ToolStripButton tsbDeleteCategory;
        private System.Windows.Forms.ContextMenuStrip ctmCategories;
        private System.Windows.Forms.ToolStripMenuItem mnuCategoryDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuCategoryRename;
        private System.Windows.Forms.ToolStripMenuItem mnuCategoryCut;
        private System.Windows.Forms.ToolStripMenuItem mnuCategoryCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuCategoryPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuCategoryCreate;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the context menu and the image list, so both are
            // released here when the control is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Application.Idle is static and would keep calling into the disposed control.
            Application.Idle -= new EventHandler(Application_Idle);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a single-column table with the toolbar in row 0 and the list view in row 1,
        /// then connects every handler in this control. LabelEdit is on so that BeforeLabelEdit and
        /// AfterLabelEdit fire, and the list sorts in ascending order. The cut, copy and paste
        /// items and their separator are hidden, although their shortcuts are still assigned;
        /// Create starts disabled until the menu opens with no selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryListView));
            this.lsvCategories = new System.Windows.Forms.ListView();
            this.ctmCategories = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCategoryCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCategoryCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCategoryPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCategoryDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCategoryRename = new System.Windows.Forms.ToolStripMenuItem();
            this.imlCategoryList = new System.Windows.Forms.ImageList(this.components);
            this.tbpCategories = new System.Windows.Forms.TableLayoutPanel();
            this.tspCategories = new System.Windows.Forms.ToolStrip();
            this.tsbAddCategory = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteCategory = new System.Windows.Forms.ToolStripButton();
            this.mnuCategoryCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmCategories.SuspendLayout();
            this.tbpCategories.SuspendLayout();
            this.tspCategories.SuspendLayout();
            this.SuspendLayout();
            // 
            // lsvCategories
            // 
            this.lsvCategories.ContextMenuStrip = this.ctmCategories;
            this.lsvCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsvCategories.LabelEdit = true;
            this.lsvCategories.LargeImageList = this.imlCategoryList;
            this.lsvCategories.Location = new System.Drawing.Point(3, 29);
            this.lsvCategories.Name = "lsvCategories";
            this.lsvCategories.Size = new System.Drawing.Size(144, 118);
            this.lsvCategories.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lsvCategories.TabIndex = 0;
            this.lsvCategories.UseCompatibleStateImageBehavior = false;
            this.lsvCategories.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lsvCategories_AfterLabelEdit);
            this.lsvCategories.SelectedIndexChanged += new System.EventHandler(this.lsvCategories_SelectedIndexChanged);
            this.lsvCategories.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lsvCategories_KeyUp);
            this.lsvCategories.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lsvCategories_BeforeLabelEdit);
            this.lsvCategories.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lsvCategories_ItemDrag);
            this.lsvCategories.LostFocus += new System.EventHandler(this.lsvCategories_LostFocus);
            // 
            // ctmCategories
            // 
            this.ctmCategories.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctmCategories.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCategoryCut,
            this.mnuCategoryCopy,
            this.mnuCategoryPaste,
            this.toolStripMenuItem2,
            this.mnuCategoryCreate,
            this.mnuCategoryDelete,
            this.toolStripMenuItem1,
            this.mnuCategoryRename});
            this.ctmCategories.Name = "ctmCategories";
            this.ctmCategories.Size = new System.Drawing.Size(183, 170);
            this.ctmCategories.Opened += new System.EventHandler(this.ctmCategories_Opened);
            // 
            // mnuCategoryCut
            // 
            this.mnuCategoryCut.Enabled = false;
            this.mnuCategoryCut.Name = "mnuCategoryCut";
            this.mnuCategoryCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.mnuCategoryCut.Size = new System.Drawing.Size(152, 22);
            this.mnuCategoryCut.Text = "Cut";
            this.mnuCategoryCut.Visible = false;
            this.mnuCategoryCut.Click += new System.EventHandler(this.mnuCategoryCut_Click);
            // 
            // mnuCategoryCopy
            // 
            this.mnuCategoryCopy.Enabled = false;
            this.mnuCategoryCopy.Name = "mnuCategoryCopy";
            this.mnuCategoryCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuCategoryCopy.Size = new System.Drawing.Size(152, 22);
            this.mnuCategoryCopy.Text = "Copy";
            this.mnuCategoryCopy.Visible = false;
            this.mnuCategoryCopy.Click += new System.EventHandler(this.mnuCategoryCopy_Click);
            // 
            // mnuCategoryPaste
            // 
            this.mnuCategoryPaste.Enabled = false;
            this.mnuCategoryPaste.Name = "mnuCategoryPaste";
            this.mnuCategoryPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuCategoryPaste.Size = new System.Drawing.Size(152, 22);
            this.mnuCategoryPaste.Text = "Paste";
            this.mnuCategoryPaste.Visible = false;
            this.mnuCategoryPaste.Click += new System.EventHandler(this.mnuCategoryPaste_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 6);
            this.toolStripMenuItem2.Visible = false;
            // 
            // mnuCategoryDelete
            // 
            this.mnuCategoryDelete.Image = global::ShoppingApp.Properties.Resources.delete_16;
            this.mnuCategoryDelete.Name = "mnuCategoryDelete";
            this.mnuCategoryDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuCategoryDelete.Size = new System.Drawing.Size(152, 22);
            this.mnuCategoryDelete.Text = "Delete";
            this.mnuCategoryDelete.MouseLeave += new System.EventHandler(this.mnuCategoryDelete_MouseLeave);
            this.mnuCategoryDelete.MouseEnter += new System.EventHandler(this.mnuCategoryDelete_MouseEnter);
            this.mnuCategoryDelete.Click += new System.EventHandler(this.mnuCategoryDelete_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuCategoryRename
            // 
            this.mnuCategoryRename.Name = "mnuCategoryRename";
            this.mnuCategoryRename.Size = new System.Drawing.Size(152, 22);
            this.mnuCategoryRename.Text = "Rename";
            this.mnuCategoryRename.MouseLeave += new System.EventHandler(this.mnuCategoryRename_MouseLeave);
            this.mnuCategoryRename.MouseEnter += new System.EventHandler(this.mnuCategoryRename_MouseEnter);
            this.mnuCategoryRename.Click += new System.EventHandler(this.mnuCategoryRename_Click);
            // 
            // imlCategoryList
            // 
            this.imlCategoryList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlCategoryList.ImageStream")));
            this.imlCategoryList.TransparentColor = System.Drawing.Color.Transparent;
            this.imlCategoryList.Images.SetKeyName(0, "Categories.png");
            // 
            // tbpCategories
            // 
            this.tbpCategories.ColumnCount = 1;
            this.tbpCategories.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbpCategories.Controls.Add(this.lsvCategories, 0, 1);
            this.tbpCategories.Controls.Add(this.tspCategories, 0, 0);
            this.tbpCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbpCategories.Location = new System.Drawing.Point(0, 0);
            this.tbpCategories.Name = "tbpCategories";
            this.tbpCategories.RowCount = 2;
            this.tbpCategories.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tbpCategories.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tbpCategories.Size = new System.Drawing.Size(150, 150);
            this.tbpCategories.TabIndex = 1;
            // 
            // tspCategories
            // 
            this.tspCategories.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tspCategories.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddCategory,
            this.tsbDeleteCategory});
            this.tspCategories.Location = new System.Drawing.Point(0, 0);
            this.tspCategories.Name = "tspCategories";
            this.tspCategories.Size = new System.Drawing.Size(150, 25);
            this.tspCategories.TabIndex = 1;
            this.tspCategories.Text = "toolStrip1";
            // 
            // tsbAddCategory
            // 
            this.tsbAddCategory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddCategory.Image = global::ShoppingApp.Properties.Resources.AddCategory;
            this.tsbAddCategory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddCategory.Name = "tsbAddCategory";
            this.tsbAddCategory.Size = new System.Drawing.Size(23, 22);
            this.tsbAddCategory.Text = "Add Category";
            this.tsbAddCategory.ToolTipText = "Creates a new category.";
            this.tsbAddCategory.MouseLeave += new System.EventHandler(this.tsbAddCategory_MouseLeave);
            this.tsbAddCategory.MouseEnter += new System.EventHandler(this.tsbAddCategory_MouseEnter);
            this.tsbAddCategory.Click += new System.EventHandler(this.tsbAddCategory_Click);
            // 
            // tsbDeleteCategory
            // 
            this.tsbDeleteCategory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteCategory.Image = global::ShoppingApp.Properties.Resources.DeleteCategory;
            this.tsbDeleteCategory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteCategory.Name = "tsbDeleteCategory";
            this.tsbDeleteCategory.Size = new System.Drawing.Size(23, 22);
            this.tsbDeleteCategory.Text = "Delete Category";
            this.tsbDeleteCategory.ToolTipText = "Deletes the selected categories.";
            this.tsbDeleteCategory.MouseLeave += new System.EventHandler(this.tsbDeleteCategory_MouseLeave);
            this.tsbDeleteCategory.MouseEnter += new System.EventHandler(this.tsbDeleteCategory_MouseEnter);
            this.tsbDeleteCategory.Click += new System.EventHandler(this.tsbDeleteCategory_Click);
            // 
            // mnuCategoryCreate
            // 
            this.mnuCategoryCreate.Enabled = false;
            this.mnuCategoryCreate.Image = global::ShoppingApp.Properties.Resources.AddCategory;
            this.mnuCategoryCreate.Name = "mnuCategoryCreate";
            this.mnuCategoryCreate.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
            this.mnuCategoryCreate.Size = new System.Drawing.Size(182, 22);
            this.mnuCategoryCreate.Text = "Create";
            this.mnuCategoryCreate.Click += new System.EventHandler(this.mnuCategoryCreate_Click);
            this.mnuCategoryCreate.MouseEnter += new System.EventHandler(this.mnuCategoryCreate_MouseEnter);
            this.mnuCategoryCreate.MouseLeave += new System.EventHandler(this.mnuCategoryCreate_MouseLeave);
            // 
            // CategoryListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbpCategories);
            this.Name = "CategoryListView";
            this.ctmCategories.ResumeLayout(false);
            this.tbpCategories.ResumeLayout(false);
            this.tbpCategories.PerformLayout();
            this.tspCategories.ResumeLayout(false);
            this.tspCategories.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
