/*
 * Defines one undoable event per kind of model change to recurring lists, list entries, lists,
 * items, item category links and categories. Each event stores the changed object and its before
 * and after values at construction. Execute changes no model state and only notifies the matching
 * listener set on the sink, skipping the listener given as ignore. Undo and Redo first apply the
 * old or new state to the model and global collections themselves, then notify every listener,
 * including that one. Undo notices swap the old and new arguments, so listeners always see a
 * change as from, to.
 */
using System;

using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>
    /// Undoable record of a recurring list deletion; the list object is kept so that undo can
    /// return the same object.
    /// </summary>
    public class RecurringListDeletedEvent : Event
    {
        BaseShoppingList list;

        public RecurringListDeletedEvent(IUndoSink s, BaseShoppingList l)
            : base(s, "Recurring List Deletion")
        {
            list = l;
            undoable = true;
        }

        /// <summary>
        /// Every recurring list listener is told except the one that Equals the ignore argument,
        /// usually the one that made the change.
        /// </summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.RecurringListDeleted(list);
            }
        }

        public override void Undo()
        {
            // The same list object is revived with RecreateMe before it rejoins the global
            // collection, so listeners that kept a reference find it again.
            list.RecreateMe();
            GlobalRecurringListList.AddRecurringList(list);
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                lsnr.RecurringListAdded(list);
            }
        }

        public override void Redo()
        {
            // Redo marks the list deleted, then takes it out of the global collection, and tells
            // all listeners.
            list.DeleteMe();
            GlobalRecurringListList.RemoveRecurringList(list);
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                lsnr.RecurringListDeleted(list);
            }
        }
    }

    /// <summary>
    /// Stores both names so undo and redo can set either one and report the rename in the matching
    /// direction.
    /// </summary>
    public class RecurringListRenamedEvent : Event
    {
        BaseShoppingList list;
        string oldName;
        string newName;

        public RecurringListRenamedEvent(IUndoSink s, BaseShoppingList l, string on, string nn)
            : base(s, "Recurring List Rename")
        {
            list = l;
            oldName = on;
            newName = nn;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.RecurringListRenamed(list, oldName, newName);
            }
        }

        public override void Undo()
        {
            // Only the name is restored; the notice passes newName as the old value and oldName as
            // the new one.
            list.Name = oldName;
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                lsnr.RecurringListRenamed(list, newName, oldName);
            }
        }

        public override void Redo()
        {
            list.Name = newName;
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                lsnr.RecurringListRenamed(list, oldName, newName);
            }
        }
    }

    /// <summary>
    /// Records a recurring list being attached to a list; the related list is not known when the
    /// event is built and is learned at undo.
    /// </summary>
    public class RecurringListAddedToListEvent : Event
    {
        BaseShoppingList list;
        BaseShoppingList recurring_list;
        /// <summary>
        /// Null until the first undo, so Execute always reports null as the related list.
        /// </summary>
        BaseShoppingList related_recurring_list;

        public RecurringListAddedToListEvent(IUndoSink s, BaseShoppingList l, BaseShoppingList rl)
            : base(s, "Recurring List Added To List")
        {
            list = l;
            recurring_list = rl;
            related_recurring_list = null;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.RecurringListAddedToList(list, recurring_list, null);
            }
        }

        public override void Undo()
        {
            // Read before removal and kept, so redo can pass it back to AddRecurringList and
            // listeners hear the same pair.
            related_recurring_list = list.GetRecurringList(recurring_list);
            list.RemoveRecurringList(recurring_list);
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                lsnr.RecurringListRemovedFromList(list, recurring_list,
                        related_recurring_list);
            }
        }

        public override void Redo()
        {
            // Uses the related list saved by the last undo.
            list.AddRecurringList( recurring_list, related_recurring_list);

            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                lsnr.RecurringListAddedToList( list, recurring_list,
                        related_recurring_list);
            }
        }
    }

    /// <summary>
    /// The reverse of the added-to-list event, with the related list given by the caller from the
    /// start.
    /// </summary>
    public class RecurringListRemovedFromListEvent : Event
    {
        BaseShoppingList list;
        BaseShoppingList recurring_list;
        BaseShoppingList related_recurring_list;

        public RecurringListRemovedFromListEvent(IUndoSink s, BaseShoppingList l,
                BaseShoppingList rl, BaseShoppingList rrl)
            : base(s, "Recurring List Removed From List")
        {
            list = l;
            recurring_list = rl;
            related_recurring_list = rrl;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.RecurringListRemovedFromList(list, recurring_list,
                            related_recurring_list);
            }
        }

        public override void Undo()
        {
            // Undo re-adds the recurring list together with its related list and reports it as
            // added.
            list.AddRecurringList( recurring_list, related_recurring_list);
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                lsnr.RecurringListAddedToList(list, recurring_list,
                    related_recurring_list);
            }
        }

        public override void Redo()
        {
            // Only the recurring list is passed for removal; the related list is kept for the
            // notice and for the next undo.
            list.RemoveRecurringList(recurring_list);
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                lsnr.RecurringListRemovedFromList( list, recurring_list,
                    related_recurring_list);
            }
        }
    }

    /// <summary>
    /// Entry added to a recurring list; notices go to the recurring list listeners, and the sink is
    /// told to select the list after each.
    /// </summary>
    public class RecurringListItemAddedEvent : Event
    {
        BaseListItem list_item;
        BaseShoppingList list;
        /// <summary>
        /// Position of the entry in the list, used to put it back in the same place on redo.
        /// </summary>
        int index;

        public RecurringListItemAddedEvent(IUndoSink s, BaseListItem li, BaseShoppingList l, int i)
            : base(s, "Recurring List Item Addition")
        {
            list_item = li;
            list = l;
            index = i;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.RecurringListItemAdded(list_item, list, index);
            }
        }

        public override void Undo()
        {
            // Removal is by object; index is only passed on to listeners.
            list.RemoveListItem(list_item);
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                // After each listener's notice the sink, cast to ShoppingSink, is told the list is
                // selected, so with three listeners the list is selected three times; a sink that
                // is not a ShoppingSink makes the cast throw InvalidCastException.
                lsnr.RecurringListItemDeleted(list_item, list, index);
                ((ShoppingSink)sink).ListSelected(list, null);
            }
        }

        public override void Redo()
        {
            // Reinserted at the recorded index, then every listener is told and the list selected
            // again.
            list.InsertListItem(list_item, index);
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                lsnr.RecurringListItemAdded(list_item, list, index);
                ((ShoppingSink)sink).ListSelected(list, null);
            }
        }
    }

    /// <summary>
    /// Entry removed from a recurring list, kept with its list and old index so it can be put back
    /// in place.
    /// </summary>
    public class RecurringListItemDeletedEvent : Event
    {
        BaseListItem list_item;
        BaseShoppingList list;
        int index;

        public RecurringListItemDeletedEvent(IUndoSink s, BaseListItem li,
                BaseShoppingList l, int i) : base(s, "Recurring List Item Deletion")
        {
            list_item = li;
            list = l;
            index = i;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                if (!lsnr.Equals( ignore))
                    lsnr.RecurringListItemDeleted( list_item, list, index);
            }
        }

        public override void Undo()
        {
            // Reinserted at its old index before RecreateMe revives it; Redo does the reverse,
            // removing it and then marking it deleted.
            list.InsertListItem(list_item, index);
            list_item.RecreateMe();
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                lsnr.RecurringListItemAdded(list_item, list, index);
                ((ShoppingSink)sink).ListSelected(list, null);
            }
        }

        public override void Redo()
        {
            list.RemoveListItem(list_item);
            list_item.DeleteMe();
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener lsnr = sink.GetRecurringListListenerAt(i);
                lsnr.RecurringListItemDeleted(list_item, list, index);
                ((ShoppingSink)sink).ListSelected(list, null);
            }
        }
    }

    /// <summary>
    /// Entry added to an ordinary shopping list; it reports to the shopping listeners, not the
    /// recurring ones.
    /// </summary>
    public class ListItemAddedEvent : Event
    {
        /// <summary>
        /// Protected, unlike the other events' fields, so a subclass can read them.
        /// </summary>
        protected BaseListItem list_item;
        protected BaseShoppingList list;
        protected int index;

        public ListItemAddedEvent(IUndoSink s, BaseShoppingList l, BaseListItem li,
                int i)
            : base(s, "List Item Addition")
        {
            list = l;
            list_item = li;
            index = i;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ListItemAdded(list_item, list, index);
            }
        }

        public override void Undo()
        {
            // Removal goes through the entry's own List, while the notices name the list stored at
            // construction.
            list_item.List.RemoveListItem(list_item);
            list_item.DeleteMe();
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemDeleted(list_item);
                // After each deletion notice the listener is told the list is selected, which
                // refreshes its view of that list.
                lsnr.ListSelected(list);
            }
        }

        public override void Redo()
        {
            // Inserted at the recorded index in its own list, then revived; an entry added at
            // index 2 returns to index 2.
            list_item.List.InsertListItem(list_item, index);
            list_item.RecreateMe();
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemAdded(list_item, list, index);
                lsnr.ListSelected(list);
            }
        }
    }

    /// <summary>
    /// Shown or hidden state of one list entry, stored as the old and new flags.
    /// </summary>
    public class ListItemVisibleChangedEvent : Event
    {
        BaseListItem item;
        bool old_visible;
        bool new_visible;

        public ListItemVisibleChangedEvent(IUndoSink s, BaseListItem i,
                bool ov, bool nv)
            : base(s, "List Item Visibility Changed")
        {
            item = i;
            old_visible = ov;
            new_visible = nv;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ListItemVisibleChanged(item, old_visible, new_visible);
            }
        }

        public override void Undo()
        {
            // Undo sets the old flag and reports the pair swapped; a change reported as true,
            // false on Redo is reported as false, true on Undo.
            item.Visible = old_visible;
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemVisibleChanged(item, new_visible, old_visible);
                // This is hack so that the gui has time to react before selecting
                // the newly readded item
                lsnr.ListSelected(item.List);
            }
        }

        public override void Redo()
        {
            item.Visible = new_visible;
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemVisibleChanged(item, old_visible, new_visible);
                // This is hack so that the gui has time to react before selecting
                // the newly readded item
                lsnr.ListSelected(item.List);
            }
        }
    }

    public class ListItemQuantityUpdatedEvent : Event
    {
        BaseListItem item;
        /// <summary>
        /// Quantities are strings, stored and restored as given, with no parsing.
        /// </summary>
        string old_quantity;
        string new_quantity;

        public ListItemQuantityUpdatedEvent(IUndoSink s, BaseListItem i,
                string oq, string nq)
            : base(s, "List Item Quantity Update")
        {
            item = i;
            old_quantity = oq;
            new_quantity = nq;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ListItemQuantityUpdated(item, old_quantity,
                            new_quantity);
            }
        }

        public override void Undo()
        {
            // The model value is set before any listener hears, so a listener reading
            // item.Quantity sees the restored text.
            item.Quantity = old_quantity;
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemQuantityUpdated(item, new_quantity,
                        old_quantity);
                // This is so that the quantity is redrawn properly
                lsnr.ListSelected(item.List);
            }
        }

        public override void Redo()
        {
            item.Quantity = new_quantity;
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemQuantityUpdated(item, old_quantity,
                        new_quantity);
                // This is so that the quantity is redrawn properly
                lsnr.ListSelected(item.List);
            }
        }
    }

    public class ListItemNotesUpdatedEvent : Event
    {
        BaseListItem item;
        string old_notes;
        string new_notes;

        public ListItemNotesUpdatedEvent(IUndoSink s, BaseListItem i,
                string on, string nn)
            : base(s, "List Item Notes Update")
        {
            item = i;
            old_notes = on;
            new_notes = nn;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ListItemNotesUpdated( item, old_notes, new_notes);
            }
        }

        public override void Undo()
        {
            // Same pattern as the quantity event: set the old text, report the swapped values,
            // then reselect the entry's list.
            item.Notes = old_notes;
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemNotesUpdated( item, new_notes, old_notes);
                // This is so that the notes are redrawn properly
                lsnr.ListSelected(item.List);
            }
        }

        public override void Redo()
        {
            item.Notes = new_notes;
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemNotesUpdated(item, old_notes, new_notes);
                // This is so that the notes are redrawn properly
                lsnr.ListSelected(item.List);
            }
        }
    }

    /// <summary>
    /// Category change of one list entry, which also moves the item's global category link.
    /// </summary>
    public class ListItemCategoryUpdatedEvent : Event
    {
        BaseListItem list_item;
        BaseCategory old_category;
        BaseCategory new_category;

        public ListItemCategoryUpdatedEvent(IUndoSink s, BaseListItem li,
                BaseCategory oc, BaseCategory nc) : base(s, "List Item Category Update")
        {
            list_item = li;
            old_category = oc;
            new_category = nc;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ListItemCategoryUpdated(list_item, old_category,
                            new_category);
            }
        }

        public override void Undo()
        {
            // Both the entry's own category and the item's link in GlobalItemCategoryList are set,
            // so the two agree after undo.
            list_item.Category = old_category;
            BaseItemCategory repcat = GlobalItemCategoryList.GetItemCategory(
                    list_item.Item);
            // Requires the item to have a link in GlobalItemCategoryList; a null result throws
            // NullReferenceException here, and the same holds for Redo.
            repcat.Category = old_category;

            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemCategoryUpdated( list_item, new_category,
                        old_category);
                // This is so that the category is redrawn properly
                lsnr.ListSelected( list_item.List);
            }
        }

        public override void Redo()
        {
            list_item.Category = new_category;
            BaseItemCategory repcat = GlobalItemCategoryList.GetItemCategory(
                    list_item.Item);
            repcat.Category = new_category;
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemCategoryUpdated(list_item, old_category,
                        new_category);
                // This is so that the category is redrawn properly
                lsnr.ListSelected(list_item.List);
            }
        }

    }

    /// <summary>
    /// Entry deleted from a shopping list, restored at the index it had.
    /// </summary>
    public class ListItemDeletedEvent : Event
    {
        BaseShoppingList list;
        BaseListItem list_item;
        /// <summary>
        /// Position the entry held before deletion.
        /// </summary>
        int index;

        public ListItemDeletedEvent(IUndoSink s, BaseShoppingList l, BaseListItem li, int i)
            : base(s, "List Item Deletion")
        {
            list = l;
            list_item = li;
            index = i;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ListItemDeleted(list_item);
            }
        }

        public override void Undo()
        {
            // Put back at its old index so the list order is as it was, then the list is revived
            // with RecreateMe before listeners are told.
            list.InsertListItem(list_item, index);
            list.RecreateMe();
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemAdded(list_item, list, index);
                lsnr.ListSelected(list);
            }
        }

        public override void Redo()
        {
            // Redo removes by position, not by object, so it relies on the entry still being at
            // index; an entry restored at 3 is removed from 3.
            list.RemoveListItemAt(index);
            list.RecreateMe();
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListItemDeleted(list_item);
                lsnr.ListSelected(list);
            }
        }
    }

    public class ListRenamedEvent : Event
    {
        BaseShoppingList list;
        string oldName;
        string newName;

        public ListRenamedEvent(IUndoSink s, BaseShoppingList l, string on, string nn)
            : base(s, "List Rename")
        {
            list = l;
            oldName = on;
            newName = nn;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ListRenamed(list, oldName, newName);
            }
        }

        public override void Undo()
        {
            // The name is set and the list revived with RecreateMe before listeners are told and
            // the list selected again.
            list.Name = oldName;
            list.RecreateMe();
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListRenamed(list, newName, oldName);
                lsnr.ListSelected(list);
            }
        }

        public override void Redo()
        {
            list.Name = newName;
            list.RecreateMe();
            for (int i = 0; i < sink.ShoppingListenerCount; i++)
            {
                IShoppingListener lsnr = sink.GetShoppingListenerAt(i);
                lsnr.ListRenamed(list, oldName, newName);
                lsnr.ListSelected(list);
            }
        }
    }

    public class ItemAddedEvent : Event
    {
        BaseItem item;

        public ItemAddedEvent(IUndoSink s, BaseItem i)
            : base(s, "Item Addition")
        {
            item = i;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ItemAdded(item);
            }
        }

        public override void Undo()
        {
            // Undo marks the item deleted and takes it out of GlobalItemList; Redo revives the
            // same object and adds it back.
            item.DeleteMe();
            GlobalItemList.RemoveItem(item);
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemDeleted(item);
            }
        }

        public override void Redo()
        {
            item.RecreateMe();
            GlobalItemList.AddItem(item);
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemAdded(item);
            }
        }
    }

    public class ItemBarcodeAddedEvent : Event
    {
        BaseItem item;
        /// <summary>
        /// Barcodes are plain strings, added and removed by value.
        /// </summary>
        string barcode;

        public ItemBarcodeAddedEvent(IUndoSink s, BaseItem i, string b)
            : base(s, "Item Barcode Addition")
        {
            item = i;
            barcode = b;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ItemBarcodeAdded(item, barcode);
            }
        }

        public override void Undo()
        {
            // Only this barcode is removed; the item's other barcodes stay.
            item.RemoveBarcode(barcode);
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemBarcodeDeleted(item, barcode);
            }
        }

        public override void Redo()
        {
            item.AddBarcode(barcode);
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemBarcodeAdded(item, barcode);
            }
        }
    }

    public class ItemBarcodeDeletedEvent : Event
    {
        BaseItem item;
        string barcode;

        public ItemBarcodeDeletedEvent(IUndoSink s, BaseItem i, string b)
            : base(s, "Item Barcode Deletion")
        {
            item = i;
            barcode = b;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ItemBarcodeDeleted(item, barcode);
            }
        }

        public override void Undo()
        {
            // Undoing a deletion re-adds the barcode and reports it as added; Redo removes it
            // again and reports the deletion.
            item.AddBarcode(barcode);
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemBarcodeAdded(item, barcode);
            }
        }

        public override void Redo()
        {
            item.RemoveBarcode(barcode);
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemBarcodeDeleted(item, barcode);
            }
        }
    }

    public class ItemDeletedEvent : Event
    {
        BaseItem item;
        BaseItemCategory item_category;

        public ItemDeletedEvent(IUndoSink s, BaseItem i)
            : base(s, "Item Deletion")
        {
            item = i;
            // Looked up in GlobalItemCategoryList when the event is built; null if the item has no
            // link.
            item_category = GlobalItemCategoryList.GetItemCategory(i);
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ItemDeleted(item);
            }
        }

        public override void Undo()
        {
            // The same item object is added back to GlobalItemList and revived, so references held
            // elsewhere point to the restored item.
            GlobalItemList.AddItem(item);
            item.RecreateMe();
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemAdded(item);
            }
        }

        public override void Redo()
        {
            GlobalItemList.RemoveItem(item);
            item.DeleteMe();
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemDeleted(item);
            }
        }
    }

    public class ItemRenamedEvent : Event
    {
        BaseItem item;
        string old_name;
        string new_name;

        public ItemRenamedEvent(IUndoSink s, BaseItem i, string on, string nn)
            : base(s, "Item Rename")
        {
            item = i;
            old_name = on;
            new_name = nn;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ItemRenamed(item, old_name, new_name);
            }
        }

        public override void Undo()
        {
            // The same item object is renamed back, and listeners get new_name, old_name as the
            // from and to values.
            item.Name = old_name;
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr =
                    sink.GetItemListenerAt(i);
                lsnr.ItemRenamed(item, new_name, old_name);
            }
        }

        public override void Redo()
        {
            item.Name = new_name;
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemRenamed(item, old_name, new_name);
            }
        }
    }

    /// <summary>
    /// Loss of an item's category link; the category itself stays in place.
    /// </summary>
    public class ItemCategoryDeletedEvent : Event
    {
        BaseItem item;
        BaseCategory category;

        public ItemCategoryDeletedEvent(IUndoSink s, BaseItem i, BaseCategory c)
            : base(s, "Item Category Deleted")
        {
            item = i;
            category = c;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ItemCategoryDeleted(item, category);
            }
        }

        public override void Undo()
        {
            // Undo builds a new link for the item and category instead of restoring the removed
            // one, then reports it as a change from no category to the old one.
            AccessItemCategory repcat =
                new AccessItemCategory(item, category);
            GlobalItemCategoryList.AddItemCategory(repcat);

            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemCategoryUpdated( item, null, category);
            }
        }

        public override void Redo()
        {
            BaseItemCategory repcat =
                GlobalItemCategoryList.GetItemCategory(item);
            // DeleteMe is called only when a link is found.
            if (repcat != null)
                repcat.DeleteMe();
            GlobalItemCategoryList.RemoveItemCategory(repcat);

            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemCategoryDeleted(item, category);
            }
        }
    }

    public class ItemCategoryUpdatedEvent : Event
    {
        BaseItem item;
        BaseCategory old_category;
        BaseCategory new_category;

        public ItemCategoryUpdatedEvent(IUndoSink s, BaseItem i, BaseCategory oc, BaseCategory nc)
            : base(s, "Item Category Update")
        {
            item = i;
            old_category = oc;
            new_category = nc;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.ItemCategoryUpdated(item, old_category, new_category);
            }
        }

        public override void Undo()
        {
            BaseItemCategory repcat =
                GlobalItemCategoryList.GetItemCategory(item);
            // Changes the existing link in place; the item must have a link, or the assignment
            // throws NullReferenceException.
            repcat.Category = old_category;

            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemCategoryUpdated( item, new_category, old_category);
            }
        }

        public override void Redo()
        {
            BaseItemCategory repcat =
                GlobalItemCategoryList.GetItemCategory(item);
            repcat.Category = new_category;

            for (int i = 0; i < sink.ItemListenerCount; i++)
            {
                IItemListener lsnr = sink.GetItemListenerAt(i);
                lsnr.ItemCategoryUpdated( item, old_category, new_category);
            }
        }
    }

    public class CategoryAddedEvent : Event
    {
        BaseCategory category;

        public CategoryAddedEvent(IUndoSink s, BaseCategory c)
            : base(s, "Category Addition")
        {
            category = c;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.CategoryListenerCount; i++)
            {
                ICategoryListener lsnr = sink.GetCategoryListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.CategoryAdded(category);
            }
        }

        public override void Undo()
        {
            // The category is marked deleted and removed from GlobalCategoryList; Redo revives the
            // same object and adds it back.
            category.DeleteMe();
            GlobalCategoryList.RemoveCategory(category);
            for (int i = 0; i < sink.CategoryListenerCount; i++)
            {
                ICategoryListener lsnr = sink.GetCategoryListenerAt(i);
                lsnr.CategoryDeleted(category);
            }
        }

        public override void Redo()
        {
            category.RecreateMe();
            GlobalCategoryList.AddCategory(category);
            for (int i = 0; i < sink.CategoryListenerCount; i++)
            {
                ICategoryListener lsnr = sink.GetCategoryListenerAt(i);
                lsnr.CategoryAdded(category);
            }
        }
    }

    public class CategoryDeletedEvent : Event
    {
        BaseCategory category;

        public CategoryDeletedEvent(IUndoSink s, BaseCategory c)
            : base(s, "Category Deletion")
        {
            category = c;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.CategoryListenerCount; i++)
            {
                ICategoryListener lsnr = sink.GetCategoryListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.CategoryDeleted(category);
            }
        }

        public override void Undo()
        {
            // Only the category returns; items whose links were cleared when it was deleted are
            // not relinked by this event.
            GlobalCategoryList.AddCategory(category);
            category.RecreateMe();
            for (int i = 0; i < sink.CategoryListenerCount; i++)
            {
                ICategoryListener lsnr = sink.GetCategoryListenerAt(i);
                lsnr.CategoryAdded(category);
            }
        }

        public override void Redo()
        {
            GlobalCategoryList.RemoveCategory(category);
            category.DeleteMe();
            for (int i = 0; i < sink.CategoryListenerCount; i++)
            {
                ICategoryListener lsnr = sink.GetCategoryListenerAt(i);
                lsnr.CategoryDeleted(category);
            }
        }
    }

    public class CategoryRenamedEvent : Event
    {
        BaseCategory category;
        string old_name;
        string new_name;

        public CategoryRenamedEvent(IUndoSink s, BaseCategory c, string on, string nn)
            : base(s, "Category Rename")
        {
            category = c;
            old_name = on;
            new_name = nn;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.CategoryListenerCount; i++)
            {
                ICategoryListener lsnr = sink.GetCategoryListenerAt(i);
                if (!lsnr.Equals(ignore))
                    lsnr.CategoryRenamed(category, old_name, new_name);
            }
        }

        public override void Undo()
        {
            // Renames the same object back and reports new_name to old_name; Redo sets new_name
            // and reports the original direction.
            category.Name = old_name;
            for (int i = 0; i < sink.CategoryListenerCount; i++)
            {
                ICategoryListener lsnr = sink.GetCategoryListenerAt(i);
                lsnr.CategoryRenamed(category, new_name, old_name);
            }
        }

        public override void Redo()
        {
            category.Name = new_name;
            for (int i = 0; i < sink.CategoryListenerCount; i++)
            {
                ICategoryListener lsnr = sink.GetCategoryListenerAt(i);
                lsnr.CategoryRenamed(category, old_name, new_name);
            }
        }
    }
}
