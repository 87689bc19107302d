/*
 * Relays an insert-item request from ShoppingSink.InsertItem to the application listeners, calling
 * InsertItem on each one that does not equal ignore.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>insert item</summary>
    public class InsertItemEvent : Event
    {
        /// <summary>constructor</summary>
        public InsertItemEvent(IUndoSink s) : base(s, "Insert Item")
        {
            // Marked not undoable so ExecuteEvent runs it without recording it or raising
            // FileChanged.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener application_listener = sink.GetApplicationListenerAt(i);
                if (!application_listener.Equals(ignore))
                    application_listener.InsertItem();
            }
        }

        /// <summary>
        /// Nothing to reverse; only listeners were notified.
        /// </summary>
        public override void Undo()
        {
        }

        public override void Redo()
        {
        }
    }
}
