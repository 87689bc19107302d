using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>represents an update to the progress bar's minimum and maximum values</summary>
    public class MinimumAndMaximumUpdatedEvent : Event
    {
        /// <summary>
        /// new minimum
        /// </summary>
        private int minimum;

        /// <summary>
        /// new maximum
        /// </summary>
        private int maximum;

        /// <summary>constructor</summary>
        public MinimumAndMaximumUpdatedEvent(IUndoSink s, int min, int max) : base(s, "")
        {
            minimum = min;
            maximum = max;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ProgressListenerCount; ++i)
            {
                IProgressListener progress_listener = sink.GetProgressListenerAt(i);
                if (!progress_listener.Equals(ignore))
                    progress_listener.MinimumAndMaximumUpdated(minimum, maximum);
            }
        }

        public override void Undo() { }

        public override void Redo() { }
    }

    /// <summary>represents an update to the progress bar's value</summary>
    public class ValueUpdatedEvent : Event
    {
        /// <summary>
        /// new value of progress bar
        /// </summary>
        private int value;

        /// <summary>constructor</summary>
        public ValueUpdatedEvent(IUndoSink s, int v) : base(s, "")
        {
            value = v;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ProgressListenerCount; ++i)
            {
                IProgressListener progress_listener = sink.GetProgressListenerAt(i);
                if (!progress_listener.Equals(ignore))
                    progress_listener.ValueUpdated(value);
            }
        }

        public override void Undo() { }

        public override void Redo() { }
    }

    /// <summary>represents an update to the progress bar's text</summary>
    public class TextUpdatedEvent : Event
    {
        /// <summary>
        /// new text to set
        /// </summary>
        private string text;

        /// <summary>constructor</summary>
        public TextUpdatedEvent(IUndoSink s, string t) : base(s, "")
        {
            text = t;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ProgressListenerCount; ++i)
            {
                IProgressListener progress_listener = sink.GetProgressListenerAt(i);
                if (!progress_listener.Equals(ignore))
                    progress_listener.TextUpdated(text);
            }
        }

        public override void Undo() { }

        public override void Redo() { }
    }
}
