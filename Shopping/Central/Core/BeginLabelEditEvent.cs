/*
 * Wraps a begin-label-edit notification as an Event so ShoppingSink.BeginLabelEdit can route it
 * through ExecuteEvent, which calls Execute to forward it to every application listener except the
 * one passed as ignore.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>begin label edit</summary>
    public class BeginLabelEditEvent : Event
    {
        /// <summary>constructor</summary>
        public BeginLabelEditEvent(IUndoSink s) : base(s, "Begin Label Edit")
        {
            // Kept out of the undo log: ExecuteEvent records only events whose Undoable is true.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener application_listener = sink.GetApplicationListenerAt(i);
                if (!application_listener.Equals(ignore))
                    application_listener.BeginLabelEdit();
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
