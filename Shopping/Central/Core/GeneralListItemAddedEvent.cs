/*
 * Holds an added general list item, its list and index for undo and redo. Execute only notifies
 * listeners. Undo and Redo first change the list, then notify every listener, including the
 * originator.
 */
using System;

using Shopping.Structures;
using Shopping.Central.Core;

namespace Shopping.Central.Core {
    public class GeneralListItemAddedEvent : ListItemAddedEvent {
        public GeneralListItemAddedEvent(IUndoSink s, BaseShoppingList l,
                                    BaseListItem li, int i)
            : base(s, l, li, i) {
        }
        public override void Execute(object ignore) {
            for (int i = 0; i < sink.ShoppingListenerCount; ++i) {
                IShoppingListener sl = sink.GetShoppingListenerAt(i);
                if (!sl.Equals(ignore)) {
                    sl.GeneralListItemAdded(list_item, list, index);
                }
            }
        }
        public override void Undo() {
            // The item leaves its list before DeleteMe runs, and listeners are told only after
            // both steps.
            list_item.List.RemoveListItem(list_item);
            list_item.DeleteMe();

            for (int i=0;i<sink.ShoppingListenerCount;++i) {
                IShoppingListener sl=sink.GetShoppingListenerAt(i);
                sl.ListItemDeleted(list_item);
                sl.ListSelected(list);
            }
        }
        public override void Redo() {
            // Reverses Undo's order: the item rejoins its list before RecreateMe, and listeners
            // get the stored index.
            list_item.List.AddListItem(list_item);
            list_item.RecreateMe();

            for (int i=0;i<sink.ShoppingListenerCount;++i) {
                IShoppingListener sl=sink.GetShoppingListenerAt(i);
                sl.GeneralListItemAdded(list_item, list, index);
                sl.ListSelected(list);
            }
        }
    }
}
