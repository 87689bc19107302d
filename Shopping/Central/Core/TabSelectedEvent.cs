/*
 * Carries the selected ListTab from ShoppingSink.TabSelected to every application listener that
 * does not equal ignore; it stores the tab at construction and keeps no undo state.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>handle tab selected</summary>
    public class TabSelectedEvent : Event
    {
        /// <summary>
        /// tab
        /// </summary>
        private ListTab tab;

        /// <summary>constructor</summary>
        public TabSelectedEvent(IUndoSink s, ListTab t) : base(s, "Tab Selected")
        {
            tab = t;
            // Not undoable: ExecuteEvent records only Undoable events, so selecting a tab leaves
            // the undo and redo stacks as they are.
            this.undoable = false;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.ApplicationListenerCount; ++i)
            {
                IApplicationListener application_listener = sink.GetApplicationListenerAt(i);
                if (!application_listener.Equals(ignore))
                    application_listener.TabSelected(tab);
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
