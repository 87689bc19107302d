/*
 * Receives a sink and a parameterless cue to refresh undo and redo status.
 */
namespace Shopping.Central.Core
{
    public interface IUndoStatusListener
    {
        void SetSink(ShoppingSink s);
        void UpdateUndoRedoStatus();
    }
}
