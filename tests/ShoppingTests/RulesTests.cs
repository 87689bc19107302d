/*
 * Tests rules that need no data file, so the class does not derive from ShoppingTest: notes
 * wrapping, category sorting, recurring-list removal, whole-barcode lookup and the drop-down's
 * matching of typed text. GlobalItemList is static, and nothing here clears it between tests, so
 * the barcode test removes its own items in a finally block.
 */
using System.Drawing;
using System.Windows.Forms;
using Shopping.Central.Core;
using Shopping.Controls;
using Shopping.MiscUtils;
using Shopping.Structures;
using Xunit;

namespace ShoppingTests
{
    public class RulesTests
    {
        [Fact]
        public void NotesAreSplitAtNewLinesAndWrappedToTheWidth()
        {
            Font font = new Font(FontFamily.GenericSansSerif, 10);
            // Outer spaces are trimmed and the text splits at "\n"; a width of 1000 is wide enough
            // that nothing wraps.
            Assert.Equal(new[] { "first line", "second" }, Utils.GetNotesLines(" first line\nsecond ", font, 1000));

            string[] lines = Utils.GetNotesLines("one two three four five six seven eight nine ten", font, 80);
            Assert.True(lines.Length > 2);
            // Rejoining with spaces and splitting with RemoveEmptyEntries checks that wrapping
            // loses or reorders no word, whatever spacing it leaves at line ends.
            Assert.Equal("one two three four five six seven eight nine ten".Split(' '), string.Join(" ", lines).Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries));
            foreach (string line in lines)
                Assert.True(TextRenderer.MeasureText(line, font).Width <= 80, line);

            // a word wider than the line is cut into pieces
            lines = Utils.GetNotesLines("big " + new string('w', 60) + " end", font, 80);
            Assert.True(lines.Length > 2);
            // The lines are joined with no separator because the pieces of a cut word have no
            // space between them; TrimEnd allows a trailing space.
            Assert.Equal("big " + new string('w', 60) + " end", string.Join("", lines).TrimEnd());
        }

        [Fact]
        public void TheSorterGroupsItemsByCategoryNameWithUncategorisedLast()
        {
            BaseShoppingList list = new BaseShoppingList(0, "List", System.DateTime.Now);
            BaseCategory fruit = new BaseCategory(1, "Fruit");
            BaseCategory bakery = new BaseCategory(2, "Bakery");
            string[] names = { "Apple", "Candles", "Bread", "Pear", "Soap" };
            BaseCategory[] categories = { fruit, null, bakery, fruit, null };
            for (int i = 0; i < names.Length; i++)
                list.AddListItem(new BaseListItem(i, list, new BaseItem(i, names[i]), categories[i], "1", "", System.DateTime.Now));

            // Input order is Apple (Fruit), Candles (none), Bread (Bakery), Pear (Fruit), Soap
            // (none). "Bakery" sorts before "Fruit", so Bread comes first, then the two Fruit
            // items, then both uncategorised ones. Order within a category is not checked.
            BaseShoppingList sorted = new ShoppingListSorter(list).Sort();

            Assert.Equal(5, sorted.ListItemCount);
            Assert.Equal("Bread", sorted.GetListItemAt(0).Name);
            Assert.Equal("Fruit", sorted.GetListItemAt(1).CategoryName);
            Assert.Equal("Fruit", sorted.GetListItemAt(2).CategoryName);
            Assert.Null(sorted.GetListItemAt(3).Category);
            Assert.Null(sorted.GetListItemAt(4).Category);
        }

        [Fact]
        public void ARecurringListRemovedByItsPlaceIsGone()
        {
            BaseShoppingList list = new BaseShoppingList(0, "List", System.DateTime.Now);
            BaseShoppingList weekly = new BaseShoppingList(1, "Weekly", System.DateTime.Now);
            list.AddRecurringList(weekly);
            // Removal is by index, and count, Contains and GetRecurringList must all agree that
            // the list is gone.
            list.RemoveRecurringListAt(0);
            Assert.Equal(0, list.RecurringListCount);
            Assert.False(list.ContainsRecurringList(weekly));
            Assert.Null(list.GetRecurringList(weekly));
        }

        [Fact]
        public void AnItemIsFoundByItsWholeBarcode()
        {
            BaseItem jam = new BaseItem(1, "Jam");
            jam.AddBarcode("501234");
            BaseItem tea = new BaseItem(2, "Tea");
            // "1234" is a suffix of jam's "501234" and "50" is a prefix of it, so only an exact
            // whole-barcode match gives tea and null here.
            tea.AddBarcode("1234");
            GlobalItemList.AddItem(jam);
            GlobalItemList.AddItem(tea);
            try
            {
                Assert.Same(tea, GlobalItemList.GetItemFromBarcode("1234"));
                Assert.Null(GlobalItemList.GetItemFromBarcode("50"));
            }
            finally
            {
                GlobalItemList.RemoveItem(jam);
                GlobalItemList.RemoveItem(tea);
            }
        }

        [Fact]
        public void TheDropDownReportsTheItemWhoseNameIsTyped()
        {
            DropDownList ddl = new DropDownList();
            BaseItem apple = new BaseItem(1, "Apple");
            BaseItem apricot = new BaseItem(2, "Apricot");
            ddl.AddItem(apple);
            ddl.AddItem(apricot);
            ddl.AddItem(new BaseItem(3, "Banana"));
            BaseItem reported = null;
            ddl.SelectedItemChanged += (sender, e) => reported = e.Item;

            // Outer spaces and letter case are ignored when matching a typed name.
            ddl.Text = "  apple";
            Assert.Same(apple, reported);
            Assert.Same(apple, ddl.SelectedItem);
            ddl.Text = "app";
            // "app" begins both Apple and Apricot but names neither, and the event then reports a
            // null item.
            Assert.Null(reported);

            // an entry set in code stays selected, and typing past it still finds the typed name
            ddl.SelectedItem = apple;
            Assert.Same(apple, ddl.SelectedItem);
            ddl.Text = "apricot";
            Assert.Same(apricot, reported);

            // Down in the list box moves one entry: the box itself has moved before the key comes up
            using (Form form = new Form())
            {
                form.Controls.Add(ddl);
                form.Show();
                ddl.ShowList();
                ListBox list = (ListBox)ddl.Controls.Find("lstItems", false)[0];
                list.SelectedIndex = 1;
                // Reflection calls the protected OnKeyUp directly, with SelectedIndex already
                // moved to 1 as the arrow would have done. Index 1 afterwards shows the key-up
                // does not move the box a second time.
                typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(list, new object[] { new KeyEventArgs(Keys.Down) });
                Assert.Equal(1, list.SelectedIndex);
                Assert.Same(apricot, ddl.SelectedItem);
            }
        }
    }
}
