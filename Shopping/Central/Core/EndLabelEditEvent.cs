/*
 * Forwards the end of a label edit, raised by ShoppingSink.EndLabelEdit, to each application
 * listener other than ignore, pairing with BeginLabelEditEvent.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>handle end label edit</summary>
    public class EndLabelEditEvent : Event
    {
        /// <summary>constructor</summary>
        public EndLabelEditEvent(IUndoSink s) : base(s, "End Label Edit")
        {
            // ExecuteEvent logs only Undoable events, so this one leaves the undo and redo stacks
            // and file status untouched.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener application_listener = sink.GetApplicationListenerAt(i);
                if (!application_listener.Equals(ignore))
                    application_listener.EndLabelEdit();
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
