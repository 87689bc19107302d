/*
 * Tells recurring list listeners which recurring list was chosen;
 * ShoppingSink.RecurringListSelected creates it and ExecuteEvent calls Execute, which skips the
 * listener equal to ignore.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>handle recurring list selected</summary>
    public class RecurringListSelectedEvent : Event
    {
        /// <summary>
        /// recurring list selected
        /// </summary>
        private BaseShoppingList list;

        /// <summary>constructor</summary>
        public RecurringListSelectedEvent(IUndoSink s, BaseShoppingList l) : base(s, "Recurring List Selection")
        {
            list = l;
            // Not undoable, so ExecuteEvent neither logs it nor clears the redo stack.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.RecurringListListenerCount; ++i)
            {
                // rll is one entry of the sink's recurring list listener registry, filled by
                // AddRecurringListListener.
                IRecurringListListener rll = sink.GetRecurringListListenerAt(i);
                if (!rll.Equals(ignore))
                    rll.RecurringListSelected(list);
            }
        }

        public override void Undo()
        {
        }

        public override void Redo()
        {
        }
    }
}
