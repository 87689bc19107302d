/*
 * Tests that categories, items, their category links, barcodes and recurring lists written through
 * the Access classes come back after the data file is closed and read again, and that later
 * renames, deletions and edits also reach it. Each test builds objects, calls Reload and then
 * checks the global lists. Reload closes the connection, empties every global list and loads
 * categories, items and recurring lists with AccessDataLoader. A check after Reload can therefore
 * pass only on what was stored. Edits go through property setters and DeleteMe, with no save call
 * in between.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Shopping.Central.Core;
using Shopping.DataAccess.Access;
using Shopping.MiscUtils;
using Shopping.Structures;
using Xunit;

namespace ShoppingTests
{
    public class AccessDataTests : ShoppingTest
    {
        /// <summary>closes the data file, forgets everything and loads it again as the program does at start</summary>
        private void Reload()
        {
            AccessConnection.CloseDatabaseConnection();
            // Emptying the in-memory lists means every assertion after Reload is answered by rows
            // read back from the file, not by objects left over from the test.
            ClearGlobalLists();
            AccessConnection.OpenDatabaseConnection();
            AccessDataLoader loader = new AccessDataLoader(sink);
            loader.LoadCategories();
            loader.LoadItems();
            loader.LoadRecurringLists();
        }

        [Fact]
        public void CategoriesItemsAndRecurringListsComeBackFromTheFile()
        {
            AccessCategory dairy = new AccessCategory("Dairy");
            new AccessCategory("Bakery");
            AccessItem milk = new AccessItem("Milk");
            new AccessItemCategory(milk, dairy);
            milk.AddBarcode("5000112");
            milk.AddBarcode("5000113");
            // The duplicate 5000112 is meant to be stored once, which is why BarcodeCount is
            // expected to be 2 below.
            milk.AddBarcode("5000112");
            new AccessItem("Bread");
            RecurringShoppingList weekly = new RecurringShoppingList("Weekly");
            // on a machine that writes the day first
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The list items are added while the culture writes the day first, so a date stored in
            // culture-formatted text and read back month first would break the DateAdded check
            // against today below.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                weekly.AddListItem(milk, dairy, "2", "skimmed");
                // A list item with a null category, whose loaded category name is checked as
                // Miscellaneous at the end.
                weekly.AddListItem(milk, null, "1", "");
            }
            finally
            {
                // The culture is per thread and shared by later tests on it, so it is put back
                // even if AddListItem throws.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Reload();

            Assert.Equal(2, GlobalCategoryList.CategoryCount);
            BaseItem loaded = GlobalItemList.GetItem("milk");
            Assert.Equal(2, loaded.BarcodeCount);
            Assert.True(loaded.ContainsBarcode("5000113"));
            Assert.Equal("Dairy", GlobalItemCategoryList.GetItemCategory(loaded).Category.Name);
            // Bread never got an AccessItemCategory, yet GetItemCategory still returns an object;
            // only its Category is null.
            Assert.Null(GlobalItemCategoryList.GetItemCategory(GlobalItemList.GetItem("Bread")).Category);

            BaseShoppingList list = GlobalRecurringListList.GetRecurringList("Weekly");
            Assert.Equal(2, list.ListItemCount);
            BaseListItem first = list.GetListItemAt(0);
            // The loaded list item refers to the very item instance in GlobalItemList, so loading
            // links to the global item instead of making a copy.
            Assert.Same(loaded, first.Item);
            Assert.Equal("Dairy", first.CategoryName);
            Assert.Equal("2", first.Quantity);
            Assert.Equal("skimmed", first.Notes);
            Assert.Equal(DateTime.Today, first.DateAdded.Date);
            Assert.Equal("Miscellaneous", list.GetListItemAt(1).CategoryName);
        }

        [Fact]
        public void RenamesAndDeletionsReachTheFile()
        {
            AccessCategory dairy = new AccessCategory("Dairy");
            AccessItem milk = new AccessItem("Milk");
            new AccessItemCategory(milk, dairy);
            AccessItem bread = new AccessItem("Bread");
            bread.AddBarcode("42");
            RecurringShoppingList weekly = new RecurringShoppingList("Weekly");
            BaseListItem li = weekly.AddListItem(milk, dairy, "2", "");
            // Reloading first makes the edits below act on objects loaded from the file, not on
            // the ones built in this test.
            Reload();

            // None of these edits is followed by a save, so the setters and RemoveBarcode must
            // write to the file themselves for the checks after the next Reload to pass.
            GlobalCategoryList.GetCategory("Dairy").Name = "Milk Products";
            GlobalItemList.GetItem("Milk").Name = "Whole Milk";
            GlobalItemList.GetItem("Bread").RemoveBarcode("42");
            BaseShoppingList list = GlobalRecurringListList.GetRecurringList("Weekly");
            list.Name = "Saturday";
            list.GetListItemAt(0).Quantity = "3";
            list.GetListItemAt(0).Notes = "fresh";
            Reload();

            Assert.NotNull(GlobalCategoryList.GetCategory("Milk Products"));
            Assert.Null(GlobalCategoryList.GetCategory("Dairy"));
            Assert.Equal(0, GlobalItemList.GetItem("Bread").BarcodeCount);
            list = GlobalRecurringListList.GetRecurringList("Saturday");
            // The list item shows the renamed item's name, so it keeps its link to the item rather
            // than a copy of the old name.
            Assert.Equal("Whole Milk", list.GetListItemAt(0).Name);
            Assert.Equal("3", list.GetListItemAt(0).Quantity);
            Assert.Equal("fresh", list.GetListItemAt(0).Notes);

            GlobalCategoryList.GetCategory("Milk Products").DeleteMe();
            GlobalItemList.GetItem("Bread").DeleteMe();
            list.RemoveListItem(list.GetListItemAt(0));
            GlobalRecurringListList.GetRecurringList("Saturday").DeleteMe();
            Reload();

            Assert.Equal(0, GlobalCategoryList.CategoryCount);
            Assert.Null(GlobalItemList.GetItem("Bread"));
            // Deleting the category leaves the item in place with no category.
            Assert.Null(GlobalItemCategoryList.GetItemCategory(GlobalItemList.GetItem("Whole Milk")).Category);
            Assert.Equal(0, GlobalRecurringListList.RecurringListCount);

            // copies read back from the clipboard write to the file as well
            BaseItem item = GlobalItemList.GetItem("Whole Milk");
            // A BinaryFormatter round trip gives separate copies of the item and its category
            // link, as a paste from the clipboard would; their setters must still update the
            // stored rows.
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, new object[] { item, GlobalItemCategoryList.GetItemCategory(item) });
            stream.Position = 0;
            object[] copies = (object[])formatter.Deserialize(stream);
            ((AccessItem)copies[0]).Name = "Milk";
            ((AccessItemCategory)copies[1]).Category = new AccessCategory("Dairy");
            Reload();
            Assert.Equal("Dairy", GlobalItemCategoryList.GetItemCategory(GlobalItemList.GetItem("Milk")).Category.Name);
        }
    }
}
