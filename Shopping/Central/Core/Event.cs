/*
 * Defines undoable events that are replayed against listeners reached through an IUndoSink. Event
 * holds the sink, a display name and an undoable flag that subclasses switch on. EventGroup
 * bundles child events: they execute and redo in the order added and undo in reverse, and undo and
 * redo are wrapped in EventGroupStarted and EventGroupStopped calls to every application listener.
 * RecurringListAddedEvent announces a recurring list on execute. On undo it deletes the list,
 * removes it from the global recurring-list registry and notifies listeners; on redo it recreates
 * and re-adds the list and notifies them again.
 */
using System;
using System.Collections.Generic;
using Shopping.Central.Core;
using Shopping.Structures;
using System.Windows.Forms;

namespace Shopping.Central.Core
{
    public abstract class Event
    {
        /// <summary>
        /// Sink whose listener collections each event notifies; it can be replaced later through
        /// SetSink.
        /// </summary>
        protected IUndoSink sink;
        /// <summary>
        /// False after the base constructor; subclasses that support undo set it to true in their
        /// own constructors.
        /// </summary>
        protected bool undoable;
        string name;

        protected Event(IUndoSink s, String n)
        {
            sink = s;
            undoable = false;
            name = n;
        }

        /// <summary>
        /// Virtual so that a composite event can pass the new sink on to the events it contains.
        /// </summary>
        public virtual void SetSink(IUndoSink s)
        {
            sink = s;
        }

        public bool Undoable
        {
            get { return undoable; }
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// The argument is the source of the change; RecurringListAddedEvent skips the listener
        /// equal to it, so the source is not told about its own action.
        /// </summary>
        public abstract void Execute(Object ignore);
        public abstract void Undo();
        public abstract void Redo();
    }

    public class EventGroup : Event
    {
        /// <summary>
        /// Child events in the order they were added; that order is used for execute and redo, and
        /// its reverse for undo.
        /// </summary>
        List<Event> events;

        /// <summary>
        /// Creates an unnamed group, whose name is the empty string.
        /// </summary>
        public EventGroup(IUndoSink s)
            : base(s, "")
        {
            events = new List<Event>();
            undoable = true;
        }

        public EventGroup(IUndoSink s, String n)
            : base(s, n)
        {
            events = new List<Event>();
            undoable = true;
        }

        /// <summary>
        /// Pushes the new sink down to every child, so nested events notify the same listeners as
        /// the group.
        /// </summary>
        public override void SetSink(IUndoSink s)
        {
            base.SetSink(s);
            foreach (Event e in events)
            {
                e.SetSink(s);
            }
        }

        public void AddEvent(Event e)
        {
            events.Add(e);
        }

        /// <summary>
        /// Runs the children in order, passing the same ignore value to each, without the start and
        /// stop notifications that Undo and Redo send.
        /// </summary>
        public override void Execute(Object ignore)
        {
            foreach (Event e in events)
            {
                e.Execute(ignore);
            }
        }

        public override void Undo()
        {
            // Listeners hear that a group has started before any child is undone, so they can
            // treat the changes that follow as one batch.
            for (int j = 0; j < sink.ApplicationListenerCount; j++)
            {
                IApplicationListener iAppListener = sink.GetApplicationListenerAt(j);
                iAppListener.EventGroupStarted();
            }
            // Runs in reverse: with children A then B, B is undone before A, so each undo finds
            // the state its own execute left behind.
            for (int i = events.Count - 1; i >= 0; i--)
            {
                Event e = events[i];
                e.Undo();
            }
            for (int j = 0; j < sink.ApplicationListenerCount; j++)
            {
                IApplicationListener iAppListener = sink.GetApplicationListenerAt(j);
                iAppListener.EventGroupStopped();
            }
        }

        public override void Redo()
        {
            for (int j = 0; j < sink.ApplicationListenerCount; j++)
            {
                IApplicationListener iAppListener = sink.GetApplicationListenerAt(j);
                iAppListener.EventGroupStarted();
            }
            foreach (Event e in events)
            {
                e.Redo();
            }
            for (int j = 0; j < sink.ApplicationListenerCount; j++)
            {
                IApplicationListener iAppListener = sink.GetApplicationListenerAt(j);
                iAppListener.EventGroupStopped();
            }
        }
    }

    public class RecurringListAddedEvent : Event
    {
        public BaseShoppingList list;

        public RecurringListAddedEvent(IUndoSink s, BaseShoppingList l)
            : base(s, "Recurring List Addition")
        {
            list = l;
            undoable = true;
        }

        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener irecurringListener = sink.GetRecurringListListenerAt(i);
                if (!irecurringListener.Equals(ignore))
                {
                    irecurringListener.RecurringListAdded(list);
                }
            }
        }

        /// <summary>
        /// The list deletes itself and leaves the global registry, then every listener, including
        /// the one Execute skipped, receives RecurringListDeleted.
        /// </summary>
        public override void Undo()
        {
            list.DeleteMe();
            GlobalRecurringListList.RemoveRecurringList(list);
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener irecurringListener = sink.GetRecurringListListenerAt(i);
                irecurringListener.RecurringListDeleted(list);
            }
        }

        /// <summary>
        /// Restores and re-registers the list; unlike Execute, it notifies every listener without
        /// filtering out a source.
        /// </summary>
        public override void Redo()
        {
            list.RecreateMe();
            GlobalRecurringListList.AddRecurringList(list);
            for (int i = 0; i < sink.RecurringListListenerCount; i++)
            {
                IRecurringListListener irecurringListener = sink.GetRecurringListListenerAt(i);
                irecurringListener.RecurringListAdded(list);
            }
        }
    }
}
