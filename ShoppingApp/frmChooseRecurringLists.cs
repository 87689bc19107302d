/*
 * Implements a modal dialog that links saved recurring lists to the open shopping list. It
 * receives notifications through two listener interfaces: recurring-list events add or remove a
 * checkbox per list, and open/close events set or clear the target list. Two hashtables map each
 * checkbox to its list and back, and both must change together. ShowDialog ticks the boxes from
 * the target list's current links and styles the preview. OK compares the ticks against the links,
 * changes only the differences and reports each change to the sink set through SetSink.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Shopping.Settings;
using ComponentFactory.Krypton.Toolkit;
using Shopping.Structures;
using Shopping.Central.Core;

namespace ShoppingApp
{
    public partial class frmChooseRecurringLists : Form, IShoppingListener, IRecurringListListener
    {
        #region Private Stuff

        /// <summary>
        /// Set only by SetSink and used whenever OK or a deletion changes a link, so SetSink must
        /// run before either can happen.
        /// </summary>
        private ShoppingSink sink;

        /// <summary>
        /// Keyed by checkbox; mouse handlers look up their sender here, and a missing key yields
        /// null through the indexer and the as-cast.
        /// </summary>
        private Hashtable htRecurringLists;
        /// <summary>
        /// Keyed by list; the reverse of htRecurringLists, so a deletion can find the checkbox to
        /// remove.
        /// </summary>
        private Hashtable htCheckboxes;

        /// <summary>
        /// Null when no list is open; ShowDialog and OK then leave the ticks and links untouched.
        /// </summary>
        private Shopping.Structures.BaseShoppingList currentList;

        #endregion

        public frmChooseRecurringLists()
        {
            InitializeComponent();

            htRecurringLists = new Hashtable();
            htCheckboxes = new Hashtable();
            currentList = null;

            // Overrides the designer's ReadOnly = false so hovering only previews and cannot edit
            // a recurring list.
            recurring_list_preview.ReadOnly = true;
        }

        /// <summary>
        /// Hides Form.ShowDialog rather than overriding it, so this sync only runs when the call is
        /// made through a frmChooseRecurringLists reference.
        /// </summary>
        public void ShowDialog()
        {
            if (currentList != null)
            {
                foreach (KryptonCheckBox chkRecurringList in htCheckboxes.Values)
                {
                    BaseShoppingList list = htRecurringLists[chkRecurringList] as BaseShoppingList;

                    // Ticks are rebuilt from the model every time, so ticks left over from a
                    // cancelled session are discarded.
                    chkRecurringList.Checked = currentList.ContainsRecurringList(list);
                }
            }

            // Set Current Settings
            recurring_list_preview.TitleColor = GlobalSettings.TitleColor;
            recurring_list_preview.CategoryColor = GlobalSettings.CategoryColor;
            recurring_list_preview.ItemColor = GlobalSettings.ItemColor;
            recurring_list_preview.NotesColor = GlobalSettings.NotesColor;

            recurring_list_preview.TitleFont = GlobalSettings.TitleFont;
            recurring_list_preview.CategoryFont = GlobalSettings.CategoryFont;
            recurring_list_preview.ItemFont = GlobalSettings.ItemFont;
            recurring_list_preview.NotesFont = GlobalSettings.NotesFont;

            // Drops whichever list the last hover put in the preview, so the dialog opens with an
            // empty preview.
            recurring_list_preview.Clear();

            base.ShowDialog();
        }

        #region Button Events

        /// <summary>
        /// Sends only the differences: for example, with links {A} and ticks {A, B}, only B is
        /// added and a single added notification goes out.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (currentList != null)
            {
                foreach (KryptonCheckBox chkRecurringList in htCheckboxes.Values)
                {
                    BaseShoppingList list = htRecurringLists[chkRecurringList] as BaseShoppingList;
                    if (chkRecurringList.Checked)
                    {
                        if (!currentList.ContainsRecurringList(list))
                        {
                            currentList.AddRecurringList(list);

                            sink.RecurringListAddedToList(currentList, list, this);
                        }
                    }
                    else
                    {
                        if (currentList.ContainsRecurringList(list))
                        {
                            // The linked entry is read while the link still exists, and it is
                            // passed to the sink together with the chosen list.
                            BaseShoppingList related_list = currentList.GetRecurringList(list);

                            currentList.RemoveRecurringList(list);

                            sink.RecurringListRemovedFromList(currentList, list, related_list, this);
                        }
                    }
                }
            }

            // Closes whether or not any list is open; btnOK sets no DialogResult in the designer.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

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

        /// <summary>
        /// Recurring lists are renamed through this event too, so their checkbox follows.
        /// </summary>
        public void ListRenamed(BaseShoppingList list, string oldName, string newName)
        {
            KryptonCheckBox chkRecurringList = htCheckboxes[list] as KryptonCheckBox;
            if (chkRecurringList != null)
                chkRecurringList.Text = newName;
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

        /// <summary>
        /// The only open/close events this form uses; they set the list that ShowDialog and OK work
        /// against.
        /// </summary>
        public void ListOpened(BaseShoppingList list)
        {
            currentList = list;
        }

        public void ListClosed(BaseShoppingList list)
        {
            currentList = null;
        }

        public void ListItemPaste(BaseListItem item)
        {

        }

        #endregion

        #region IRecurringListListener Members

        /// <summary>
        /// A new checkbox is always a new key, but Hashtable.Add throws if the same list object is
        /// added a second time.
        /// </summary>
        public void RecurringListAdded(BaseShoppingList list)
        {
            KryptonCheckBox chkRecurringList = new KryptonCheckBox();
            chkRecurringList.Text = list.Name;
            chkRecurringList.MouseEnter += new EventHandler(chkRecurringList_MouseEnter);
            chkRecurringList.MouseLeave += new EventHandler(chkRecurringList_MouseLeave);
            // The flow panel stacks checkboxes top-down in the order their lists arrive.
            flpRecurringLists.Controls.Add(chkRecurringList);

            htRecurringLists.Add(chkRecurringList, list);
            htCheckboxes.Add(list, chkRecurringList);
        }

        /// <summary>
        /// The preview keeps showing the last hovered list until ShowDialog clears it again.
        /// </summary>
        void chkRecurringList_MouseEnter(object sender, EventArgs e)
        {
            BaseShoppingList list = htRecurringLists[sender] as BaseShoppingList;
            if (list != null)
            {
                recurring_list_preview.ListOpened(list);
            }
        }

        void chkRecurringList_MouseLeave(object sender, EventArgs e)
        {

        }

        public void RecurringListRenamed(BaseShoppingList list, string oldName, string newName)
        {

        }

        public void RecurringListDeleted(BaseShoppingList list)
        {
            // The list key is removed even when no checkbox was found, which keeps the two tables
            // from holding a one-sided entry.
            KryptonCheckBox chkRecurringList = htCheckboxes[list] as KryptonCheckBox;
            htCheckboxes.Remove(list);
            if (chkRecurringList != null)
            {
                htRecurringLists.Remove(chkRecurringList);
                flpRecurringLists.Controls.Remove(chkRecurringList);
            }

            if (currentList != null)
            {
                // Uses Equals, not reference identity, to find the link to the deleted list; only
                // the first match is removed and reported.
                for (int i = 0; i < currentList.RecurringListCount; i++)
                {
                    BaseShoppingList recurring_list = currentList.GetRecurringListAt(i);
                    if (recurring_list.Equals(list))
                    {
                        BaseShoppingList related_list = currentList.GetRecurringList(recurring_list);

                        currentList.RemoveRecurringList(recurring_list);

                        sink.RecurringListRemovedFromList(currentList, recurring_list, related_list, this);

                        break;
                    }
                }
            }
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

        }

        #endregion

        #region IShoppingListener Members


        public void CategoryAddedToList(BaseShoppingList list, BaseCategory category)
        {
           
        }


        #endregion

        #region IShoppingListener Members


        /// <summary>
        /// The sink is never cleared, and calling this again replaces the previous one.
        /// </summary>
        public void SetSink(ShoppingSink s)
        {
            sink = s;
        }

        #endregion
    }
}
