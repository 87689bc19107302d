/*
 * Tests saving shopping lists as XML and loading them back with XMLDataLoader, which resolves
 * item, category and recurring-list names against the global registries. The helpers register
 * every item and category globally before use, so loaded entries can be checked by reference with
 * Assert.Same. File paths come from NewPath and the loader reports to the shared sink, both from
 * the ShoppingTest base. The cases cover a full round trip, a hand-written file naming unknown
 * items, categories and recurring lists, the dirty flag with auto-save off, and files that hold no
 * list.
 */
using System.IO;
using Shopping.Central.Core;
using Shopping.DataAccess.XML;
using Shopping.Settings;
using Shopping.Structures;
using Xunit;

namespace ShoppingTests
{
    public class XmlListTests : ShoppingTest
    {
        /// <summary>
        /// Registers the item and an item-category link for it, even when the category is null, so
        /// a later load can find both by name.
        /// </summary>
        private BaseItem NewItem(string name, BaseCategory category)
        {
            AccessItem item = new AccessItem(name);
            GlobalItemList.AddItem(item);
            GlobalItemCategoryList.AddItemCategory(new AccessItemCategory(item, category));
            return item;
        }

        private BaseCategory NewCategory(string name)
        {
            AccessCategory category = new AccessCategory(name);
            GlobalCategoryList.AddCategory(category);
            return category;
        }

        [Fact]
        public void ASavedListLoadsBackWithItemsNotesCategoriesAndRecurringLists()
        {
            string file = NewPath("party.lst");
            BaseCategory dairy = NewCategory("Dairy");
            BaseCategory bakery = NewCategory("Bakery");
            // No Save call follows, yet the file read at the end holds every change, so with
            // auto-save on the edits below are written as they happen.
            XMLShoppingList list = new XMLShoppingList("Party", file);
            list.AddListItem(NewItem("Milk", dairy), dairy, "2", "skimmed\nfresh");
            list.AddListItem(NewItem("Candles", null), null, "", "");
            RecurringShoppingList weekly = new RecurringShoppingList("Weekly");
            GlobalRecurringListList.AddRecurringList(weekly);
            weekly.AddListItem(NewItem("Bread", bakery), bakery, "1", "");
            // Milk is taken from the global list, so the main list and the recurring list share
            // one item object.
            weekly.AddListItem(GlobalItemList.GetItem("Milk"), dairy, "1", "");
            // AddRecurringList returns the list's own copy of the weekly list; hiding its second
            // row (Milk) must survive the round trip while the first row (Bread) stays visible.
            BaseShoppingList copy = list.AddRecurringList(weekly);
            copy.GetListItemAt(1).Visible = false;

            XMLShoppingList loaded = new XMLDataLoader(sink).LoadList(file);

            Assert.Equal("Party", loaded.Name);
            Assert.Equal(file, loaded.Filename);
            // Dates are compared through ToString, so only what that text shows has to match.
            Assert.Equal(list.DateCreated.ToString(), loaded.DateCreated.ToString());
            Assert.Equal(2, loaded.ListItemCount);
            BaseListItem milk = loaded.GetListItemAt(0);
            // Same, not Equal: the loader must hand back the registered Milk object, not a new
            // item with that name.
            Assert.Same(GlobalItemList.GetItem("Milk"), milk.Item);
            Assert.Same(dairy, milk.Category);
            Assert.Equal("2", milk.Quantity);
            Assert.Equal("skimmed\nfresh", milk.Notes);
            Assert.Null(loaded.GetListItemAt(1).Category);

            Assert.Equal(1, loaded.RecurringListCount);
            BaseShoppingList loadedCopy = loaded.GetRecurringList(weekly);
            Assert.True(loadedCopy.GetListItemAt(0).Visible);
            Assert.False(loadedCopy.GetListItemAt(1).Visible);
            // Loading a list must leave nothing on the undo stack.
            Assert.False(sink.UndoAvailable);
        }

