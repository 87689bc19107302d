/*
 * Passes a selected SelectionElement from ShoppingSink.SelectionElementSelected to every
 * application listener except ignore, holding the element from construction until Execute runs.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>handle selection element selected</summary>
    public class SelectionElementSelectedEvent : Event
    {
        /// <summary>
        /// selection element
        /// </summary>
        private SelectionElement selection_element;

        /// <summary>constructor</summary>
        public SelectionElementSelectedEvent(IUndoSink s, SelectionElement se) : base(s, "Selection Element Selected")
        {
            selection_element = se;
            // Not undoable: ExecuteEvent neither records it nor clears the redo stack, and no file
            // change is raised.
            undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener application_listener = sink.GetApplicationListenerAt(i);
                if (!application_listener.Equals(ignore))
                    application_listener.SelectionElementSelected(selection_element);
            }
        }

        /// <summary>
        /// Empty because the event only notifies and keeps no prior selection to restore.
        /// </summary>
        public override void Undo()
        {
        }

        public override void Redo()
        {
        }
    }
}
