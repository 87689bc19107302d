/*
 * A shopping list view for recurring lists: it hides the menu for choosing recurring lists and
 * routes dropped, pasted and renamed lists through the sink's recurring-list notifications.
 * Renames are checked against the global recurring list collection, so this view does not give two
 * recurring lists the same name.
 */
using System;
using System.Collections.Generic;
using Shopping.Structures;
using Shopping.Central.Core;
using Shopping.Settings;
using System.Windows.Forms;

namespace ShoppingApp
{
    public class RecurringShoppingListView : ShoppingListView
    {        
        public RecurringShoppingListView() : base()
        {
            this.mnuListChooseRecurringLists.Visible = false;
        }

        protected override void DropListItem(BaseItem item, BaseCategory category)
        {
            // A dropped item gets the default quantity and empty notes, and its position in the
            // list is read right after insertion and passed to the sink.
            BaseListItem list_item = this.shopping_list_panel.List.AddListItem(item, category, GlobalSettings.DefaultListItemQuantity, "");            
            this.sink.RecurringListItemAdded(list_item, this.shopping_list_panel.List, this.shopping_list_panel.List.IndexOf(list_item), this);
        }

        protected override void PasteListItem(BaseItem item, BaseCategory category, string quantity, string notes)
        {
            // A pasted item keeps its copied quantity and notes, and the panel is redrawn once the
            // sink has been told.
            RecurringListItem list_item = new RecurringListItem(this.shopping_list_panel.List, item, category, quantity, notes);
            this.shopping_list_panel.List.AddListItem(list_item);
            this.sink.RecurringListItemAdded(list_item, this.shopping_list_panel.List, this.shopping_list_panel.List.IndexOf(list_item), this);
            this.shopping_list_panel.Redraw();
        }

        protected override void Rename()
        {
            if (this.shopping_list_panel.List != null)
            {
                // Any result other than Cancel counts as confirmed; an unchanged name does
                // nothing.
                if (RenameListDialog.Show(this.shopping_list_panel.List.Name) != DialogResult.Cancel)
                {
                    if (this.shopping_list_panel.List.Name.Equals(RenameListDialog.ListName) == false)
                    {
                        if (GlobalRecurringListList.Contains(RenameListDialog.ListName) == false)
                        {
                            // The old name is captured before the assignment because the sink
                            // receives both names.
                            string old_name = this.shopping_list_panel.List.Name;
                            this.shopping_list_panel.List.Name = RenameListDialog.ListName;
                            this.sink.ListRenamed(this.shopping_list_panel.List, old_name, this.shopping_list_panel.List.Name, null);
                        }
                        else
                        {
                            // A duplicate name leaves the list as it was and only shows a warning.
                            MessageBox.Show("There is already a recurring list called '" + RenameListDialog.ListName + "'.",
                                "Invalid List Name",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                }
            }
        }
    }
}
