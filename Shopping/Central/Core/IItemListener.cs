/*
 * Receives item changes, from additions, refreshes and deletions to renames, category moves and
 * barcode edits. Update notices carry the old and new values side by side.
 */
using System;
using Shopping.Structures;


namespace Shopping.Central.Core
{
    public interface IItemListener
    {
        void SetSink(ShoppingSink s);
        void ItemRefreshed(BaseItem i);
        void ItemAdded(BaseItem i);
        void ItemUpdated(ItemEventArgs e);
        void ItemBarcodeUpdated(BaseItem i, string oldBarcode, string newBarcode);
        void ItemBarcodeAdded(BaseItem i, string barcode);
        void ItemBarcodeDeleted(BaseItem i, string barcode);
        void ItemCategoryUpdated(BaseItem i, BaseCategory oldCategory, BaseCategory newCategory);
        void ItemDeleted(BaseItem i);
        void ItemRenamed(BaseItem i, string oldName, string newName);
        void ItemCategoryDeleted(BaseItem i, BaseCategory c);
    }

    /// <summary>
    /// Declares no members, so ItemUpdated receives nothing beyond what EventArgs itself provides.
    /// </summary>
    public class ItemEventArgs : EventArgs
    {
    }
}
