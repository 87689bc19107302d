/*
 * Signals the start of a paste to application listeners; ShoppingSink.StartPaste creates it, and
 * EndPasteEvent sends the matching end.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>start paste</summary>
    public class StartPasteEvent : Event
    {
        /// <summary>constructor</summary>
        public StartPasteEvent(IUndoSink s) : base(s, "Start Paste")
        {
            // Not undoable, so ExecuteEvent runs it without recording it or raising FileChanged.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener application_listener = sink.GetApplicationListenerAt(i);
                if (!application_listener.Equals(ignore))
                    application_listener.StartPaste();
            }
        }

        /// <summary>
        /// No state to reverse.
        /// </summary>
        public override void Undo()
        {
        }

        public override void Redo()
        {
        }
    }
}
