/*
 * Carries a request to choose recurring lists from ShoppingSink.ChooseRecurringLists to the
 * application listeners; Execute walks the sink's listeners by index and calls
 * ChooseRecurringLists on each one not equal to ignore.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>choose recurring lists</summary>
    public class ChooseRecurringListsEvent : Event
    {
        /// <summary>constructor</summary>
        public ChooseRecurringListsEvent(IUndoSink s) : base(s, "Choose Recurring Lists")
        {
            // Not undoable, so ExecuteEvent neither logs it nor clears the redo stack.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener application_listener = sink.GetApplicationListenerAt(i);
                if (!application_listener.Equals(ignore))
                    application_listener.ChooseRecurringLists();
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