        [Fact]
        public void AnUnknownRecurringListIsCreatedAndItsItemsJoinTheList()
        {
            string file = NewPath("other.lst");
            // The item name is padded with spaces, and neither the Drinks category nor the Monthly
            // recurring list exists yet.
            File.WriteAllText(file, "<shoppingList name=\"Other\" date=\"" + System.DateTime.Now + "\" version=\"1\">" +
                "<listItem name=\" Tea \" category=\"Drinks\" date=\"" + System.DateTime.Now + "\"><quantity>1</quantity><notes /></listItem>" +
                "<recurringLists><recurringList name=\"Monthly\"><recurringListItem name=\"Soap\" category=\"\" visible=\"True\">" +
                "<quantity>3</quantity><notes>lavender</notes></recurringListItem></recurringList></recurringLists></shoppingList>");

            XMLShoppingList loaded = new XMLDataLoader(sink).LoadList(file);

            // The padded name " Tea " comes back trimmed.
            Assert.Equal("Tea", loaded.GetListItemAt(0).Name);
            // The unknown category is created and linked to the item in the global registries.
            Assert.Equal("Drinks", GlobalItemCategoryList.GetItemCategory(GlobalItemList.GetItem("Tea")).Category.Name);
            Assert.NotNull(GlobalRecurringListList.GetRecurringList("Monthly"));
            // Soap, read from the recurring list, is the list's second row after Tea.
            Assert.Equal("Soap", loaded.GetListItemAt(1).Name);
            Assert.Equal("lavender", loaded.GetListItemAt(1).Notes);

            // the same file again finds the recurring list it created
            new XMLDataLoader(sink).LoadList(file);
            // The second load reuses Monthly instead of registering another list of that name.
            Assert.Equal(1, GlobalRecurringListList.RecurringListCount);

            // an item the recurring list now holds with another quantity stays in the list as saved
            GlobalRecurringListList.GetRecurringList("Monthly").AddListItem(GlobalItemList.GetItem("Soap"), null, "3", "lavender");
            File.WriteAllText(file, "<shoppingList name=\"Other\" date=\"" + System.DateTime.Now + "\" version=\"1\">" +
                "<recurringLists><recurringList name=\"Monthly\"><recurringListItem name=\"Soap\" category=\"\" visible=\"True\">" +
                "<quantity>5</quantity><notes>lavender</notes></recurringListItem></recurringList></recurringLists></shoppingList>");
            loaded = new XMLDataLoader(sink).LoadList(file);
            // The file has no plain items, so Soap is row 0 and keeps the saved quantity 5 rather
            // than the 3 that Monthly now holds.
            Assert.Equal("5", loaded.GetListItemAt(0).Quantity);
        }

        [Fact]
        public void WithoutAutoSaveARenameARemovedRowOrAHiddenRecurringRowMarksALoadedListChanged()
        {
            string file = NewPath("week.lst");
            BaseCategory bakery = NewCategory("Bakery");
            XMLShoppingList week = new XMLShoppingList("Weekly Shop", file);
            week.AddListItem(NewItem("Bread", bakery), bakery, "1", "");
            RecurringShoppingList breakfast = new RecurringShoppingList("Breakfast");
            GlobalRecurringListList.AddRecurringList(breakfast);
            breakfast.AddListItem(NewItem("Eggs", null), null, "6", "");
            week.AddRecurringList(breakfast);
            // With auto-save off, edits mark a list dirty instead of being written at once; the
            // finally block restores the setting because it is global and other tests rely on it.
            GlobalSettings.AutoSave = false;
            try
            {
                XMLShoppingList renamed = new XMLDataLoader(sink).LoadList(file);
                Assert.False(renamed.IsDirty);
                renamed.Name = "Week 51";
                Assert.True(renamed.IsDirty);

                // Each case loads a fresh copy of the file, which stays unchanged until the Save
                // below, so no dirty flag carries over from the case before.
                XMLShoppingList hidden = new XMLDataLoader(sink).LoadList(file);
                hidden.GetRecurringList(breakfast).GetListItemAt(0).Visible = false;
                Assert.True(hidden.IsDirty);

                XMLShoppingList removed = new XMLDataLoader(sink).LoadList(file);
                removed.RemoveListItem(removed.GetListItemAt(0));
                Assert.True(removed.IsDirty);
                // Only this explicit Save writes the removal; the reload then finds no rows.
                removed.Save();
                Assert.Equal(0, new XMLDataLoader(sink).LoadList(file).ListItemCount);
            }
            finally
            {
                GlobalSettings.AutoSave = true;
            }
        }

        [Fact]
        public void AFileThatIsNoListGivesNull()
        {
            string file = NewPath("broken.lst");
            File.WriteAllText(file, "<notAList/>");
            // A wrong root element, text that is not XML and a missing file all give null rather
            // than an exception.
            Assert.Null(new XMLDataLoader(sink).LoadList(file));
            File.WriteAllText(file, "garbage");
            Assert.Null(new XMLDataLoader(sink).LoadList(file));
            Assert.Null(new XMLDataLoader(sink).LoadList(NewPath("missing.lst")));
        }
    }
}
