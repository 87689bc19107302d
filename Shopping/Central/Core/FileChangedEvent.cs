/*
 * Tells file status listeners that the data has changed; ShoppingSink raises it from FileChanged,
 * which ExecuteEvent, Undo and Redo call after changing the undo log.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>Represents a change to the file status</summary>
    public class FileChangedEvent : Event
    {
        /// <summary>constructor</summary>
        public FileChangedEvent(IUndoSink s) : base(s, "File Change")
        {
        }

        /// <summary>Execute the change event</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.FileListenerCount; ++i)
            {
                IFileStatusListener file_listener = sink.GetFileListenerAt(i);
                if (!file_listener.Equals(ignore))
                    file_listener.FileChanged();
            }
        }

        /// <summary>
        /// The event only notifies, so there is no state to restore or reapply.
        /// </summary>
        public override void Undo() { }

        public override void Redo() { }
    }
}
