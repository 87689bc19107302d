using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>start paste</summary>
    public class StartPasteEvent : Event
    {
        /// <summary>constructor</summary>
        public StartPasteEvent(IUndoSink s) : base(s, "Start Paste")
        {
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener rll = sink.GetApplicationListenerAt(i);
                if (!rll.Equals(ignore))
                    rll.StartPaste();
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
