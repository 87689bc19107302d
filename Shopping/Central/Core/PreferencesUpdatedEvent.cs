/*
 * Notifies preference listeners of preference changes: PreferencesUpdatedEvent signals a general
 * update and DataFileLocationChangedEvent carries the old and new data file paths. ShoppingSink
 * builds them in PreferencesUpdated and DataFileLocationChanged and runs them through
 * ExecuteEvent; neither overrides undoable, and their Undo and Redo do nothing.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>represents any change to preferences</summary>
    public class PreferencesUpdatedEvent : Event
    {
        /// <summary>constructor</summary>
        public PreferencesUpdatedEvent(IUndoSink s) : base(s, "Preferences Update")
        {
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            // The loop bound uses PreferenceListenerCount while the getter is
            // GetPreferencesListenerAt; both read the same preferences list in ShoppingSink.
            for (int i = 0; i < sink.PreferenceListenerCount; ++i)
            {
                IPreferencesListener preferences_listener = sink.GetPreferencesListenerAt(i);
                if (!preferences_listener.Equals(ignore))
                    preferences_listener.PreferencesUpdated();
            }
        }

        public override void Undo() { }

        public override void Redo() { }
    }

    /// <summary>data file location changed event</summary>
    public class DataFileLocationChangedEvent : Event
    {
        /// <summary>location data file used to be in</summary>
        private string oldLocation;

        /// <summary>location data file is now in</summary>
        private string newLocation;

        /// <summary>constructor</summary>
        public DataFileLocationChangedEvent(IUndoSink s, string ol, string nl) : base(s, "Preferences Update")
        {
            // The base name is the same Preferences Update as PreferencesUpdatedEvent, so an undo
            // description cannot tell them apart; both paths are stored as given and passed on
            // unchanged.
            oldLocation = ol;
            newLocation = nl;
        }

        /// <summary>execute</summary>
        public override void Execute(object ignore)
        {
            for (int i = 0; i < sink.PreferenceListenerCount; ++i)
            {
                IPreferencesListener preferences_listener = sink.GetPreferencesListenerAt(i);
                if (!preferences_listener.Equals(ignore))
                    preferences_listener.DataFileLocationChanged(oldLocation, newLocation);
            }
        }

        public override void Undo() { }

        public override void Redo() { }
    }
}
