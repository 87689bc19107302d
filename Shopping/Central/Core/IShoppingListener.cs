/*
 * Receives shopping list events: creation, opening, closing, selection, renaming and deletion of
 * lists, and additions, pastes, deletions and field updates of their items.
 */
using Shopping.Structures;


namespace Shopping.Central.Core
{
    public interface IShoppingListener
    {
        /// <summary>
        /// Creation and both item-added notices report an index alongside the list.
        /// </summary>
        void ListCreated(BaseShoppingList list, int index);
        void ListItemAdded(BaseListItem item, BaseShoppingList list, int index);
        /// <summary>
        /// Shares the ListItemAdded signature but is a separate callback, so a listener can handle
        /// it differently.
        /// </summary>
        void GeneralListItemAdded(BaseListItem item, BaseShoppingList list, int index);
        /// <summary>
        /// These four update notices pass the old and new value side by side; quantities and notes
        /// are strings.
        /// </summary>
        void ListItemQuantityUpdated(BaseListItem item, string oldQuantity, string newQuantity);
        void ListItemCategoryUpdated(BaseListItem item, BaseCategory oldCategory, BaseCategory newCategory);
        void ListItemNotesUpdated(BaseListItem item, string oldNotes, string newNotes);
        void ListItemVisibleChanged(BaseListItem item, bool oldVisible, bool newVisible);

        void ListDeleted(BaseShoppingList list);
        void ListItemDeleted(BaseListItem item);
 
       
        void ListOpened(BaseShoppingList list);
        void ListClosed(BaseShoppingList list);
        void ListItemPaste(BaseListItem item);
        void ListSelected(BaseShoppingList list);
        void ListRenamed(BaseShoppingList list, string oldName, string newName);
        void SetSink(ShoppingSink s);
        
    }
}
