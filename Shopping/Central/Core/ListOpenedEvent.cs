/*
 * Holds the list and paste notifications and the event group signals as Event subclasses. Each
 * stores its argument at construction, and Execute walks the sink's shopping or application
 * listeners by index, calling the matching callback on every one that does not equal ignore.
 * ShoppingSink creates the list and paste events in its notifier methods and passes them to
 * ExecuteEvent, which may log them for undo before calling Execute. Undo and Redo are empty in all
 * seven classes, so undoing or redoing one of these entries changes nothing by itself.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>list opened</summary>
    public class ListOpenedEvent : Event
    {
        /// <summary>
        /// opened list
        /// </summary>
        private BaseShoppingList list;

        /// <summary>constructor</summary>
        public ListOpenedEvent(IUndoSink s, BaseShoppingList l) : base(s, "List Open")
        {
            // Kept for Execute; the same list reference goes to every listener.
            list = l;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            // Index loop over the sink's shopping listeners, bounded by the count so the getter
            // never returns null here; ignore lets the caller exclude one listener, such as
            // itself, from the callback.
            for (int i = 0; i < sink.ShoppingListenerCount; ++i)
            {
                IShoppingListener shopping_listener = sink.GetShoppingListenerAt(i);
                if (!shopping_listener.Equals(ignore))
                    shopping_listener.ListOpened(list);
            }
        }

        /// <summary>
        /// Empty: undoing or redoing this entry sends no notification.
        /// </summary>
        public override void Undo() { }

        public override void Redo() { }
    }

    /// <summary>list selected</summary>
    public class ListSelectedEvent : Event
    {
        /// <summary>
        /// selected list
        /// </summary>
        private BaseShoppingList list;

        /// <summary>constructor</summary>
        public ListSelectedEvent(IUndoSink s, BaseShoppingList l) : base(s, "List Select")
        {
            list = l;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            // Same walk as ListOpenedEvent, but calls ListSelected.
            for (int i = 0; i < sink.ShoppingListenerCount; ++i)
            {
                IShoppingListener shopping_listener = sink.GetShoppingListenerAt(i);
                if (!shopping_listener.Equals(ignore))
                    shopping_listener.ListSelected(list);
            }
        }

        public override void Undo() { }

        public override void Redo() { }
    }

    /// <summary>list closed</summary>
    public class ListClosedEvent : Event
    {
        /// <summary>
        /// closed list
        /// </summary>
        private BaseShoppingList list;

        /// <summary>constructor</summary>
        public ListClosedEvent(IUndoSink s, BaseShoppingList l) : base(s, "List Close")
        {
            list = l;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            // Calls ListClosed with the stored list on each shopping listener other than ignore.
            for (int i = 0; i < sink.ShoppingListenerCount; ++i)
            {
                IShoppingListener shopping_listener = sink.GetShoppingListenerAt(i);
                if (!shopping_listener.Equals(ignore))
                    shopping_listener.ListClosed(list);
            }
        }

        public override void Undo() { }

        public override void Redo() { }
    }

    /// <summary>list item paste</summary>
    public class ListItemPasteEvent : Event
    {
        /// <summary>
        /// pasted list item
        /// </summary>
        private Shopping.Structures.BaseListItem list_item;

        /// <summary>constructor</summary>
        public ListItemPasteEvent(IUndoSink s, Shopping.Structures.BaseListItem i) : base(s, "List Item Paste")
        {
            list_item = i;
            // Unlike the open, select and close events above, which leave undoable at the base
            // class setting, paste notifications set it false, so ExecuteEvent runs them without
            // recording.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            // Pasted items go to shopping listeners, while the paste start and end markers go to
            // application listeners.
            for (int i = 0; i < sink.ShoppingListenerCount; ++i)
            {
                IShoppingListener shopping_listener = sink.GetShoppingListenerAt(i);
                if (!shopping_listener.Equals(ignore))
                    shopping_listener.ListItemPaste(list_item);
            }
        }

        public override void Undo() { }

        public override void Redo() { }
    }

    /// <summary>end paste</summary>
    public class EndPasteEvent : Event
    {
        /// <summary>constructor</summary>
        public EndPasteEvent(IUndoSink s) : base(s, "End Paste")
        {
            // Closes a paste begun through ShoppingSink.StartPaste; kept out of the undo log.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener application_listener = sink.GetApplicationListenerAt(i);
                if (!application_listener.Equals(ignore))
                    application_listener.EndPaste();
            }
        }

        public override void Undo() { }

        public override void Redo() { }
    }

    /// <summary>event group started</summary>
    public class EventGroupStartedEvent : Event
    {
        /// <summary>constructor</summary>
        public EventGroupStartedEvent(IUndoSink s) : base(s, "Event Group Started")
        {
            // ShoppingSink.StartEventGroup calls EventGroupStarted on every application listener
            // directly; this class sends the same callback but skips the listener equal to ignore.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener application_listener = sink.GetApplicationListenerAt(i);
                if (!application_listener.Equals(ignore))
                    application_listener.EventGroupStarted();
            }
        }

        public override void Undo() { }

        public override void Redo() { }
    }

    /// <summary>event group stopped</summary>
    public class EventGroupStoppedEvent : Event
    {
        /// <summary>constructor</summary>
        public EventGroupStoppedEvent(IUndoSink s) : base(s, "Event Group Stopped")
        {
            // Counterpart of EventGroupStartedEvent; not undoable, so ExecuteEvent would pass it
            // straight to Execute.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener application_listener = sink.GetApplicationListenerAt(i);
                if (!application_listener.Equals(ignore))
                    application_listener.EventGroupStopped();
            }
        }

        public override void Undo() { }

        public override void Redo() { }
    }
}
