/*
 * Forwards a print request from ShoppingSink.Print to each application listener except ignore,
 * without touching the undo log.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>print application</summary>
    public class PrintEvent : Event
    {
        /// <summary>constructor</summary>
        public PrintEvent(IUndoSink s) : base(s, "Print")
        {
            // Not undoable: ExecuteEvent only logs, clears redo and raises FileChanged for
            // Undoable events.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener application_listener = sink.GetApplicationListenerAt(i);
                if (!application_listener.Equals(ignore))
                    application_listener.Print();
            }
        }

        /// <summary>
        /// Empty; the event holds no state.
        /// </summary>
        public override void Undo()
        {
        }

        public override void Redo()
        {
        }
    }
}
