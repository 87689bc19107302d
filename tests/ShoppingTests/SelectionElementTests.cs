/*
 * Tests cut, delete and paste through the SelectionElement types, checking the sink's undo log,
 * the clipboard and the data file. xUnit builds a new instance per test, and the base constructor
 * runs first: it clears the global lists and opens a fresh data file. The constructor here then
 * adds the same Dairy category, Milk item, their link and a barcode. Cutting puts an element on
 * the clipboard under CLIPBOARD_FORMAT, and FromClipboard reads it back for pasting. Pasted list
 * items reach views through IShoppingListener.ListItemPaste rather than a list, which is why
 * PasteListener records them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Shopping.Central.Core;
using Shopping.Settings;
using Shopping.Structures;
using Xunit;

namespace ShoppingTests
{
    public class SelectionElementTests : ShoppingTest
    {
        /// <summary>keeps what the sink hands to the views for pasting</summary>
        private class PasteListener : IShoppingListener
        {
            public List<BaseListItem> Pasted = new List<BaseListItem>();
            public void ListItemPaste(BaseListItem item) { Pasted.Add(item); }
            public void ListCreated(BaseShoppingList list, int index) { }
            public void ListItemAdded(BaseListItem item, BaseShoppingList list, int index) { }
            public void GeneralListItemAdded(BaseListItem item, BaseShoppingList list, int index) { }
            public void ListItemQuantityUpdated(BaseListItem item, string oldQuantity, string newQuantity) { }
            public void ListItemCategoryUpdated(BaseListItem item, BaseCategory oldCategory, BaseCategory newCategory) { }
            public void ListItemNotesUpdated(BaseListItem item, string oldNotes, string newNotes) { }
            public void ListItemVisibleChanged(BaseListItem item, bool oldVisible, bool newVisible) { }
            public void ListDeleted(BaseShoppingList list) { }
            public void ListItemDeleted(BaseListItem item) { }
            public void ListOpened(BaseShoppingList list) { }
            public void ListClosed(BaseShoppingList list) { }
            public void ListSelected(BaseShoppingList list) { }
            public void ListRenamed(BaseShoppingList list, string oldName, string newName) { }
            public void SetSink(ShoppingSink s) { }
        }

        private static SelectionElement FromClipboard()
        {
            // The as cast gives null if the clipboard holds data that is not a SelectionElement.
            return Clipboard.GetData(SelectionElement.CLIPBOARD_FORMAT) as SelectionElement;
        }

        private AccessItem milk;
        private AccessCategory dairy;

        public SelectionElementTests()
        {
            dairy = new AccessCategory("Dairy");
            GlobalCategoryList.AddCategory(dairy);
            milk = new AccessItem("Milk");
            GlobalItemList.AddItem(milk);
            GlobalItemCategoryList.AddItemCategory(new AccessItemCategory(milk, dairy));
            milk.AddBarcode("5000112");
        }

        [Fact]
        public void ListItemsAreDeletedCutAndPasted()
        {
            string file = NewPath("list.lst");
            XMLShoppingList list = new XMLShoppingList("List", file);
            // The two entries differ in category and notes, so the paste checks below can tell
            // them apart.
            BaseListItem first = list.AddListItem(milk, dairy, "2", "skimmed");
            BaseListItem second = list.AddListItem(milk, null, "1", "");

            // Deleting also rewrites the list's XML file, which is why the notes text must be gone
            // from it.
            new ListItemSelectionElement(first).Delete(sink);
            Assert.Equal(1, list.ListItemCount);
            Assert.DoesNotContain("skimmed", System.IO.File.ReadAllText(file));
            sink.Undo();
            Assert.Same(first, list.GetListItemAt(0));

            SelectionElementGroup group = new SelectionElementGroup(SelectionElementType.ListItem);
            group.AddSelectionElement(new ListItemSelectionElement(first, false));
            group.AddSelectionElement(new ListItemSelectionElement(second, false));
            // Cutting the group removes both entries and logs a single undo step named "Cut".
            group.Cut(sink);
            Assert.Equal(0, list.ListItemCount);
            Assert.Equal("Cut", sink.UndoDescription);

            PasteListener listener = new PasteListener();
            sink.AddShoppingListener(listener);
            SelectionElement element = FromClipboard();
            Assert.Equal(SelectionElementType.ListItem, element.Type);
            // The sink hands each cut entry to the listener in cut order, with the very same item
            // and category objects.
            element.Paste(sink);
            Assert.Equal(2, listener.Pasted.Count);
            Assert.Same(milk, listener.Pasted[0].Item);
            Assert.Same(dairy, listener.Pasted[0].Category);
            Assert.Equal("skimmed", listener.Pasted[0].Notes);
            Assert.Null(listener.Pasted[1].Category);

            // one undo brings back both cut items
            sink.Undo();
            sink.Undo();
            Assert.Equal(2, list.ListItemCount);
        }

        [Fact]
        public void ARecurringListItemIsDeletedFromTheFile()
        {
            RecurringShoppingList weekly = new RecurringShoppingList("Weekly");
            BaseListItem li = weekly.AddListItem(milk, dairy, "1", "");
            // Unlike XML lists, a RecurringShoppingList keeps its entries as RecurringListItem
            // rows in the data file.
            Assert.Equal(1, DataFileTests.Count(GlobalSettings.DataFileLocation, "RecurringListItem"));

            new ListItemSelectionElement(li).Delete(sink);
            Assert.Equal(0, weekly.ListItemCount);
            Assert.Equal(0, DataFileTests.Count(GlobalSettings.DataFileLocation, "RecurringListItem"));
            sink.Undo();
            Assert.Equal(1, weekly.ListItemCount);
            Assert.Equal(1, DataFileTests.Count(GlobalSettings.DataFileLocation, "RecurringListItem"));
        }

        [Fact]
        public void AnItemIsDeletedWithItsEntriesInTheOpenListAndPastedBack()
        {
            XMLShoppingList list = new XMLShoppingList("List", NewPath("list.lst"));
            list.AddListItem(milk, dairy, "2", "");

            // Cutting the item removes it from the global list, removes its entries from the given
            // open list and deletes its Item row; the undo then brings back the same instance.
            new ItemSelectionElement(milk, list, false).Cut(sink);
            Assert.Null(GlobalItemList.GetItem("Milk"));
            Assert.Equal(0, list.ListItemCount);
            Assert.Equal(0, DataFileTests.Count(GlobalSettings.DataFileLocation, "Item"));

            sink.Undo();
            Assert.Same(milk, GlobalItemList.GetItem("Milk"));
            Assert.Equal(1, list.ListItemCount);
            Assert.Equal(1, DataFileTests.Count(GlobalSettings.DataFileLocation, "Item"));

            // Redo cuts the item again, so the paste that follows finds no Milk. The pasted item
            // is a new object that carries the category link and barcode from the clipboard copy.
            sink.Redo();
            FromClipboard().Paste(sink);
            BaseItem pasted = GlobalItemList.GetItem("Milk");
            Assert.NotSame(milk, pasted);
            Assert.Same(dairy, GlobalItemCategoryList.GetItemCategory(pasted).Category);
            Assert.True(pasted.ContainsBarcode("5000112"));
            Assert.Equal(1, DataFileTests.Count(GlobalSettings.DataFileLocation, "ItemBarcode"));

            // pasting an item that exists changes nothing
            FromClipboard().Paste(sink);
            Assert.Equal(1, GlobalItemList.ItemCount);
        }

        [Fact]
        public void ACategoryIsDeletedFromItsItemsAndPastedBackOnce()
        {
            // Deleting the category leaves milk's link in place with a null Category, rather than
            // removing the link.
            new CategorySelectionElement(dairy).Delete(sink);
            Assert.Null(GlobalCategoryList.GetCategory("Dairy"));
            Assert.Null(GlobalItemCategoryList.GetItemCategory(milk).Category);
            Assert.Equal(0, DataFileTests.Count(GlobalSettings.DataFileLocation, "Category"));

            sink.Undo();
            Assert.Same(dairy, GlobalCategoryList.GetCategory("Dairy"));
            Assert.Same(dairy, GlobalItemCategoryList.GetItemCategory(milk).Category);
            Assert.Equal(1, DataFileTests.Count(GlobalSettings.DataFileLocation, "ItemCategory"));

            // The second paste finds Dairy already present, so one category and one row remain.
            new CategorySelectionElement(dairy, false).Cut(sink);
            FromClipboard().Paste(sink);
            FromClipboard().Paste(sink);
            Assert.Equal(1, GlobalCategoryList.CategoryCount);
            Assert.Equal(1, DataFileTests.Count(GlobalSettings.DataFileLocation, "Category"));
        }
    }
}
