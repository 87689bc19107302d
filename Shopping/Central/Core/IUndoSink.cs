/*
 * Exposes listeners of nine kinds, each through an indexed getter paired with a count. A caller
 * visits every listener of one kind by looping the index below the matching count.
 */
namespace Shopping.Central.Core
{
    public interface IUndoSink
    {
        IShoppingListener GetShoppingListenerAt(int index);
        IItemListener GetItemListenerAt(int index);
        ICategoryListener GetCategoryListenerAt(int index);
        /// <summary>
        /// Returns an IUndoStatusListener, counted by UndoListenerCount.
        /// </summary>
        IUndoStatusListener GetUndoListenerAt(int index);
        IPreferencesListener GetPreferencesListenerAt(int index);
        IFileStatusListener GetFileListenerAt(int index);
        IProgressListener GetProgressListenerAt(int index);
        IRecurringListListener GetRecurringListListenerAt(int index);
        IApplicationListener GetApplicationListenerAt(int index);

        /// <summary>
        /// Each count bounds the index for the getter of the same kind.
        /// </summary>
        int ShoppingListenerCount { get; }
        int ItemListenerCount { get; }
        int CategoryListenerCount { get; }
        int UndoListenerCount { get; }
        int PreferenceListenerCount { get; }
        int FileListenerCount { get; }
        int ProgressListenerCount { get; }
        int RecurringListListenerCount { get; }
        int ApplicationListenerCount { get; }
    }
}
