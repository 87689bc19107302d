/*
 * Drives ShoppingSink's undo log directly. Each test makes a change itself, reports it with the
 * matching sink method, then checks that Undo and Redo reverse it both in memory and in storage:
 * the XML list file or the data file. The base class gives each test a new sink with the log
 * enabled. The last test covers event groups, including nesting, how a new event clears redo, and
 * DisableUndoLog.
 */
using System.IO;
using Shopping.Central.Core;
using Shopping.Settings;
using Shopping.Structures;
using Xunit;

namespace ShoppingTests
{
    public class UndoTests : ShoppingTest
    {
        [Fact]
        public void AnAddedListItemIsUndoneAndRedone()
        {
            string file = NewPath("list.lst");
            XMLShoppingList list = new XMLShoppingList("List", file);
            AccessItem milk = new AccessItem("Milk");
            BaseListItem li = list.AddListItem(milk, null, "2", "");
            // The change is made first and only then reported, with the entry's index; the sink
            // logs it as a step named "List Item Addition".
            sink.ListItemAdded(li, list, list.IndexOf(li), null);
            Assert.Equal("List Item Addition", sink.UndoDescription);

            sink.Undo();
            Assert.Equal(0, list.ListItemCount);
            // Undo also rewrites the list file without the entry.
            Assert.DoesNotContain("Milk", File.ReadAllText(file));
            Assert.Equal("List Item Addition", sink.RedoDescription);

            sink.Redo();
            // Redo puts back the same instance, and with the only step redone nothing is left to
            // redo.
            Assert.Same(li, list.GetListItemAt(0));
            Assert.Contains("Milk", File.ReadAllText(file));
            Assert.False(sink.RedoAvailable);
        }

        [Fact]
        public void ARenamedCategoryIsUndoneInTheFile()
        {
            AccessCategory category = new AccessCategory("Diary");
            category.Name = "Dairy";
            // The rename is done in memory first, and undo must restore both the object's name and
            // its Category row.
            sink.CategoryRenamed(category, "Diary", "Dairy", null);
            sink.Undo();
            Assert.Equal("Diary", category.Name);
            Assert.Equal(1, DataFileTests.Count(GlobalSettings.DataFileLocation, "Category WHERE CategoryName = 'Diary'"));
            sink.Redo();
            Assert.Equal(1, DataFileTests.Count(GlobalSettings.DataFileLocation, "Category WHERE CategoryName = 'Dairy'"));
        }

        [Fact]
        public void AnEventGroupIsOneStepAndANewEventClearsRedo()
        {
            AccessCategory a = new AccessCategory("A");
            AccessCategory b = new AccessCategory("B");
            GlobalCategoryList.AddCategory(a);
            GlobalCategoryList.AddCategory(b);
            sink.StartEventGroup("Two Categories");
            sink.CategoryAdded(a, null);
            sink.CategoryAdded(b, null);
            sink.StopEventGroup();
            Assert.Equal("Two Categories", sink.UndoDescription);

            // The two earlier AddCategory calls were not reported, so after this undo nothing is
            // left to undo.
            sink.Undo();
            Assert.Equal(0, GlobalCategoryList.CategoryCount);
            Assert.False(sink.UndoAvailable);
            sink.Redo();
            Assert.Equal(2, GlobalCategoryList.CategoryCount);

            // a group opened inside another is a part of that one step
            AccessCategory c = new AccessCategory("C");
            GlobalCategoryList.AddCategory(c);
            sink.StartEventGroup("Outer");
            sink.StartEventGroup("Inner");
            sink.CategoryAdded(c, null);
            sink.StopEventGroup();
            // A rename to the same name is still logged as a step.
            sink.CategoryRenamed(a, "A", "A", null);
            sink.StopEventGroup();
            Assert.Equal("Outer", sink.UndoDescription);
            sink.Undo();
            // Undoing "Outer" reverts the inner addition of C too (3 categories back to 2),
            // leaving "Two Categories" on top.
            Assert.Equal(2, GlobalCategoryList.CategoryCount);
            Assert.Equal("Two Categories", sink.UndoDescription);

            sink.Undo();
            // The undo above left a redo step, and this new event discards it.
            sink.CategoryRenamed(a, "A", "A", null);
            Assert.False(sink.RedoAvailable);

            // nothing is logged while the log is off, as while a file loads
            sink.DisableUndoLog();
            sink.CategoryAdded(a, null);
            // The addition was not logged, so the rename reported above is still on top.
            Assert.Equal("Category Rename", sink.UndoDescription);
        }
    }
}
