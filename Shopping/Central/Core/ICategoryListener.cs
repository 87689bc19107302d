/*
 * Receives category additions, deletions and renames; a rename passes both the old and the new
 * name.
 */
using Shopping.Structures;

namespace Shopping.Central.Core
{
    public interface ICategoryListener
    {
        void SetSink(ShoppingSink s);
        void CategoryAdded(BaseCategory bc);
        void CategoryDeleted(BaseCategory bc);
        void CategoryRenamed(BaseCategory bc, string oldName, string newName);
    }
}
