/*
 * Receives a sink, preference-change notices, and data file moves with old and new locations.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    public interface IPreferencesListener
    {
        void SetSink(ShoppingSink s);
        void PreferencesUpdated();
        void DataFileLocationChanged(string oldLocation, string newLocation);
    }
}
