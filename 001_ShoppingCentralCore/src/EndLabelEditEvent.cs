using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>handle end label edit</summary>
    public class EndLabelEditEvent : Event
    {
        /// <summary>constructor</summary>
        public EndLabelEditEvent(IUndoSink s) : base(s, "End Label Edit")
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
                    rll.EndLabelEdit();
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
