/*
 * Receives recurring list changes: creation, renaming, deletion, selection, item edits, and
 * attachment to other lists.
 */
using Shopping.Structures;


namespace Shopping.Central.Core
{
    public interface IRecurringListListener
    {
        void RecurringListAdded(BaseShoppingList list);
        void RecurringListRenamed(BaseShoppingList list, string oldName, string newName);
        void RecurringListDeleted(BaseShoppingList list);
        /// <summary>
        /// Passes the receiving list, the recurring list, and a third related recurring list, in
        /// that order; removal uses the same three.
        /// </summary>
        void RecurringListAddedToList(BaseShoppingList list, BaseShoppingList recurring_list, BaseShoppingList related_recurring_list);
        void RecurringListRemovedFromList(BaseShoppingList list, BaseShoppingList recurring_list, BaseShoppingList related_recurring_list);
        /// <summary>
        /// Item additions and deletions both report an index alongside the item and its list.
        /// </summary>
        void RecurringListItemAdded(BaseListItem list_item, BaseShoppingList list, int index);
        void RecurringListItemDeleted(BaseListItem list_item, BaseShoppingList list, int index);
        void RecurringListSelected(BaseShoppingList list);
        void SetSink(ShoppingSink s);
    }
}
