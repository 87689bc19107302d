/*
 * Hosts two list views in a tab control: the current shopping list on one tab, and on the other a
 * tree of recurring lists beside a view of the chosen one. selected_list_view and selected_tab
 * follow the visible tab, and every edit, clipboard and print command goes through
 * selected_list_view. Tree nodes and lists are linked both ways by htLists (node to list) and
 * htNodes (list to node), and these two maps are always added to and removed from together.
 * SetHost wires the two child views to the host, and several host events are forwarded here to
 * recurring_list_view. SetSink must be called before user input, because the handlers call sink
 * without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Shopping.Central.Core;
using Shopping.Structures;
using Shopping.MiscUtils;
using ComponentFactory.Krypton.Toolkit;

namespace ShoppingApp {
	public partial class TabbedListView : UserControl, IShoppingListener, IItemListener, IPreferencesListener, IRecurringListListener, IApplicationListener {
		/// <summary>
		/// InitializeComponent has to run first, because it creates shopping_list_view, which
		/// becomes the initial selection to match the Shopping List tab shown at start.
		/// </summary>
		public TabbedListView() {
			InitializeComponent();
			htLists = new Hashtable();
			htNodes = new Hashtable();
			htListViews = new Hashtable();
			selected_list_view = shopping_list_view;
			print_manager = new PrintManager();
			selected_tab = ListTab.ShoppingList;
			status_text_store = new StatusTextStore();
			StoreStatusMessages();
		}

		/// <summary>
		/// The messages are keyed by button and read back by the MouseEnter handlers to fill the
		/// status text.
		/// </summary>
		private void StoreStatusMessages() {
			status_text_store.StoreToolButtonMessage(tsbCreateList, "Creates a new recurring list.");
			status_text_store.StoreToolButtonMessage(tsbDeleteList, "Removes the selected recurring list.");
		}		public void SetHost(ShoppingHost h) {
			// shopping_list_view gets shopping-listener events straight from the host, but
			// recurring_list_view is not registered for them, so this control forwards item added,
			// updated, deleted and renamed events to it by hand.
			host = h;
			host.AddShoppingListener(shopping_list_view);
			host.AddItemListener(shopping_list_view);
			host.AddCategoryListener(shopping_list_view);
			host.AddRecurringListListener(shopping_list_view);
			host.AddApplicationListener(shopping_list_view);
			host.AddItemListener(recurring_list_view);
			host.AddCategoryListener(recurring_list_view);
			host.AddRecurringListListener(recurring_list_view);
			host.AddApplicationListener(recurring_list_view);
		}

		public void SelectShoppingList() {
			tabMain.SelectedTab = tbpMain;
		}

		public void SelectRecurringLists() {
			tabMain.SelectedTab = tbpRecurringLists;
		}

		#region IShoppingListener Members

		public void ListCreated(BaseShoppingList list, int index) {
		}

		/// <summary>
		/// Sent only to recurring_list_view, since shopping_list_view already gets this event from
		/// the host.
		/// </summary>
		public void ListItemAdded(BaseListItem item, BaseShoppingList list, int index) {
			recurring_list_view.ListItemAdded(item, list, index);
		}

		/// <summary>
		/// Goes to whichever view is active, so the item appears on the tab the user is looking at.
		/// </summary>
		public void GeneralListItemAdded(BaseListItem item, BaseShoppingList list, int index) {
			selected_list_view.ListItemAdded(item, list, index);
		}

		public void ListItemQuantityUpdated(BaseListItem item, String oldQuantity, String newQuantity) {
			recurring_list_view.ListItemQuantityUpdated(item, oldQuantity, newQuantity);
		}

		public void ListItemCategoryUpdated(BaseListItem item, BaseCategory oldCategory, BaseCategory newCategory) {
			recurring_list_view.ListItemCategoryUpdated(item, oldCategory, newCategory);
		}

		public void ListItemNotesUpdated(BaseListItem item, String oldNotes, String newNotes) {
			recurring_list_view.ListItemNotesUpdated(item, oldNotes, newNotes);
		}

		/// <summary>
		/// If the list is the one on the Shopping List tab, that tab is shown. Otherwise the list
		/// is treated as recurring: the tab switches, and if a tree node exists it is selected and
		/// opened. HideSelection is cleared so the highlight stays visible while focus is
		/// elsewhere. A list with no node only switches the tab.
		/// </summary>
		public void ListSelected(BaseShoppingList list) {
			if (shopping_list_view.ShoppingListPanel.List != null && shopping_list_view.ShoppingListPanel.List.Equals(list)) {
				tabMain.SelectTab(tbpMain);
			} else {
				tabMain.SelectTab(tbpRecurringLists);
				TreeNode node = htNodes[list] as TreeNode;
				if (node != null) {
					trvLists.HideSelection = false;
					trvLists.SelectedNode = node;
					recurring_list_view.ListOpened(list);
				}
			}
		}

		public void ListItemSelected(BaseListItem item) {
		}

		public void ListDeselected() {
		}

		public void ListItemDeselected() {
		}

		public void ListDeleted(BaseShoppingList list) {
		}

		public void ListItemDeleted(BaseListItem item) {
			recurring_list_view.ListItemDeleted(item);
		}

		public void ListItemVisibleChanged(BaseListItem item, bool oldVisible, bool newVisible) {
		}

		/// <summary>
		/// selected_list_view is set and the sink is told directly, so the state is correct even
		/// when the tab was already showing. When the tab does change, SelectedIndexChanged also
		/// fires, and TabSelected can reach the sink twice.
		/// </summary>
		public void ListOpened(BaseShoppingList list) {
			tabMain.SelectedTab = tbpMain;
			selected_list_view = shopping_list_view;
			sink.TabSelected(ListTab.ShoppingList, null);
		}

		public void ListClosed(BaseShoppingList list) {
		}		public void ListRenamed(BaseShoppingList list, String oldName, String newName) {
			// Lists with no tree node, such as the current shopping list, return null here, so
			// only the recurring view is told.
			TreeNode node = htNodes[list] as TreeNode;
			if (node != null) node.Text = newName;
			recurring_list_view.ListRenamed(list, oldName, newName);
		}
		/// <summary>
		/// A new list item is built from the pasted one's item, category, quantity and notes and
		/// added to the active view's list. Which sink event is raised depends on the tab. For
		/// example, on the Recurring Lists tab it is RecurringListItemAdded, with the index that
		/// IndexOf reports. Nothing happens if the active view has no list open.
		/// </summary>
		public void ListItemPaste(BaseListItem item) {
			if (selected_list_view != null && selected_list_view.ShoppingListPanel.List != null) {
				BaseShoppingList list = selected_list_view.ShoppingListPanel.List;
				BaseListItem new_list_item = list.AddListItem(item.Item, item.Category, item.Quantity, item.Notes);
				if (selected_tab == ListTab.ShoppingList) {
					sink.ListItemAdded(new_list_item, list, list.IndexOf(new_list_item), this);
				} else if (selected_tab == ListTab.RecurringLists) {
					sink.RecurringListItemAdded(new_list_item, list, list.IndexOf(new_list_item), this);
				}
			}
		}

		#endregion

		#region IRecurringListListener Members

		public void RecurringListAdded(BaseShoppingList list) {
			AddRecurringList(list);
		}

		/// <summary>
		/// Hashtable.Add throws on a duplicate key, so adding the same list twice fails. Selecting
		/// the new node raises AfterSelect, which opens the list and tells the sink.
		/// </summary>
		private void AddRecurringList(BaseShoppingList list) {
			TreeNode node = new TreeNode(list.Name, 0, 0);
			trvLists.Nodes.Add(node);
			htLists.Add(node, list);
			htNodes.Add(list, node);
			trvLists.SelectedNode = node;
		}
		public void RecurringListRenamed(BaseShoppingList list, String oldName, String newName) {
			RenameRecurringList(list);
		}

		/// <summary>
		/// The node text is taken from list.Name, so the name arguments of the event are not used.
		/// A list with no node is ignored.
		/// </summary>
		private void RenameRecurringList(BaseShoppingList list) {
			if (htNodes.Contains(list)) {
				TreeNode node = htNodes[list] as TreeNode;
				node.Text = list.Name;
			}
		}

		public void RecurringListDeleted(BaseShoppingList list) {
			DeleteRecurringList(list);
		}

		/// <summary>
		/// Both map entries are removed before the node leaves the tree. A list that is not in the
		/// tree is ignored.
		/// </summary>
		private void DeleteRecurringList(BaseShoppingList list) {
			if (htNodes.Contains(list)) {
				TreeNode node = htNodes[list] as TreeNode;
				htNodes.Remove(list);
				htLists.Remove(node);
				node.Remove();
			}
		}

		public void RecurringListAddedToList(BaseShoppingList list, BaseShoppingList recurring_list, BaseShoppingList related_recurring_list) {
		}

		public void RecurringListRemovedFromList(BaseShoppingList list, BaseShoppingList recurring_list, BaseShoppingList related_recurring_list) {
		}

		public void RecurringListItemAdded(BaseListItem list_item, BaseShoppingList list, int index) {
		}

		public void RecurringListItemDeleted(BaseListItem list_item, BaseShoppingList list, int index) {
		}

		public void RecurringListSelected(BaseShoppingList list) {
		}

		#endregion
		#region ICategoryListener Members

		public void CategoryAddedToList(BaseShoppingList list, BaseCategory category) {
		}

		#endregion
		#region Control Members		

		/// <summary>
		/// Must be set before the control receives events or input, since the handlers below call
		/// sink unchecked.
		/// </summary>
		public void SetSink(ShoppingSink s) {
			sink = s;
		}

		private void tsbCreateList_MouseEnter(object sender, EventArgs e) {
			sink.TextUpdated(status_text_store.GetMessage(tsbCreateList), null);
		}

		/// <summary>
		/// An empty string clears the status text that the MouseEnter handler set.
		/// </summary>
		private void tsbCreateList_MouseLeave(object sender, EventArgs e) {
			sink.TextUpdated("", null);
		}

		private void tsbDeleteList_MouseEnter(object sender, EventArgs e) {
			sink.TextUpdated(status_text_store.GetMessage(tsbDeleteList), null);
		}

		private void tsbDeleteList_MouseLeave(object sender, EventArgs e) {
			sink.TextUpdated("", null);
		}

		/// <summary>
		/// Only nodes that are keys in htLists are acted on. The Delete List button starts disabled
		/// in the designer and is enabled here once a list is chosen.
		/// </summary>
		private void trvLists_AfterSelect(object sender, TreeViewEventArgs e) {
			if (htLists.Contains(e.Node)) {
				BaseShoppingList list = htLists[e.Node] as BaseShoppingList;
				recurring_list_view.ListOpened(list);
				sink.RecurringListSelected(list, this);
				tsbDeleteList.Enabled = true;
			}
		}

		/// <summary>
		/// A null Label means the edit ended with no change. The checks run in this order: blank,
		/// longer than 50 characters, same as the current name (silently ignored), then already
		/// used by another recurring list. Each failure sets CancelEdit, which puts the old text
		/// back. For example, a 51-character name gives the length message and leaves the name as
		/// it was. Only a valid change renames the list and raises ListRenamed.
		/// </summary>
		private void trvLists_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
			if (e.Label != null) {
				String new_name = e.Label;
				if (new_name.Length > 0) {
					if (new_name.Length <= DataFileValidator.LIST_NAME_SIZE) {
						BaseShoppingList list = htLists[e.Node] as BaseShoppingList;
						if (list != null && !list.Name.Equals(new_name)) {
							if (!GlobalRecurringListList.Contains(new_name)) {
								String old_name = list.Name;
								list.Name = new_name;
								sink.ListRenamed(list, old_name, list.Name, null);
							} else {
								MessageBox.Show("There is already a recurring list called '" + new_name + "'.", "Invalid List Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								e.CancelEdit = true;
							}
						}
					} else {
						MessageBox.Show("List name cannot be more than " + DataFileValidator.LIST_NAME_SIZE + " characters in length.", "Invalid List Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.CancelEdit = true;
					}
				} else {
					MessageBox.Show("List name cannot be blank.", "Invalid List Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.CancelEdit = true;
				}
			}
		}

		/// <summary>
		/// The key goes to the same Delete() used by the Edit menu, which removes from
		/// selected_list_view. Whole lists are deleted only through the Delete List button.
		/// </summary>
		private void trvLists_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Delete) {
				Delete();
			}
		}

		/// <summary>
		/// Keeps selected_list_view and selected_tab in step with the visible tab and gives the
		/// view focus, so edit and print commands act on what is shown.
		/// </summary>
		private void tabMain_SelectedIndexChanged(object sender, EventArgs e) {
			if (tabMain.SelectedTab.Equals(tbpMain)) {
				selected_list_view = shopping_list_view;
				selected_tab = ListTab.ShoppingList;
				selected_list_view.Focus();
				sink.TabSelected(selected_tab, null);
			} else if (tabMain.SelectedTab.Equals(tbpRecurringLists)) {
				selected_list_view = recurring_list_view;
				selected_tab = ListTab.RecurringLists;
				selected_list_view.Focus();
				sink.TabSelected(selected_tab, null);
			}
		}		private void CreateRecurringList() {
			// Every result other than Cancel creates the list. The sink is told first, then the
			// node is added, and selecting the node opens the list in recurring_list_view.
			frmCreateList create_list = new frmCreateList();
			create_list.ShowDialog();
			if (create_list.Result != DialogResult.Cancel) {
				RecurringShoppingList list = new RecurringShoppingList(create_list.ListName);
				GlobalRecurringListList.AddRecurringList(list);
				sink.RecurringListAdded(list, this);
				AddRecurringList(list);
			}
			create_list.Dispose();
		}

		private void tsbCreateList_Click(object sender, EventArgs e) {
			CreateRecurringList();
		}

		private void tsbDeleteList_Click(object sender, EventArgs e) {
			DeleteRecurringList();
		}

		/// <summary>
		/// Confirmation is asked before the selection is checked, so with no list selected the
		/// prompt appears and nothing follows. This method does not touch the tree. The node and
		/// its map entries go away in DeleteRecurringList(list), which runs only when
		/// RecurringListDeleted reaches this control.
		/// </summary>
		private void DeleteRecurringList() {
			if (MessageBox.Show("Are you sure you would like to delete the selected recurring list?", "Confirm Recurring List Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				if (trvLists.SelectedNode != null && htLists.Contains(trvLists.SelectedNode)) {
					BaseShoppingList list = htLists[trvLists.SelectedNode] as BaseShoppingList;
					list.DeleteMe();
					GlobalRecurringListList.RemoveRecurringList(list);
					sink.RecurringListDeleted(list, null);
					recurring_list_view.ListClosed(list);
					sink.RecurringListSelected(null, this);
				}
			}
		}

		#endregion
		#region IItemListener Members

		public void ItemRefreshed(BaseItem i) {
		}

		public void ItemAdded(BaseItem i) {
		}

		public void ItemUpdated(ItemEventArgs e) {
		}

		public void ItemBarcodeUpdated(BaseItem i, string oldBarcode, string newBarcode) {
		}

		public void ItemBarcodeAdded(BaseItem i, string barcode) {
		}

		public void ItemBarcodeDeleted(BaseItem i, string barcode) {
		}

		/// <summary>
		/// Only the recurring panel is redrawn here, because shopping_list_view gets item events
		/// from the host directly.
		/// </summary>
		public void ItemCategoryUpdated(BaseItem i, BaseCategory oldCategory, BaseCategory newCategory) {
			recurring_list_view.ShoppingListPanel.Redraw();
		}

		public void ItemDeleted(BaseItem i) {
			recurring_list_view.ShoppingListPanel.Redraw();
		}

		public void ItemRenamed(BaseItem i, string oldName, string newName) {
			recurring_list_view.ShoppingListPanel.Redraw();
		}

		public void ItemCategoryDeleted(BaseItem i, BaseCategory c) {
		}

		#endregion
		#region IPreferencesListener Members

		/// <summary>
		/// Both views get the same colours, fonts and print options, so display and printing match
		/// on either tab.
		/// </summary>
		public void PreferencesUpdated() {
			shopping_list_view.TitleColor = global::Shopping.Settings.GlobalSettings.TitleColor;
			shopping_list_view.CategoryColor = global::Shopping.Settings.GlobalSettings.CategoryColor;
			shopping_list_view.ItemColor = global::Shopping.Settings.GlobalSettings.ItemColor;
			shopping_list_view.NotesColor = global::Shopping.Settings.GlobalSettings.NotesColor;
			shopping_list_view.TitleFont = global::Shopping.Settings.GlobalSettings.TitleFont;
			shopping_list_view.CategoryFont = global::Shopping.Settings.GlobalSettings.CategoryFont;
			shopping_list_view.ItemFont = global::Shopping.Settings.GlobalSettings.ItemFont;
			shopping_list_view.NotesFont = global::Shopping.Settings.GlobalSettings.NotesFont;
			recurring_list_view.TitleColor = global::Shopping.Settings.GlobalSettings.TitleColor;
			recurring_list_view.CategoryColor = global::Shopping.Settings.GlobalSettings.CategoryColor;
			recurring_list_view.ItemColor = global::Shopping.Settings.GlobalSettings.ItemColor;
			recurring_list_view.NotesColor = global::Shopping.Settings.GlobalSettings.NotesColor;
			recurring_list_view.TitleFont = global::Shopping.Settings.GlobalSettings.TitleFont;
			recurring_list_view.CategoryFont = global::Shopping.Settings.GlobalSettings.CategoryFont;
			recurring_list_view.ItemFont = global::Shopping.Settings.GlobalSettings.ItemFont;
			recurring_list_view.NotesFont = global::Shopping.Settings.GlobalSettings.NotesFont;
			shopping_list_view.PrintCheckboxes = global::Shopping.Settings.GlobalSettings.PrintCheckboxes;
			recurring_list_view.PrintCheckboxes = global::Shopping.Settings.GlobalSettings.PrintCheckboxes;
			shopping_list_view.PrintColumns = global::Shopping.Settings.GlobalSettings.PrintColumns;
			recurring_list_view.PrintColumns = global::Shopping.Settings.GlobalSettings.PrintColumns;
		}

		public void DataFileLocationChanged(string oldLocation, string newLocation) {
		}

		#endregion
		#region Edit Menu Support

		/// <summary>
		/// Each Edit-menu command is passed to the active view only.
		/// </summary>
		public void Cut() {
			if (selected_list_view != null) {
				selected_list_view.Cut();
			}
		}

		public void Copy() {
			if (selected_list_view != null) {
				selected_list_view.Copy();
			}
		}

		public void Paste() {
			if (selected_list_view != null) {
				selected_list_view.Paste();
			}
		}

		public void Delete() {
			if (selected_list_view != null) {
				selected_list_view.Remove();
			}
		}

		/// <summary>
		/// All three print paths share one print_manager and print the active view's panel.
		/// PageSetup does not depend on the tab.
		/// </summary>
		public void Print() {
			if (selected_list_view != null) {
				print_manager.PrintShoppingList(selected_list_view.ShoppingListPanel);
			}
		}

		public void PrintDirectly() {
			if (selected_list_view != null) {
				print_manager.PrintShoppingListDirectly(selected_list_view.ShoppingListPanel);
			}
		}

		public void PrintPreview() {
			if (selected_list_view != null) {
				print_manager.PrintPreviewShoppingList(selected_list_view.ShoppingListPanel);
			}
		}

		public void PageSetup() {
			print_manager.PageSetup();
		}

		/// <summary>
		/// False when no view is selected, otherwise whatever the active view reports.
		/// </summary>
		public Boolean DataOnClipboard {
			get {
				return selected_list_view != null && selected_list_view.DataOnClipboard;
			}
		}

		public ShoppingListView SelectedListView {
			get { return selected_list_view; }
		}

		#endregion
		#region IApplicationListener Members

		public void TabSelected(ListTab tab) { }

		public void SelectionElementSelected(SelectionElement de) { }

		public void BeginLabelEdit() { }

		public void EndLabelEdit() { }

		public void ChooseRecurringLists() { }

		public void InsertItem() { }

		public void StartPaste() { }

		/// <summary>
		/// Redraws the active panel once, after a paste ends, so the items added by ListItemPaste
		/// appear together.
		/// </summary>
		public void EndPaste() {
			selected_list_view.ShoppingListPanel.Redraw();
		}

		public void EventGroupStarted() { }

		public void EventGroupStopped() { }

		#endregion
	}
}
