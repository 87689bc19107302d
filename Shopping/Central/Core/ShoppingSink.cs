/*
 * Routes notifications between the model and its listeners: components register by kind, and each
 * notifier method wraps its arguments in an Event and hands it to ExecuteEvent. ExecuteEvent
 * marshals to the UI thread through the stored Control, records undoable events in the open event
 * group or on the undo stack while logging is on, and then calls Execute, which walks the
 * listeners back through the getters below. StartEventGroup and StopEventGroup nest EventGroups so
 * a batch lands on the undo stack as one entry. Undo and Redo move events between the two stacks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>calls all of the necessary methods</summary>
    public class ShoppingSink : IUndoSink
    {
        /// <summary>
        /// collection of all Shopping listeners
        /// </summary>
        private List<IShoppingListener> shopping_listeners;

        /// <summary>
        /// collection of all Item listeners
        /// </summary>
        private List<IItemListener> item_listeners;

        /// <summary>
        /// collection of all Category listeners
        /// </summary>
        private List<ICategoryListener> category_listeners;

        /// <summary>
        /// collection of all Undo/Redo listeners
        /// </summary>
        private List<IUndoStatusListener> undo_listeners;

        /// <summary>
        /// collection of all Preferences listeners
        /// </summary>
        private List<IPreferencesListener> preferences_listeners;

        /// <summary>
        /// collection of all File listeners
        /// </summary>
        private List<IFileStatusListener> file_listeners;

        /// <summary>
        /// collection of all Progress (Updating) listeners
        /// </summary>
        private List<IProgressListener> progress_listeners;

        /// <summary>
        /// collection of all Recurring List Listeners
        /// </summary>
        private List<IRecurringListListener> recurring_list_listeners;

        /// <summary>
        /// collection of all application listeners
        /// </summary>
        private List<IApplicationListener> application_listeners;

        /// <summary>Stack representing undone events</summary>
        private Stack<Event> undo_stack;

        /// <summary>Stack representing redone events</summary>
        private Stack<Event> redo_stack;

        /// <summary>subset of undo events</summary>
        private EventGroup event_group;

        /// <summary>the open groups around event_group, innermost on top</summary>
        private Stack<EventGroup> outer_event_groups;

        /// <summary>are we logging undo information</summary>
        private bool enable_undo_log;

        /// <summary>
        /// graphics thread control
        /// </summary>
        private Control mainGraphicsThreadControl;

        /// <summary>
        /// undo point to clear
        /// </summary>
        private int clearUndoPoint;

        /// <summary>Constructor</summary>
        public ShoppingSink()
        {
            // All nine listener registries start empty and are called in the order listeners were
            // added; mainGraphicsThreadControl is left null here, so SetMainGraphicsThreadControl
            // must run before any notifier, StartEventGroup or StopEventGroup, since each reads
            // its InvokeRequired.
            shopping_listeners = new List<IShoppingListener>();
            item_listeners = new List<IItemListener>();
            category_listeners = new List<ICategoryListener>();
            undo_listeners = new List<IUndoStatusListener>();
            preferences_listeners = new List<IPreferencesListener>();
            file_listeners = new List<IFileStatusListener>();
            progress_listeners = new List<IProgressListener>();
            recurring_list_listeners = new List<IRecurringListListener>();
            application_listeners = new List<IApplicationListener>();
            // undo_stack holds performed events, newest on top; redo_stack holds events taken off
            // it by Undo.
            undo_stack = new Stack<Event>();
            redo_stack = new Stack<Event>();
            // No group is open at first; event_group is non-null only between StartEventGroup and
            // the matching outermost StopEventGroup.
            event_group = null;
            outer_event_groups = new Stack<EventGroup>();
            // Logging starts off, so events executed before EnableUndoLog are never recorded and
            // both group methods do nothing.
            enable_undo_log = false;
            // -1 means no clear point is set; ClearUndoRedo treats any value of 0 or less as
            // clearing everything.
            clearUndoPoint = -1;
        }

        /// <summary>set undo point</summary>
        public void SetClearUndoPoint()
        {
            // Marks the current undo depth; a later ClearUndoRedo pops back down to this depth
            // instead of emptying the stack. Example: with 3 entries marked and 5 present,
            // ClearUndoRedo discards the 2 newest.
            clearUndoPoint = undo_stack.Count;
        }

        /// <summary>start event group</summary>
        public void StartEventGroup()
        {
            // Same as StartEventGroup(string) with no name given.
            StartEventGroup("");
        }

        /// <summary>delegate</summary>
        private delegate void StartEventGroupDelegate(string name);

        /// <summary>start event group</summary>
        public void StartEventGroup(string name)
        {
            // Invoke runs this same method on the control's thread and blocks until it returns, so
            // the group stacks are changed on that thread when called from elsewhere.
            if (mainGraphicsThreadControl.InvokeRequired)
            {
                // The argument array must match StartEventGroupDelegate's single string parameter;
                // on re-entry InvokeRequired is false and the else branches run.
                mainGraphicsThreadControl.Invoke(new StartEventGroupDelegate(this.StartEventGroup), new object[] { name });
            }
            else if (enable_undo_log)
            {
                // A group is already open, so this one nests: it is added to the current group as
                // a single event, the current group is saved on outer_event_groups, and the new
                // group becomes the target for ExecuteEvent.
                if (event_group != null)
                {
                    // The nested group is added to its parent before any event is recorded in it,
                    // so the parent holds it even if it stays empty.
                    EventGroup tempEventGroup = new EventGroup(this, name);
                    event_group.AddEvent(tempEventGroup);
                    outer_event_groups.Push(event_group);
                    event_group = tempEventGroup;
                    // Only the nested branch refreshes undo status at start; the outermost group
                    // reaches the undo stack only at StopEventGroup.
                    UpdateUndoRedoStatus(null);
                }
                else
                {
                    // Outermost group: held only in event_group until StopEventGroup pushes it.
                    event_group = new EventGroup(this, name);
                }
                // Listeners are told directly, with no Event object and no ignore, so every
                // application listener gets EventGroupStarted, nested or not.
                foreach (IApplicationListener application_listener in application_listeners)
                {
                    application_listener.EventGroupStarted();
                }
            }
        }

        /// <summary>stop event group</summary>
        private delegate void StopEventGroupDelegate();

        /// <summary>stop event group</summary>
        public void StopEventGroup()
        {
            // Marshals to the UI thread the same way as StartEventGroup.
            if (mainGraphicsThreadControl.InvokeRequired)
            {
                mainGraphicsThreadControl.Invoke(new StopEventGroupDelegate(this.StopEventGroup), new object[] { });
            }
            else if (enable_undo_log)
            {
                // Closing a nested group: it was already added to its outer group when it started,
                // so restoring the outer group is enough. Trace: Start A, Start B, Stop restores A
                // with B inside, Stop pushes A as one undo entry.
                if (outer_event_groups.Count > 0)
                {
                    // an inner group closes into the group around it
                    event_group = outer_event_groups.Pop();
                }
                else
                {
                    // A null group means Stop was called with none open, and nothing is pushed; an
                    // open group is pushed even if no events were added to it.
                    if (event_group != null)
                    {
                        undo_stack.Push(event_group);
                    }
                    // Clearing event_group makes ExecuteEvent push later events directly onto
                    // undo_stack again.
                    event_group = null;
                }
                // Status is refreshed and EventGroupStopped sent to every application listener for
                // both nested and outermost closes.
                UpdateUndoRedoStatus(null);
                foreach (IApplicationListener application_listener in application_listeners)
                {
                    application_listener.EventGroupStopped();
                }
            }
        }

        #region Listener functions
        /// <summary>add shopping listener</summary>
        public void AddShoppingListener(IShoppingListener l)
        {
            // Registering also gives the listener this sink through SetSink; the list does not
            // check for duplicates, so a listener added twice is notified twice.
            shopping_listeners.Add(l);
            l.SetSink(this);
        }

        /// <summary>add item listener</summary>
        public void AddItemListener(IItemListener l)
        {
            item_listeners.Add(l);
            l.SetSink(this);
        }

        /// <summary>add category listener</summary>
        public void AddCategoryListener(ICategoryListener l)
        {
            category_listeners.Add(l);
            l.SetSink(this);
        }

        /// <summary>add undo listener</summary>
        public void AddUndoStatusListener(IUndoStatusListener l)
        {
            undo_listeners.Add(l);
            l.SetSink(this);
        }

        /// <summary>add preferences listener</summary>
        public void AddPreferencesListener(IPreferencesListener l)
        {
            preferences_listeners.Add(l);
            l.SetSink(this);
        }

        /// <summary>add file status listener</summary>
        public void AddFileStatusListener(IFileStatusListener l)
        {
            file_listeners.Add(l);
            l.SetSink(this);
        }

        /// <summary>add progress listener</summary>
        public void AddProgressListener(IProgressListener l)
        {
            progress_listeners.Add(l);
            l.SetSink(this);
        }

        /// <summary>add recurring list listener</summary>
        public void AddRecurringListListener(IRecurringListListener l)
        {
            recurring_list_listeners.Add(l);
            l.SetSink(this);
        }

        /// <summary>add application listener</summary>
        public void AddApplicationListener(IApplicationListener l)
        {
            application_listeners.Add(l);
            l.SetSink(this);
        }
        #endregion

        /// <summary>enable undo logging</summary>
        public void EnableUndoLog()
        {
            // Turns on recording in ExecuteEvent and lets StartEventGroup and StopEventGroup act;
            // existing stacks are kept.
            enable_undo_log = true;
        }

        /// <summary>disable undo logging</summary>
        public void DisableUndoLog()
        {
            // Events run while disabled still reach listeners but are not recorded and leave the
            // redo stack alone; StopEventGroup also does nothing, so a group open at this point
            // stays open.
            enable_undo_log = false;
        }

        /// <summary>clear undo stack and redo stacks</summary>
        public void ResetUndoLog()
        {
            // Empties both stacks but leaves any open event group and the clear point as they are.
            undo_stack.Clear();
            redo_stack.Clear();
            // Undo status listeners are refreshed so they see the empty stacks.
            UpdateUndoRedoStatus(null);
        }

        /// <summary>delegate to execute an event</summary>
        private delegate void ExecuteEventDelegate(Event e, object ignore);
        
        /// <summary>excute an event</summary>
        private void ExecuteEvent(Event e, object ignore)
        {
            // Callable from any thread; a caller off the control's thread is blocked by Invoke
            // until the event has run there, so Execute runs on the control's thread.
            if (mainGraphicsThreadControl.InvokeRequired)
            {
                mainGraphicsThreadControl.Invoke(new ExecuteEventDelegate(this.ExecuteEvent), new object[] { e, ignore });
            }
            else
            {
                // Only events reporting Undoable true are recorded; with logging off, recording is
                // skipped but the event still executes below.
                if (enable_undo_log && e.Undoable)
                {
                    // Inside a group the event joins it instead of becoming its own undo entry.
                    if (event_group != null)
                    {
                        event_group.AddEvent(e);
                    }
                    else
                    {
                        // Outside a group each recorded event is its own undo entry.
                        undo_stack.Push(e);
                    }
                    // A new recorded action invalidates anything undone before it, so redo history
                    // is dropped.
                    redo_stack.Clear();
                    // Status is refreshed before Execute, while the event's own listeners have not
                    // yet run.
                    UpdateUndoRedoStatus(null);

                    // Raises a FileChangedEvent through this same method before the event itself
                    // executes, so file status listeners hear of the change ahead of the event's
                    // own listeners.
                    FileChanged(null);
                }

                // Runs for every event whether or not it was recorded, passing ignore through to
                // skip one listener.
                e.Execute(ignore);
            }
        }

        #region Notifier functions
        /// <summary>file status changed</summary>
        public void FileChanged(IFileStatusListener ignore)
        {
            // Every notifier below follows this shape: build the Event with its arguments and pass
            // it with ignore to ExecuteEvent.
            Event e = new FileChangedEvent(this);
            ExecuteEvent(e, ignore);
        }

        /// <summary>list opened</summary>
        public void ListOpened(BaseShoppingList list, IShoppingListener ignore)
        {
            Event e = new ListOpenedEvent(this, list);
            ExecuteEvent(e, ignore);
        }

        /// <summary>list selected</summary>
        public void ListSelected(BaseShoppingList list, IShoppingListener ignore)
        {
            Event e = new ListSelectedEvent(this, list);
            ExecuteEvent(e, ignore);
        }

        /// <summary>list renamed</summary>
        public void ListRenamed(BaseShoppingList list, string oldName, string newName, IShoppingListener ignore)
        {
            Event e = new ListRenamedEvent(this, list, oldName, newName);
            ExecuteEvent(e, ignore);
        }

        /// <summary>list closed</summary>
        public void ListClosed(BaseShoppingList list, IShoppingListener ignore)
        {
            Event e = new ListClosedEvent(this, list);
            ExecuteEvent(e, ignore);
        }

        /// <summary>list item paste</summary>
        public void ListItemPaste(BaseListItem list_item, IShoppingListener ignore)
        {
            Event e = new ListItemPasteEvent(this, list_item);
            ExecuteEvent(e, ignore);
        }

        /// <summary>recurring list added</summary>
        public void RecurringListAdded(BaseShoppingList list, IShoppingListener ignore)
        {
            // Recurring list add, rename and delete notifications take an IShoppingListener to
            // skip, not an IRecurringListListener.
            Event e = new RecurringListAddedEvent(this, list);
            ExecuteEvent(e, ignore);
        }

        /// <summary>recurring list renamed</summary>
        public void RecurringListRenamed(BaseShoppingList list, string oldName, string newName, IShoppingListener ignore)
        {
            Event e = new RecurringListRenamedEvent(this, list, oldName, newName);
            ExecuteEvent(e, ignore);
        }

        /// <summary>recurring list deleted</summary>
        public void RecurringListDeleted(BaseShoppingList list, IShoppingListener ignore)
        {
            Event e = new RecurringListDeletedEvent(this, list);
            ExecuteEvent(e, ignore);
        }

        /// <summary>recurring list added to list</summary>
        public void RecurringListAddedToList(BaseShoppingList list, BaseShoppingList recurring_list, IShoppingListener ignore)
        {
            // This notifier and several below also refresh undo status after the event's listeners
            // have run; ExecuteEvent already refreshes it before Execute when the event is
            // recorded.
            Event e = new RecurringListAddedToListEvent(this, list, recurring_list);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>recurring list removed from list</summary>
        public void RecurringListRemovedFromList(BaseShoppingList list, BaseShoppingList recurring_list, BaseShoppingList related_recurring_list, IShoppingListener ignore)
        {
            Event e = new RecurringListRemovedFromListEvent(this, list, recurring_list, related_recurring_list);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>recurring list item added</summary>
        public void RecurringListItemAdded(BaseListItem list_item, BaseShoppingList list, int index, IShoppingListener ignore)
        {
            Event e = new RecurringListItemAddedEvent(this, list_item, list, index);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>recurring list item deleted</summary>
        public void RecurringListItemDeleted(BaseListItem list_item, BaseShoppingList list, int index, IShoppingListener ignore)
        {
            Event e = new RecurringListItemDeletedEvent(this, list_item, list, index);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>recurring list selected</summary>
        public void RecurringListSelected(BaseShoppingList list, IRecurringListListener ignore)
        {
            Event e = new RecurringListSelectedEvent(this, list);
            ExecuteEvent(e, ignore);
        }

        /// <summary>preferences updated</summary>
        public void PreferencesUpdated(IPreferencesListener ignore)
        {
            Event e = new PreferencesUpdatedEvent(this);
            ExecuteEvent(e, ignore);
        }

        /// <summary>data file location changed</summary>
        public void DataFileLocationChanged(string oldLocation, string newLocation, IPreferencesListener ignore)
        {
            Event e = new DataFileLocationChangedEvent(this, oldLocation, newLocation);
            ExecuteEvent(e, ignore);
        }

        /// <summary>list item added</summary>
        public void ListItemAdded(BaseListItem li, BaseShoppingList l, int index, IShoppingListener ignore)
        {
            // Note the order swap: this method takes the item first, but ListItemAddedEvent
            // receives the list before the item.
            Event e = new ListItemAddedEvent(this, l, li, index);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>list item added</summary>
        public void GeneralListItemAdded(BaseListItem li, BaseShoppingList l, int index, IShoppingListener ignore)
        {
            // Same order swap for GeneralListItemAddedEvent.
            Event e = new GeneralListItemAddedEvent(this, l, li, index);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>list item quantity updated</summary>
        public void ListItemQuantityUpdated(BaseListItem li, string oldQuantity, string newQuantity, IShoppingListener ignore)
        {
            // Item field updates, like additions, refresh undo status again after Execute.
            Event e = new ListItemQuantityUpdatedEvent(this, li, oldQuantity, newQuantity);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>list item notes updated</summary>
        public void ListItemNotesUpdated(BaseListItem li, string oldNotes, string newNotes, IShoppingListener ignore)
        {
            Event e = new ListItemNotesUpdatedEvent(this, li, oldNotes, newNotes);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>list item category updated</summary>
        public void ListItemCategoryUpdated(BaseListItem li, BaseCategory oldCategory, BaseCategory newCategory, IShoppingListener ignore)
        {
            Event e = new ListItemCategoryUpdatedEvent(this, li, oldCategory, newCategory);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>list item visible updated</summary>
        public void ListItemVisibleChanged(BaseListItem li, bool ov, bool nv, IShoppingListener ignore)
        {
            Event e = new ListItemVisibleChangedEvent(this, li, ov, nv);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>list item deleted</summary>
        public void ListItemDeleted(BaseListItem li, int index, IShoppingListener ignore)
        {
            // li must not be null, since its List is read before the event is built.
            Event e = new ListItemDeletedEvent(this, li.List, li, index);
            ExecuteEvent(e, ignore);
        }

        /// <summary>tab selected</summary>
        public void TabSelected(ListTab tab, IApplicationListener ignore)
        {
            // Application events such as this one are built not undoable, so ExecuteEvent only
            // forwards them.
            Event e = new TabSelectedEvent(this, tab);
            ExecuteEvent(e, ignore);
        }

        /// <summary>selection element selected</summary>
        public void SelectionElementSelected(SelectionElement de, IApplicationListener ignore)
        {
            Event e = new SelectionElementSelectedEvent(this, de);
            ExecuteEvent(e, ignore);
        }

        /// <summary>begin label edit</summary>
        public void BeginLabelEdit(IApplicationListener ignore)
        {
            // Label edit begin and end are separate events; the sink keeps no state between them.
            Event e = new BeginLabelEditEvent(this);
            ExecuteEvent(e, ignore);
        }

        /// <summary>end label edit</summary>
        public void EndLabelEdit(IApplicationListener ignore)
        {
            Event e = new EndLabelEditEvent(this);
            ExecuteEvent(e, ignore);
        }

        /// <summary>choose recurring lists</summary>
        public void ChooseRecurringLists(IApplicationListener ignore)
        {
            Event e = new ChooseRecurringListsEvent(this);
            ExecuteEvent(e, ignore);
        }

        /// <summary>insert item</summary>
        public void InsertItem(IApplicationListener ignore)
        {
            Event e = new InsertItemEvent(this);
            ExecuteEvent(e, ignore);
        }

        /// <summary>print</summary>
        public void Print(IApplicationListener ignore)
        {
            Event e = new PrintEvent(this);
            ExecuteEvent(e, ignore);
        }

        /// <summary>begin paste</summary>
        public void StartPaste(IApplicationListener ignore)
        {
            // StartPaste and EndPaste are independent events; the sink does not track whether a
            // paste is in progress.
            Event e = new StartPasteEvent(this);
            ExecuteEvent(e, ignore);
        }

        /// <summary>end paste</summary>
        public void EndPaste(IApplicationListener ignore)
        {
            Event e = new EndPasteEvent(this);
            ExecuteEvent(e, ignore);
        }

        /// <summary>item added</summary>
        public void ItemAdded(BaseItem i, IItemListener ignore)
        {
            Event e = new ItemAddedEvent(this, i);
            ExecuteEvent(e, ignore);
        }

        /// <summary>item barcode added</summary>
        public void ItemBarcodeAdded(BaseItem item, string barcode, IItemListener ignore)
        {
            Event e = new ItemBarcodeAddedEvent(this, item, barcode);
            ExecuteEvent(e, ignore);
        }

        /// <summary>item barcode deleted</summary>
        public void ItemBarcodeDeleted(BaseItem item, string barcode, IItemListener ignore)
        {
            Event e = new ItemBarcodeDeletedEvent(this, item, barcode);
            ExecuteEvent(e, ignore);
        }

        /// <summary>item deleted</summary>
        public void ItemDeleted(BaseItem i, IItemListener ignore)
        {
            Event e = new ItemDeletedEvent(this, i);
            ExecuteEvent(e, ignore);
            // Item deletion and renaming refresh undo status after Execute; item additions,
            // barcode and category changes do not.
            UpdateUndoRedoStatus(null);
        }

        /// <summary>item renamed</summary>
        public void ItemRenamed(BaseItem item, string oldName, string newName, IItemListener ignore)
        {
            Event e = new ItemRenamedEvent(this, item, oldName, newName);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>item category updated</summary>
        public void ItemCategoryUpdated(BaseItem i, BaseCategory oldCategory, BaseCategory newCategory, IItemListener ignore)
        {
            Event e = new ItemCategoryUpdatedEvent(this, i, oldCategory, newCategory);
            ExecuteEvent(e, ignore);
        }

        /// <summary>item category deleted</summary>
        public void ItemCategoryDeleted(BaseItem i, BaseCategory c, IItemListener ignore)
        {
            Event e = new ItemCategoryDeletedEvent(this, i, c);
            ExecuteEvent(e, ignore);
        }

        /// <summary>category added</summary>
        public void CategoryAdded(BaseCategory c, ICategoryListener ignore)
        {
            // All three category notifiers refresh undo status after Execute.
            Event e = new CategoryAddedEvent(this, c);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>category deleted</summary>
        public void CategoryDeleted(BaseCategory c, ICategoryListener ignore)
        {
            Event e = new CategoryDeletedEvent(this, c);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>category renamed</summary>
        public void CategoryRenamed(BaseCategory c, string oldName, string newName, ICategoryListener ignore)
        {
            Event e = new CategoryRenamedEvent(this, c, oldName, newName);
            ExecuteEvent(e, ignore);
            UpdateUndoRedoStatus(null);
        }

        /// <summary>Updates a progress listenr max and min</summary>
        public void MinimumAndMaximumUpdated(int minimum, int maximum, IProgressListener ignore)
        {
            // Progress notifiers only forward values to progress listeners; the numbers are stored
            // and passed on unchanged.
            Event e = new MinimumAndMaximumUpdatedEvent(this, minimum, maximum);
            ExecuteEvent(e, ignore);
        }

        /// <summary>Updates a progress listenr</summary>
        public void ValueUpdated(int value, IProgressListener ignore)
        {
            Event e = new ValueUpdatedEvent(this, value);
            ExecuteEvent(e, ignore);
        }

        /// <summary>Updates a progress listenr</summary>
        public void TextUpdated(string text, IProgressListener ignore)
        {
            Event e = new TextUpdatedEvent(this, text);
            ExecuteEvent(e, ignore);
        }
        #endregion

        #region Undo/Redo Methods
        /// <summary>Undo an event</summary>
        public void Undo()
        {
            // Precondition: UndoAvailable must be true, as Stack.Pop throws
            // InvalidOperationException on an empty stack.
            Event event_to_undo = undo_stack.Pop();
            // Runs directly on the calling thread, without the Invoke marshaling that ExecuteEvent
            // uses, and whether or not undo logging is on.
            event_to_undo.Undo();
            // The undone event moves to redo_stack so Redo can reapply exactly it; a group undoes
            // and redoes as one entry.
            redo_stack.Push(event_to_undo);
            // Refreshes status before FileChanged runs, so undo listeners see the moved entry
            // first.
            UpdateUndoRedoStatus(null);

            // Undoing counts as a file change, so file status listeners are told through the usual
            // ExecuteEvent path.
            FileChanged(null);
        }

        /// <summary>Redo an event</summary>
        public void Redo()
        {
            // Precondition: RedoAvailable must be true; Pop throws on an empty redo_stack.
            Event event_to_redo = redo_stack.Pop();
            event_to_redo.Redo();
            // Pushed straight back onto undo_stack, bypassing ExecuteEvent, so the redo stack is
            // not cleared and the remaining redo entries stay available.
            undo_stack.Push(event_to_redo);
            UpdateUndoRedoStatus(null);

            FileChanged(null);
        }

        /// <summary>clear undo and redo stacks</summary>
        public void ClearUndoRedo()
        {
            // Clears everything when no point is set (-1), the point is 0, or the stack has shrunk
            // below it. Example: point 3 and 2 entries clears both.
            if ((clearUndoPoint <= 0) || (undo_stack.Count < clearUndoPoint))
            {
                // A full clear discards group entries too, since each group is one stack entry.
                undo_stack.Clear();
            }
            else
            {
                // Otherwise pops newest entries down to the marked depth: point 3 with 5 entries
                // removes 2 and keeps the 3 oldest.
                while (undo_stack.Count > clearUndoPoint)
                {
                    undo_stack.Pop();
                }
                // The mark is used once and reset here; the full-clear branch leaves it unchanged.
                clearUndoPoint = -1;
            }
            // Redo history is dropped whichever branch ran.
            redo_stack.Clear();
            UpdateUndoRedoStatus(null);
        }

        /// <summary>Update status of undo/redo widgets in toolbar</summary>
        public void UpdateUndoRedoStatus(IShoppingListener ignore)
        {
            // Calls every registered undo status listener in registration order, with no
            // arguments.
            foreach (IUndoStatusListener l in undo_listeners)
            {
                l.UpdateUndoRedoStatus();
            }
        }
        #endregion

        #region Public Members
        /// <summary>description of the undo event at the top of the undo stack</summary>
        public string UndoDescription
        {
            get
            {
                // Returns the Name of the newest undo entry, which for a group is the group's own
                // entry, or an empty string when nothing can be undone.
                if (undo_stack.Count > 0)
                {
                    return undo_stack.Peek().Name;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>description of the redo event at the top of the redo stack</summary>
        public string RedoDescription
        {
            get
            {
                if (redo_stack.Count > 0)
                {
                    // Returns the newest redo entry's Name, or an empty string when redo_stack is
                    // empty.
                    return redo_stack.Peek().Name;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>Is undo available</summary>
        public bool UndoAvailable
        {
            get
            {
                // Check this before Undo, which pops without checking.
                return undo_stack.Count > 0;
            }
        }

        /// <summary>Is redo available</summary>
        public bool RedoAvailable
        {
            get
            {
                // Check before Redo for the same reason.
                return redo_stack.Count > 0;
            }
        }
        #endregion

        #region UI Specific Members
        /// <summary>
        /// Allows our sink to use invoke for UI/non UI
        /// Threading purposes
        /// </summary>
        /// <param name="c">Control from UI</param>
        public void SetMainGraphicsThreadControl(Control c)
        {
            // Must be set before any event, group or notifier call; InvokeRequired is read on this
            // control without a null check.
            mainGraphicsThreadControl = c;
        }
        #endregion

        #region Getter Methods
        /// <summary>return listener at index</summary>
        public IShoppingListener GetShoppingListenerAt(int index)
        {
            // Out-of-range indexes return null rather than throwing; the Execute loops stay in
            // range by bounding on the matching count property.
            if (index >= 0 && index < shopping_listeners.Count)
                return shopping_listeners[index];
            // Null is returned for a negative or too-large index; callers that use the result must
            // stay within the count.
            return null;
        }

        /// <summary>return listener at index</summary>
        public IItemListener GetItemListenerAt(int index)
        {
            if (index >= 0 && index < item_listeners.Count)
                return item_listeners[index];
            return null;
        }

        /// <summary>return listener at index</summary>
        public ICategoryListener GetCategoryListenerAt(int index)
        {
            if (index >= 0 && index < category_listeners.Count)
                return category_listeners[index];
            return null;
        }

        /// <summary>return listener at index</summary>
        public IUndoStatusListener GetUndoListenerAt(int index)
        {
            if (index >= 0 && index < undo_listeners.Count)
                return undo_listeners[index];
            return null;
        }

        /// <summary>return listener at index</summary>
        public IPreferencesListener GetPreferencesListenerAt(int index)
        {
            if (index >= 0 && index < preferences_listeners.Count)
                return preferences_listeners[index];
            return null;
        }

        /// <summary>return listener at index</summary>
        public IFileStatusListener GetFileListenerAt(int index)
        {
            if (index >= 0 && index < file_listeners.Count)
                return file_listeners[index];
            return null;
        }

        /// <summary>return listener at index</summary>
        public IProgressListener GetProgressListenerAt(int index)
        {
            if (index >= 0 && index < progress_listeners.Count)
                return progress_listeners[index];
            return null;
        }

        /// <summary>return listener at index</summary>
        public IRecurringListListener GetRecurringListListenerAt(int index)
        {
            if (index >= 0 && index < recurring_list_listeners.Count)
                return recurring_list_listeners[index];
            return null;
        }

        /// <summary>return listener at index</summary>
        public IApplicationListener GetApplicationListenerAt(int index)
        {
            if (index >= 0 && index < application_listeners.Count)
                return application_listeners[index];
            return null;
        }

        /// <summary>return listener count</summary>
        public int ShoppingListenerCount
        {
            get
            {
                // Each count is read on every loop pass in Execute, so a listener added during a
                // notification is also reached in the same pass.
                return shopping_listeners.Count;
            }
        }

        /// <summary>return listener count</summary>
        public int ItemListenerCount
        {
            get
            {
                return item_listeners.Count;
            }
        }

        /// <summary>return listener count</summary>
        public int CategoryListenerCount
        {
            get
            {
                return category_listeners.Count;
            }
        }

        /// <summary>return listener count</summary>
        public int UndoListenerCount
        {
            get
            {
                return undo_listeners.Count;
            }
        }

        /// <summary>return listener count</summary>
        public int PreferenceListenerCount
        {
            get
            {
                // PreferenceListenerCount counts preferences_listeners, the list that
                // GetPreferencesListenerAt indexes.
                return preferences_listeners.Count;
            }
        }

        /// <summary>return listener count</summary>
        public int FileListenerCount
        {
            get
            {
                return file_listeners.Count;
            }
        }

        /// <summary>return listener count</summary>
        public int ProgressListenerCount
        {
            get
            {
                return progress_listeners.Count;
            }
        }

        /// <summary>return listener count</summary>
        public int RecurringListListenerCount
        {
            get
            {
                return recurring_list_listeners.Count;
            }
        }

        /// <summary>return listener count</summary>
        public int ApplicationListenerCount
        {
            get
            {
                // Bounds the loops of every application event class.
                return application_listeners.Count;
            }
        }
        #endregion
    }
}
