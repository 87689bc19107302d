/*
 * Drives the program's windows and controls in-process. FileManager saving and reopening list
 * files, the ShoppingListPanel's layout and mouse selection, paste and undo through a
 * ShoppingHost, and the main window started with a list file are each exercised. The window is
 * worked through its menus, keys and named child controls. Protected and private members are
 * reached by subclassing or by reflection. Rows are located by hit-testing the panel pixel by
 * pixel down one column, so checks depend on layout but not on exact coordinates. The window tests
 * go through Start, which clears the global lists so the window's own load of the data file is all
 * it sees.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Shopping.Central.Core;
using Shopping.Settings;
using Shopping.Structures;
using ShoppingApp;
using Xunit;

namespace ShoppingTests
{
    public class AppTests : ShoppingTest
    {
        /// <summary>the panel as the view drives it, with the mouse</summary>
        private class Panel : ShoppingListPanel
        {
            /// <summary>
            /// Coordinates are in the panel's own client space; each call raises exactly one event
            /// with the left button and a click count of 1.
            /// </summary>
            public void Mouse(string what, int x, int y)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                if (what == "down") OnMouseDown(e);
                if (what == "move") OnMouseMove(e);
                if (what == "up") OnMouseUp(e);
            }
        }

        /// <summary>
        /// Registers the item in GlobalItemList and links it to the category, so the panel can
        /// group it; a null category gives an uncategorised item.
        /// </summary>
        private BaseItem Item(string name, BaseCategory category)
        {
            AccessItem item = new AccessItem(name);
            GlobalItemList.AddItem(item);
            GlobalItemCategoryList.AddItemCategory(new AccessItemCategory(item, category));
            return item;
        }

        /// <summary>the rows from top to bottom, found by hit-testing down the item column</summary>
        private static List<string> Rows(ShoppingListPanel panel, out List<int> tops)
        {
            List<string> names = new List<string>();
            tops = new List<int>();
            for (int y = 0; y < panel.Height; y++)
            {
                ShoppingListViewListItem row = panel.GetListItemAt(40, y);
                if (row != null && (names.Count == 0 || names[names.Count - 1] != row.Name))
                {
                    names.Add(row.Name);
                    tops.Add(y);
                }
            }
            return names;
        }

        [Fact]
        public void FileManagerSavesAndOpensLists()
        {
            // FileManager reports through the shared test sink; NewList leaves the new list open,
            // which IsOpen confirms.
            FileManager files = new FileManager(sink);
            XMLShoppingList list = files.NewList("Party");
            Assert.True(files.IsOpen);
            list.AddListItem(Item("Cake", null), null, "2", "chocolate");

            string file = NewPath("party.lst");
            files.SaveAs(file);
            // Close after SaveAs leaves nothing open, so the OpenList below has to read the list
            // back from the file.
            files.Close();
            Assert.False(files.IsOpen);

            files.OpenList(file);
            Assert.Equal("Party", files.Name);
            Assert.Equal("chocolate", files.CurrentList.GetListItemAt(0).Notes);

            // A file that is not a list makes OpenList return null and leaves no list open rather
            // than throwing.
            File.WriteAllText(file, "not a list");
            Assert.Null(files.OpenList(file));
            Assert.False(files.IsOpen);
        }

        [Fact]
        public void ThePanelGroupsRowsByCategoryAndSelectsThem()
        {
            // The expected order below puts Bakery before Dairy and the recurring list's Butter
            // after Milk, though both are Dairy. Candles, which has no category, comes last.
            BaseCategory dairy = new AccessCategory("Dairy");
            BaseCategory bakery = new AccessCategory("Bakery");
            XMLShoppingList list = new XMLShoppingList("List");
            list.AddListItem(Item("Milk", dairy), dairy, "2", "skimmed");
            list.AddListItem(Item("Candles", null), null, "", "");
            list.AddListItem(Item("Bread", bakery), bakery, "1", "");
            RecurringShoppingList weekly = new RecurringShoppingList("Weekly");
            weekly.AddListItem(Item("Butter", dairy), dairy, "1", "");
            list.AddRecurringList(weekly);

            Panel panel = new Panel();
            panel.Sink = sink;
            panel.List = list;
            panel.Redraw();

            List<int> tops;
            Assert.Equal(new[] { "Bread", "Milk", "Butter", "Candles" }, Rows(panel, out tops));
            // A point at the very top hits no row, so the first row starts lower down.
            Assert.Null(panel.GetListItemAt(40, 1));
            // Rows that come from a recurring list are shown with their own view item type.
            Assert.IsType<RecurringShoppingListViewItem>(panel.GetListItemAt(40, tops[2]));

            // a click selects one row, a drag selects the rows it surrounds
            panel.Mouse("down", 40, tops[1] + 2);
            panel.Mouse("up", 40, tops[1] + 2);
            Assert.Equal("Milk", panel.SelectedItems.GetListItemAt(0).Name);
            Assert.Equal(1, panel.SelectedItems.ListItemCount);
            // The drag runs from just above Milk to just above Candles, so only Milk and Butter
            // fall inside it. The count of 2 also shows that it replaces the earlier single
            // selection.
            panel.Mouse("down", 5, tops[1] - 2);
            panel.Mouse("move", panel.Width - 1, tops[3] - 2);
            panel.Mouse("up", panel.Width - 1, tops[3] - 2);
            Assert.Equal(2, panel.SelectedItems.ListItemCount);
            Assert.Equal("Butter", panel.SelectedItems.GetListItemAt(1).Name);

            // the box before a recurring list's item hides it, and undo shows it again
            BaseListItem butter = panel.GetListItemAt(40, tops[2]).ListItem;
            // Two pixels in from the row's left edge lands on its box; mouse down alone is enough
            // to hide the item, and the change goes through the sink's undo log.
            panel.Mouse("down", panel.GetListItemAt(40, tops[2]).Left + 2, tops[2] + 2);
            Assert.False(butter.Visible);
            sink.Undo();
            Assert.True(butter.Visible);

            // With no list, a redraw leaves no rows to hit and empties the selection.
            panel.List = null;
            panel.Redraw();
            Assert.Null(panel.GetListItemAt(40, tops[0]));
            Assert.Equal(0, panel.SelectedItems.ListItemCount);
        }

        /// <summary>the host with the tabbed view registered as the main window does it</summary>
        private class SinkListener : IProgressListener
        {
            public ShoppingSink Sink;
            public void SetSink(ShoppingSink s) { Sink = s; }
            public void MinimumAndMaximumUpdated(int minimum, int maximum) { }
            public void ValueUpdated(int value) { }
            public void TextUpdated(string text) { }
        }

        [Fact]
        public void AListItemPastedIntoTheViewsIsUndone()
        {
            ShoppingHost host = new ShoppingHost();
            TabbedListView view = new TabbedListView();
            frmChooseRecurringLists choose = new frmChooseRecurringLists();
            SinkListener listener = new SinkListener();
            host.SetMainGraphicsThreadControl(view);
            host.AddProgressListener(listener);
            host.AddShoppingListener(view);
            host.AddShoppingListener(choose);
            host.AddRecurringListListener(view);
            host.AddRecurringListListener(choose);
            host.AddApplicationListener(view);
            view.SetHost(host);
            // By this point the host has called SetSink during the registration above; otherwise
            // Sink would still be null.
            ShoppingSink views = listener.Sink;
            // With the undo log on, the paste below is recorded and UndoDescription reports it.
            views.EnableUndoLog();

            XMLShoppingList list = new FileManager(views).NewList("List");
            // Announcing the open list is what makes the tabbed view show it, so the pasted row
            // can be found in its panel.
            views.ListOpened(list, null);
            XMLShoppingList other = new XMLShoppingList("Other");
            // The list item comes from a different list, so the paste below has to add it to the
            // open list rather than find it already there.
            new ListItemSelectionElement(other.AddListItem(Item("Milk", null), null, "3", "fresh"), false).Copy();

            // Paste goes through the views' sink, so it lands in the list they have open.
            Serializer.DeserializeFromClipboard().Paste(views);
            Assert.Equal(1, list.ListItemCount);
            Assert.Equal("fresh", list.GetListItemAt(0).Notes);
            List<int> tops;
            Assert.Equal(new[] { "Milk" }, Rows(view.SelectedListView.ShoppingListPanel, out tops));
            Assert.Equal("Paste", views.UndoDescription);
            views.Undo();
            Assert.Equal(0, list.ListItemCount);

            // a renamed recurring list keeps its name in the chooser and in the open list's own
            // copy of it, whose name the list file saves
            RecurringShoppingList weekly = new RecurringShoppingList("Weekly");
            GlobalRecurringListList.AddRecurringList(weekly);
            // The chooser only shows recurring lists it has been told about, so the rename check
            // below needs this announcement first.
            views.RecurringListAdded(weekly, null);
            list.AddRecurringList(weekly);
            weekly.Name = "Saturday";
            // The rename is announced with both the old and the new name. The chooser's checkbox
            // text and the open list's own copy of the recurring list must both follow it.
            views.ListRenamed(weekly, "Weekly", "Saturday", null);
            Assert.Contains(Find<KryptonCheckBox>(choose), c => c.Text == "Saturday");
            Assert.Equal("Saturday", list.GetRecurringList(weekly).Name);
        }

        /// <summary>a saved list file of the named items, which the data file holds too</summary>
        private string SavedList(string name, params string[] items)
        {
            FileManager files = new FileManager(sink);
            XMLShoppingList list = files.NewList(name);
            foreach (string item in items)
                list.AddListItem(new AccessItem(item), null, "1", "");
            string file = NewPath(name + ".lst");
            files.SaveAs(file);
            return file;
        }

        /// <summary>the main window as Program starts it with a list file; it loads the data file itself</summary>
        private static frmShoppingApp Start(string file)
        {
            // Clearing the globals makes the window's own load of the data file the only source of
            // items and lists. Saving the settings stores the current GlobalSettings, such as a
            // changed LoadRecentFile, for the window to read.
            ClearGlobalLists();
            GlobalSettings.SaveSettings();
            frmShoppingApp window = new frmShoppingApp();
            window.ExternalOpen(file);
            window.Show();
            return window;
        }

        /// <summary>
        /// Controls.Find searches all descendants and the first match is taken; a name that is not
        /// found throws on the index.
        /// </summary>
        private static T Named<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static BaseShoppingList ShownList(frmShoppingApp window)
        {
            return Named<ShoppingListView>(window, "shopping_list_view").ShoppingListPanel.List;
        }

        /// <summary>
        /// OnKeyUp is protected on Control, so reflection raises the KeyUp handling as if the key
        /// had been released over that control.
        /// </summary>
        private static void KeyUp(Control control, Keys keys)
        {
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new KeyEventArgs(keys) });
        }

        private static ToolStripItem MenuItem(frmShoppingApp window, string menu, string name)
        {
            return ((ToolStripMenuItem)window.MainMenuStrip.Items[menu]).DropDownItems[name];
        }

        private static void Menu(frmShoppingApp window, string menu, string name)
        {
            MenuItem(window, menu, name).PerformClick();
        }

        [Fact]
        public void TheWindowShowsTheListItWasStartedWith()
        {
            // Turned off before Start so its settings save keeps the window from opening the last
            // used file instead of this one.
            GlobalSettings.LoadRecentFile = false;
            using (frmShoppingApp window = Start(SavedList("Party")))
            {
                Assert.Equal("Party", ShownList(window).Name);

                // the panel covers the whole view, so clicks anywhere in it reach the list
                ShoppingListView view = Named<ShoppingListView>(window, "shopping_list_view");
                // Being at least as large as the view's client area in both directions is what
                // lets every click in the view land on the panel.
                Assert.True(view.ShoppingListPanel.Width >= view.ClientSize.Width && view.ShoppingListPanel.Height >= view.ClientSize.Height);
            }
        }

        [Fact]
        public void TheItemsPanelFiltersAndAddsTypedItemsToTheOpenList()
        {
            using (frmShoppingApp window = Start(SavedList("Week")))
            {
                TextBox query = Named<TextBox>(window, "txtQuery");
                ListView items = Named<ListView>(window, "lsvItems");
                foreach (string name in new[] { "Apples", "Bread" })
                {
                    // Typing a name and pressing Enter adds it to the open list, creating the item
                    // as needed, so two entries give two list items.
                    query.Text = name;
                    KeyUp(query, Keys.Return);
                }
                Assert.Equal(2, ShownList(window).ListItemCount);

                // a query that matches as many items as the last one still shows its own
                query.Text = "apples";
                Assert.Equal("Apples", items.Items[0].Text);
                query.Text = "bread";
                Assert.Equal("Bread", items.Items[0].Text);

                // with no list open, Enter adds nothing
                Menu(window, "mnuFile", "mnuFileClose");
                query.Text = "Cherries";
                KeyUp(query, Keys.Return);
                Assert.Null(GlobalItemList.GetItem("Cherries"));
            }
        }

        [Fact]
        public void AnItemAddedToAChosenRecurringListReachesTheOpenList()
        {
            // Soap and the Cleaning recurring list are written to the data file when constructed,
            // so the window finds them after Start's reload.
            new AccessItem("Soap");
            FileManager files = new FileManager(sink);
            files.NewList("Week").AddRecurringList(new RecurringShoppingList("Cleaning"));
            string file = NewPath("week.lst");
            files.SaveAs(file);
            using (frmShoppingApp window = Start(file))
            {
                // In recurring list mode, the first tree node is Cleaning and the first item is
                // Soap; the item context menu adds the selected item to the chosen recurring list.
                Named<TabbedListView>(window, "tabbed_list_view").SelectRecurringLists();
                TreeView lists = Named<TreeView>(window, "trvLists");
                lists.SelectedNode = lists.Nodes[0];
                ListView items = Named<ListView>(window, "lsvItems");
                items.Items[0].Selected = true;
                items.ContextMenuStrip.Items["mnuAddItem"].PerformClick();

                BaseShoppingList cleaning = GlobalRecurringListList.GetRecurringListAt(0);
                // The item must show up in the open list's own copy of Cleaning, looked up through
                // the global one.
                Assert.Equal("Soap", ShownList(window).GetRecurringList(cleaning).GetListItemAt(0).Name);
            }
        }

        [Fact]
        public void DeleteActsOnTheSelectionThatEscapeClears()
        {
            using (frmShoppingApp window = Start(SavedList("Week", "Apples", "Bread")))
            {
                ShoppingListPanel panel = Named<ShoppingListView>(window, "shopping_list_view").ShoppingListPanel;
                // Ctrl+A selects every row and Escape clears the selection, so the Delete that
                // follows has nothing to remove.
                KeyUp(panel, Keys.Control | Keys.A);
                KeyUp(panel, Keys.Escape);
                Menu(window, "mnuEdit", "mnuEditDelete");
                Assert.Equal(2, ShownList(window).ListItemCount);

                KeyUp(panel, Keys.Control | Keys.A);
                Menu(window, "mnuEdit", "mnuEditDelete");
                Assert.Equal(0, ShownList(window).ListItemCount);
            }
        }

        [Fact]
        public void ClosingNewAndSaveActOnTheOpenList()
        {
            using (frmShoppingApp window = Start(SavedList("Week", "Apples")))
            {
                ToolStripItem close = MenuItem(window, "mnuFile", "mnuFileClose");
                ToolStripItem save = MenuItem(window, "mnuFile", "mnuFileSave");

                // New closes the open list without asking again, as it has asked already
                typeof(frmShoppingApp).GetMethod("CloseShoppingList", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool) }, null)
                    .Invoke(window, new object[] { false });
                Assert.False(close.Enabled);
                Assert.Null(ShownList(window));

                // with no list open there is nothing to save, whatever the preferences
                GlobalSettings.AutoSave = false;
                try
                {
                    window.PreferencesUpdated();
                    Assert.False(save.Enabled);
                }
                finally
                {
                    GlobalSettings.AutoSave = true;
                }

                // nor does the wizard add anything for a tab whose list is not open
                frmAddItemWizard wizard = (frmAddItemWizard)typeof(frmShoppingApp).GetField("add_item_wizard", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                RecurringShoppingList weekly = new RecurringShoppingList("Weekly");
                wizard.RecurringListSelected(weekly);
                Named<Shopping.Controls.DropDownList>(wizard, "ddlName").Text = "Cake";
                typeof(frmAddItemWizard).GetMethod("btnNext_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(wizard, new object[] { null, EventArgs.Empty });
                Assert.Null(GlobalItemList.GetItem("Cake"));
                Assert.Equal(0, weekly.ListItemCount);
            }
        }

        [Fact]
        public void AViewWideEnoughForItsListShowsItFromTheLeftEdge()
        {
            XMLShoppingList list = new XMLShoppingList("List");
            // A name of 120 W characters makes the row wider than the 200 pixel view, so the
            // horizontal scroll bar is enabled.
            list.AddListItem(Item(new string('W', 120), null), null, "1", "");
            using (Form form = new Form())
            {
                ShoppingListView view = new ShoppingListView();
                view.SetSink(sink);
                view.Size = new System.Drawing.Size(200, 200);
                form.Controls.Add(view);
                form.Show();
                view.ListOpened(list);
                HScrollBar bar = Named<HScrollBar>(view, "horizontal_scroll_bar");
                Assert.True(bar.Enabled);
                bar.Value = 50;
                // Scrolling moves the panel left by the bar's value, so a value of 50 gives Left =
                // -50.
                typeof(ShoppingListView).GetMethod("ScrollHorizontal", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
                Assert.Equal(-50, view.ShoppingListPanel.Left);

                // Once the view is wide enough, the bar is disabled and the panel returns to the
                // left edge, whatever was scrolled before.
                view.Width = 5000;
                Assert.False(bar.Enabled);
                Assert.Equal(0, view.ShoppingListPanel.Left);
            }
        }

        [Fact]
        public void TheClipboardReaderNeverThrows()
        {
            // Data in the program's clipboard format that is not a selection element gives null
            // rather than an exception, and DataOnClipboard is false too, so the data itself is
            // checked, not only its format.
            Clipboard.SetData(Shopping.Central.Core.SelectionElement.CLIPBOARD_FORMAT, "not an element");
            Assert.Null(Serializer.DeserializeFromClipboard());
            Assert.False(Serializer.DataOnClipboard);
        }

        /// <summary>
        /// Collects every control of type T at any depth, each parent before its own children;
        /// unlike Named, it matches by type and returns all of them.
        /// </summary>
        private static List<T> Find<T>(Control parent) where T : Control
        {
            List<T> found = new List<T>();
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    found.Add((T)c);
                found.AddRange(Find<T>(c));
            }
            return found;
        }
    }
}
