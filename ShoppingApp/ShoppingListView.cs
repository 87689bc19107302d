/*
 * Shows a ShoppingListPanel inside a scrolling user control and scrolls it by moving the whole
 * panel: its Top and Left are set to the negated scroll bar values. Mouse, keyboard, context menu
 * and drag-drop input become list edits and status messages, and all of them go out through one
 * shared ShoppingSink. The constructor creates that sink, and SetSink replaces it. Listener
 * callbacks for lists, items, categories and recurring lists redraw the panel, and where rows can
 * be added they also recompute the scroll ranges. ListOpened enables the menu items that need an
 * open list, and ListClosed or Clear disables them again. Dropped items are added on a worker
 * thread, with progress reported to the sink inside an event group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Shopping.Structures;
using Shopping.Central.Core;
using System.ComponentModel.Design;
using Shopping.Settings;
using Microsoft.VisualBasic;
using System.Xml.Serialization;

namespace ShoppingApp {
    /// <summary>
    /// Most listener callbacks below only redraw the panel. The empty ones accept events that do
    /// not change what this view shows.
    /// </summary>
    public class ShoppingListView : System.Windows.Forms.UserControl, IShoppingListener, IItemListener, ICategoryListener, IRecurringListListener, IApplicationListener {
        /// <summary>
        /// Value is the number of pixels the panel is shifted up; ScrollVertical applies it as a
        /// negative Top.
        /// </summary>
        private VScrollBar vertical_scroll_bar;
        /// <summary>
        /// Value is the number of pixels the panel is shifted left; ScrollHorizontal applies it as
        /// a negative Left.
        /// </summary>
        private HScrollBar horizontal_scroll_bar;
        /// <summary>
        /// Holds and draws the list. When its content overflows, it is larger than this control,
        /// and it is moved rather than redrawn to scroll. It is protected so subclasses can reach
        /// the list it shows.
        /// </summary>
        protected ShoppingListPanel shopping_list_panel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fills the square where the two scroll bars meet; the Resize handler sizes it to the bar
        /// thicknesses.
        /// </summary>
        private Panel pnlCorner;
        /// <summary>
        /// Enabled while a mouse button is held over the panel, or while a paging key is down. Each
        /// tick moves the view toward the selection end.
        /// </summary>
        private Timer tmrAutoScroll;
        private ContextMenuStrip ctmItem;
        private ToolStripMenuItem mnuItemEdit;
        private ToolStripMenuItem mnuItemDelete;
        private ToolStripMenuItem mnuItemCut;
        private ToolStripMenuItem mnuItemCopy;
        private ToolStripMenuItem mnuItemPaste;
        private ToolStripSeparator toolStripMenuItem1;
        private ContextMenuStrip ctmList;
        private ToolStripMenuItem mnuListPaste;
        protected ToolStripSeparator mnuListSeperator;
        protected ToolStripMenuItem mnuListChooseRecurringLists;
        private ToolStripMenuItem mnuListInsertItem;
        private ToolStripMenuItem mnuListRenameList;
        private ToolStripMenuItem mnuListPrint;
        /// <summary>
        /// Carries status text, selection, edit and progress notifications. SetSink replaces it, so
        /// nothing should keep an older reference.
        /// </summary>
        protected ShoppingSink sink;
        private BaseListItem selectedItem;
        /// <summary>
        /// True while PageDown is held; auto-scroll ticks return at once while it is set.
        /// </summary>
        private bool pagingDown;
        /// <summary>
        /// True while PageUp is held; auto-scroll ticks return at once while it is set.
        /// </summary>
        private bool pagingUp;
        /// <summary>
        /// Last pointer position over the panel, in panel coordinates. DoubleClick reads it because
        /// its EventArgs carry no position.
        /// </summary>
        private int mouseX;
        private int mouseY;
        /// <summary>
        /// Maps each menu item to its status bar help text; StoreStatusMessages fills it once at
        /// construction.
        /// </summary>
        private StatusTextStore status_text_store;
        /// <summary>
        /// True from MouseDown to MouseUp on an editable panel; MouseMove starts auto-scroll only
        /// while it is set.
        /// </summary>
        private bool mouseDown;

        /// <summary>
        /// Releases the timer and the context menus that InitializeComponent registered in
        /// components, leaves Application.Idle, then releases the base control's resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            Application.Idle -= new EventHandler(Application_Idle);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and menus and wires every handler, so the constructor must
        /// call it before using any of these fields. List menu items that need an open list start
        /// disabled; ListOpened enables them.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.vertical_scroll_bar = new System.Windows.Forms.VScrollBar();
            this.horizontal_scroll_bar = new System.Windows.Forms.HScrollBar();
            this.pnlCorner = new System.Windows.Forms.Panel();
            this.tmrAutoScroll = new System.Windows.Forms.Timer(this.components);
            this.ctmItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuListPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.mnuListInsertItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListChooseRecurringLists = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListRenameList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.shopping_list_panel = new ShoppingApp.ShoppingListPanel();
            this.ctmItem.SuspendLayout();
            this.ctmList.SuspendLayout();
            this.SuspendLayout();
            // 
            // vertical_scroll_bar
            // 
            this.vertical_scroll_bar.Location = new System.Drawing.Point(133, 0);
            this.vertical_scroll_bar.Name = "vertical_scroll_bar";
            this.vertical_scroll_bar.Size = new System.Drawing.Size(17, 130);
            this.vertical_scroll_bar.TabIndex = 0;
            this.vertical_scroll_bar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vertical_scroll_bar_Scroll);
            // 
            // horizontal_scroll_bar
            // 
            this.horizontal_scroll_bar.Location = new System.Drawing.Point(0, 133);
            this.horizontal_scroll_bar.Name = "horizontal_scroll_bar";
            this.horizontal_scroll_bar.Size = new System.Drawing.Size(130, 17);
            this.horizontal_scroll_bar.TabIndex = 1;
            this.horizontal_scroll_bar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.horizontal_scroll_bar_Scroll);
            // 
            // pnlCorner
            // 
            this.pnlCorner.Location = new System.Drawing.Point(136, 134);
            this.pnlCorner.Name = "pnlCorner";
            this.pnlCorner.Size = new System.Drawing.Size(200, 100);
            this.pnlCorner.TabIndex = 3;
            // 
            // tmrAutoScroll
            // 
            this.tmrAutoScroll.Interval = 1;
            this.tmrAutoScroll.Tick += new System.EventHandler(this.tmrAutoScroll_Tick);
            // 
            // ctmItem
            // 
            this.ctmItem.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctmItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemCut,
            this.mnuItemCopy,
            this.mnuItemPaste,
            this.toolStripMenuItem1,
            this.mnuItemDelete,
            this.mnuItemEdit});
            this.ctmItem.Name = "ctmItem";
            this.ctmItem.Size = new System.Drawing.Size(153, 142);
            this.ctmItem.Opened += new System.EventHandler(this.ctmItem_Opened);
            // 
            // mnuItemCut
            // 
            this.mnuItemCut.Image = ShoppingApp.Properties.Resources.cut_16;
            this.mnuItemCut.Name = "mnuItemCut";
            this.mnuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.mnuItemCut.Size = new System.Drawing.Size(152, 22);
            this.mnuItemCut.Text = "Cut";
            this.mnuItemCut.MouseLeave += new System.EventHandler(this.mnuItemCut_MouseLeave);
            this.mnuItemCut.MouseEnter += new System.EventHandler(this.mnuItemCut_MouseEnter);
            this.mnuItemCut.Click += new System.EventHandler(this.mnuItemCut_Click);
            // 
            // mnuItemCopy
            // 
            this.mnuItemCopy.Image = ShoppingApp.Properties.Resources.copy_16;
            this.mnuItemCopy.Name = "mnuItemCopy";
            this.mnuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuItemCopy.Size = new System.Drawing.Size(152, 22);
            this.mnuItemCopy.Text = "Copy";
            this.mnuItemCopy.MouseLeave += new System.EventHandler(this.mnuItemCopy_MouseLeave);
            this.mnuItemCopy.MouseEnter += new System.EventHandler(this.mnuItemCopy_MouseEnter);
            this.mnuItemCopy.Click += new System.EventHandler(this.mnuItemCopy_Click);
            // 
            // mnuItemPaste
            // 
            this.mnuItemPaste.Image = ShoppingApp.Properties.Resources.paste_16;
            this.mnuItemPaste.Name = "mnuItemPaste";
            this.mnuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuItemPaste.Size = new System.Drawing.Size(152, 22);
            this.mnuItemPaste.Text = "Paste";
            this.mnuItemPaste.MouseLeave += new System.EventHandler(this.mnuItemPaste_MouseLeave);
            this.mnuItemPaste.MouseEnter += new System.EventHandler(this.mnuItemPaste_MouseEnter);
            this.mnuItemPaste.Click += new System.EventHandler(this.mnuItemPaste_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuItemDelete
            // 
            this.mnuItemDelete.Image = ShoppingApp.Properties.Resources.delete_16;
            this.mnuItemDelete.Name = "mnuItemDelete";
            this.mnuItemDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuItemDelete.Size = new System.Drawing.Size(152, 22);
            this.mnuItemDelete.Text = "Remove";
            this.mnuItemDelete.MouseLeave += new System.EventHandler(this.mnuItemDelete_MouseLeave);
            this.mnuItemDelete.MouseEnter += new System.EventHandler(this.mnuItemDelete_MouseEnter);
            this.mnuItemDelete.Click += new System.EventHandler(this.mnuItemDelete_Click);
            // 
            // mnuItemEdit
            // 
            this.mnuItemEdit.Name = "mnuItemEdit";
            this.mnuItemEdit.Size = new System.Drawing.Size(152, 22);
            this.mnuItemEdit.Text = "Edit";
            this.mnuItemEdit.MouseLeave += new System.EventHandler(this.mnuItemEdit_MouseLeave);
            this.mnuItemEdit.MouseEnter += new System.EventHandler(this.mnuItemEdit_MouseEnter);
            this.mnuItemEdit.Click += new System.EventHandler(this.mnuItemEdit_Click);
            // 
            // ctmList
            // 
            this.ctmList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctmList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuListPaste,
            this.mnuListSeperator,
            this.mnuListInsertItem,
            this.mnuListChooseRecurringLists,
            this.mnuListRenameList,
            this.mnuListPrint});
            this.ctmList.Name = "ctmList";
            this.ctmList.Size = new System.Drawing.Size(236, 120);
            this.ctmList.Opened += new System.EventHandler(this.ctmList_Opened);
            // 
            // mnuListPaste
            // 
            this.mnuListPaste.Enabled = false;
            this.mnuListPaste.Image = ShoppingApp.Properties.Resources.paste_16;
            this.mnuListPaste.Name = "mnuListPaste";
            this.mnuListPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuListPaste.Size = new System.Drawing.Size(235, 22);
            this.mnuListPaste.Text = "Paste";
            this.mnuListPaste.MouseLeave += new System.EventHandler(this.mnuItemPaste_MouseLeave);
            this.mnuListPaste.MouseEnter += new System.EventHandler(this.mnuItemPaste_MouseEnter);
            this.mnuListPaste.Click += new System.EventHandler(this.mnuListPaste_Click);
            // 
            // mnuListSeperator
            // 
            this.mnuListSeperator.Name = "mnuListSeperator";
            this.mnuListSeperator.Size = new System.Drawing.Size(232, 6);
            // 
            // mnuListInsertItem
            // 
            this.mnuListInsertItem.Enabled = false;
            this.mnuListInsertItem.Name = "mnuListInsertItem";
            this.mnuListInsertItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.I)));
            this.mnuListInsertItem.Size = new System.Drawing.Size(235, 22);
            this.mnuListInsertItem.Text = "Insert Item";
            this.mnuListInsertItem.MouseLeave += new System.EventHandler(this.mnuListInsertItem_MouseLeave);
            this.mnuListInsertItem.MouseEnter += new System.EventHandler(this.mnuListInsertItem_MouseEnter);
            this.mnuListInsertItem.Click += new System.EventHandler(this.mnuListInsertItem_Click);
            // 
            // mnuListChooseRecurringLists
            // 
            this.mnuListChooseRecurringLists.Enabled = false;
            this.mnuListChooseRecurringLists.Name = "mnuListChooseRecurringLists";
            this.mnuListChooseRecurringLists.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.mnuListChooseRecurringLists.Size = new System.Drawing.Size(235, 22);
            this.mnuListChooseRecurringLists.Text = "Choose Recurring Lists";
            this.mnuListChooseRecurringLists.MouseLeave += new System.EventHandler(this.mnuListChooseRecurringLists_MouseLeave);
            this.mnuListChooseRecurringLists.MouseEnter += new System.EventHandler(this.mnuListChooseRecurringLists_MouseEnter);
            this.mnuListChooseRecurringLists.Click += new System.EventHandler(this.mnuListChooseRecurringLists_Click);
            // 
            // mnuListRenameList
            // 
            this.mnuListRenameList.Enabled = false;
            this.mnuListRenameList.Name = "mnuListRenameList";
            this.mnuListRenameList.Size = new System.Drawing.Size(235, 22);
            this.mnuListRenameList.Text = "Rename List";
            this.mnuListRenameList.MouseLeave += new System.EventHandler(this.mnuListRenameList_MouseLeave);
            this.mnuListRenameList.MouseEnter += new System.EventHandler(this.mnuListRenameList_MouseEnter);
            this.mnuListRenameList.Click += new System.EventHandler(this.mnuListRenameList_Click);
            // 
            // mnuListPrint
            // 
            this.mnuListPrint.Enabled = false;
            this.mnuListPrint.Image = ShoppingApp.Properties.Resources.print_16;
            this.mnuListPrint.Name = "mnuListPrint";
            this.mnuListPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.mnuListPrint.Size = new System.Drawing.Size(235, 22);
            this.mnuListPrint.Text = "Print";
            this.mnuListPrint.MouseLeave += new System.EventHandler(this.mnuListPrint_MouseLeave);
            this.mnuListPrint.MouseEnter += new System.EventHandler(this.mnuListPrint_MouseEnter);
            this.mnuListPrint.Click += new System.EventHandler(this.mnuListPrint_Click);
            // 
            // shopping_list_panel
            // 
            this.shopping_list_panel.AllowDrop = true;
            this.shopping_list_panel.CategoryColor = System.Drawing.Color.DarkBlue;
            this.shopping_list_panel.CategoryFont = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.shopping_list_panel.EnableDrawing = true;
            this.shopping_list_panel.ItemColor = System.Drawing.Color.Black;
            this.shopping_list_panel.ItemFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.shopping_list_panel.List = null;
            this.shopping_list_panel.Location = new System.Drawing.Point(0, 0);
            this.shopping_list_panel.Name = "shopping_list_panel";
            this.shopping_list_panel.NotesColor = System.Drawing.Color.Gray;
            this.shopping_list_panel.NotesFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.shopping_list_panel.PrintCheckboxes = false;
            this.shopping_list_panel.PrintColumns = false;
            this.shopping_list_panel.ReadOnly = false;
            this.shopping_list_panel.Sink = null;
            this.shopping_list_panel.Size = new System.Drawing.Size(0, 0);
            this.shopping_list_panel.TabIndex = 2;
            this.shopping_list_panel.TitleColor = System.Drawing.Color.DarkBlue;
            this.shopping_list_panel.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Underline);
            this.shopping_list_panel.DoubleClick += new System.EventHandler(this.shopping_list_panel_DoubleClick);
            this.shopping_list_panel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.shopping_list_panel_MouseMove);
            this.shopping_list_panel.DragDrop += new System.Windows.Forms.DragEventHandler(this.shopping_list_panel_DragDrop);
            this.shopping_list_panel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.shopping_list_panel_KeyUp);
            this.shopping_list_panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.shopping_list_panel_MouseDown);
            this.shopping_list_panel.Resize += new System.EventHandler(this.shopping_list_panel_Resize);
            this.shopping_list_panel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.shopping_list_panel_MouseUp);
            this.shopping_list_panel.DragEnter += new System.Windows.Forms.DragEventHandler(this.shopping_list_panel_DragEnter);
            this.shopping_list_panel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.shopping_list_panel_KeyDown);
            // 
            // ShoppingListView
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlCorner);
            this.Controls.Add(this.horizontal_scroll_bar);
            this.Controls.Add(this.vertical_scroll_bar);
            this.Controls.Add(this.shopping_list_panel);
            this.Name = "ShoppingListView";
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.ShoppingListView_MouseWheel);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ShoppingListView_DragDrop);
            this.Resize += new System.EventHandler(this.ShoppingListView_Resize);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ShoppingListView_DragEnter);
            this.ctmItem.ResumeLayout(false);
            this.ctmList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Order matters here: InitializeComponent must run first, because it creates the menu
        /// items and panel that the sink setup, the idle handler and StoreStatusMessages use.
        /// </summary>
        public ShoppingListView() {
            InitializeComponent();
            // A default sink, so handlers can report before SetSink supplies the shared one.
            sink = new ShoppingSink();
            sink.SetMainGraphicsThreadControl(this);
            shopping_list_panel.ReadOnly = false;
            pagingDown = false;
            pagingUp = false;
            // Application.Idle is a static event, so this handler runs on every idle pass and
            // keeps this control reachable until Dispose removes it.
            Application.Idle += new EventHandler(Application_Idle);
            status_text_store = new StatusTextStore();
            StoreStatusMessages();
        }

        /// <summary>
        /// Each message is keyed by the menu item object, so the MouseEnter handlers can look it up
        /// by passing the same item.
        /// </summary>
        private void StoreStatusMessages() {
            status_text_store.StoreMenuItemMessage(mnuItemCut, "Removes the selected item(s) from the list and stores it on the clipboard.");
            status_text_store.StoreMenuItemMessage(mnuItemCopy, "Copies the selected item(s) to the clipboard.");
            status_text_store.StoreMenuItemMessage(mnuItemPaste, "Pastes a copy of the item(s) on the clipboard.");
            status_text_store.StoreMenuItemMessage(mnuItemDelete, "Removes the selected item(s) from the list.");
            status_text_store.StoreMenuItemMessage(mnuItemEdit, "Allows category, quantity and notes of list item to be modified.");
            status_text_store.StoreMenuItemMessage(mnuListInsertItem, "Allows multiple list items to be inserted via a wizard.");
            status_text_store.StoreMenuItemMessage(mnuListChooseRecurringLists, "Allows one-click selection and deselection of existing recurring lists to include or exclude from the main list.");
            status_text_store.StoreMenuItemMessage(mnuListRenameList, "Allows the selected list to be renamed.");
            status_text_store.StoreMenuItemMessage(mnuListPrint, "Allows printer to be selected before printing the shopping list.");
        }

        #region Idle Events

        /// <summary>
        /// Reads the clipboard on every idle pass so that both Paste items follow its contents.
        /// Only a deserialized SelectionElement whose Type is ListItem enables them; a null result
        /// or any other element type disables both.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e) {
            SelectionElement element = Serializer.DeserializeFromClipboard();
            if (element != null && element.Type == SelectionElementType.ListItem) {
                mnuItemPaste.Enabled = true;
                mnuListPaste.Enabled = true;
            } else {
                mnuItemPaste.Enabled = false;
                mnuListPaste.Enabled = false;
            }
        }

        #endregion

        /// <summary>
        /// Takes the same path as a ListClosed event for the shown list: the panel is detached and
        /// the list menu items are disabled. With no list shown it does nothing.
        /// </summary>
        public void Clear() {
            if (shopping_list_panel.List != null) {
                ListClosed(shopping_list_panel.List);
            }
        }

        #region Mouse Tracking - Updating Status Text
        // CUT 
        private void mnuItemCut_MouseEnter(object sender, EventArgs e) {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuItemCut), null);
        }
        private void mnuItemCut_MouseLeave(object sender, EventArgs e) {
            this.sink.TextUpdated("", null);
        }

        // COPY
        private void mnuItemCopy_MouseEnter(object sender, EventArgs e) {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuItemCopy), null);
        }
        private void mnuItemCopy_MouseLeave(object sender, EventArgs e) {
            this.sink.TextUpdated("", null);
        }

        // PASTE
        private void mnuItemPaste_MouseEnter(object sender, EventArgs e) {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuItemPaste), null);
        }
        private void mnuItemPaste_MouseLeave(object sender, EventArgs e) {
            this.sink.TextUpdated("", null);
        }

        // REMOVE
        private void mnuItemDelete_MouseEnter(object sender, EventArgs e) {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuItemDelete), null);
        }
        private void mnuItemDelete_MouseLeave(object sender, EventArgs e) {
            this.sink.TextUpdated("", null);
        }

        // EDIT
        private void mnuItemEdit_MouseEnter(object sender, EventArgs e) {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuItemEdit), null);
        }
        private void mnuItemEdit_MouseLeave(object sender, EventArgs e) {
            this.sink.TextUpdated("", null);
        }

        // INSERT WIZARD
        private void mnuListInsertItem_MouseEnter(object sender, EventArgs e) {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuListInsertItem), null);
        }
        private void mnuListInsertItem_MouseLeave(object sender, EventArgs e) {
            this.sink.TextUpdated("", null);
        }

        // CHOOSE RECURRING LISTS
        private void mnuListChooseRecurringLists_MouseEnter(object sender, EventArgs e) {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuListChooseRecurringLists), null);
        }
        private void mnuListChooseRecurringLists_MouseLeave(object sender, EventArgs e) {
            this.sink.TextUpdated("", null);
        }

        // RENAME
        private void mnuListRenameList_MouseEnter(object sender, EventArgs e) {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuListRenameList), null);
        }
        private void mnuListRenameList_MouseLeave(object sender, EventArgs e) {
            this.sink.TextUpdated("", null);
        }

        // PRINT
        private void mnuListPrint_MouseEnter(object sender, EventArgs e) {
            this.sink.TextUpdated(this.status_text_store.GetMessage(mnuListPrint), null);
        }
        private void mnuListPrint_MouseLeave(object sender, EventArgs e) {
            this.sink.TextUpdated("", null);
        }
        #endregion

        #region Context Menu Events

        /// <summary>
        /// Re-checks the clipboard when the menu opens. Unlike Application_Idle, this test only
        /// asks whether data exists under the SHOPPING_LIST_ITEMS format, not what element type it
        /// holds.
        /// </summary>
        private void ctmItem_Opened(object sender, EventArgs e) {
            mnuItemPaste.Enabled = DataOnClipboard;
        }

        private void ctmList_Opened(object sender, EventArgs e) {
            mnuListPaste.Enabled = DataOnClipboard;
            // Print needs an open list. The other list-dependent items are switched by ListOpened
            // and ListClosed instead.
            mnuListPrint.Enabled = shopping_list_panel.List != null;
        }
        #endregion


        #region Mouse Drag Events
        // Full list
        private void ShoppingListView_DragEnter(object sender, DragEventArgs e) {
            // Drags over the control's own area are answered regardless of ReadOnly; the drop
            // handler below still refuses them when read-only.
            HandleDragEnter(e);
        }

        private void ShoppingListView_DragDrop(object sender, DragEventArgs e) {
            if (!ReadOnly) {
                HandleDragDrop(e);
            }
        }

        // Listview only
        private void shopping_list_panel_DragEnter(object sender, DragEventArgs e) {
            // Over the panel, a read-only view does not answer the drag at all, so the drop is not
            // offered.
            if (!ReadOnly) {
                HandleDragEnter(e);
            }
        }

        private void shopping_list_panel_DragDrop(object sender, DragEventArgs e) {
            if (!ReadOnly) {
                HandleDragDrop(e);
            }
        }
        #endregion

        #region Resize Events
        /// <summary>
        /// Pins the vertical bar to the right edge and the horizontal bar to the bottom. Each bar
        /// is shortened by the other's thickness so they do not overlap, and the corner panel fills
        /// the gap. Example: a 400 by 300 control with 17-pixel bars gets a vertical bar at x 383
        /// with height 283, and a horizontal bar at y 283 with width 383.
        /// </summary>
        private void ShoppingListView_Resize(object sender, EventArgs e) {
            vertical_scroll_bar.Left = this.Width - vertical_scroll_bar.Width;
            vertical_scroll_bar.Height = this.Height - horizontal_scroll_bar.Height;
            horizontal_scroll_bar.Top = this.Height - horizontal_scroll_bar.Height;
            horizontal_scroll_bar.Width = this.Width - vertical_scroll_bar.Width;
            pnlCorner.Left = this.Width - vertical_scroll_bar.Width;
            pnlCorner.Top = this.Height - horizontal_scroll_bar.Height;
            pnlCorner.Width = vertical_scroll_bar.Width;
            pnlCorner.Height = horizontal_scroll_bar.Height;

            // Scroll ranges depend on the viewport size, so they must be recomputed after every
            // resize.
            SetupScrollbars();
        }

        private void shopping_list_panel_Resize(object sender, EventArgs e) {
            // The panel's size changes with its content, which changes how far it can scroll.
            SetupScrollbars();
        }
        #endregion

        #region Scroll Events
        private void vertical_scroll_bar_Scroll(object sender, ScrollEventArgs e) {
            ScrollVertical();
        }

        private void horizontal_scroll_bar_Scroll(object sender, ScrollEventArgs e) {
            ScrollHorizontal();
        }
        #endregion

        #region Mouse Events
        private void shopping_list_panel_MouseDown(object sender, MouseEventArgs e) {
            if (!ReadOnly) {
                // Arms auto-scroll: the next MouseMove with this flag set starts the timer.
                mouseDown = true;
            }
        }

        /// <summary>
        /// Ends any drag auto-scroll, then hit-tests the release point. A right click on an item
        /// opens the item menu: Cut, Copy and Remove are enabled when anything is selected, and
        /// Edit only when exactly one item is. A right click on empty space opens the list menu.
        /// Every editable mouse-up republishes the selection to the sink.
        /// </summary>
        private void shopping_list_panel_MouseUp(object sender, MouseEventArgs e) {
            if (!ReadOnly) {
                mouseDown = false;
                tmrAutoScroll.Enabled = false;
                ShoppingListViewListItem listitem = shopping_list_panel.GetListItemAt(e.X, e.Y);
                if (listitem != null) {
                    selectedItem = listitem.ListItem;
                    if (selectedItem != null) {
                        if (e.Button == MouseButtons.Right) {
                            ctmItem.Show(shopping_list_panel, e.X, e.Y);
                            if (shopping_list_panel.SelectedItems.ListItemCount > 0) {
                                mnuItemCut.Enabled = true;
                                mnuItemCopy.Enabled = true;
                                mnuItemEdit.Enabled = shopping_list_panel.SelectedItems.ListItemCount == 1;
                                mnuItemDelete.Enabled = true;
                            } else {
                                mnuItemCut.Enabled = false;
                                mnuItemCopy.Enabled = false;
                                mnuItemEdit.Enabled = false;
                                mnuItemDelete.Enabled = false;
                            }
                        }
                    }
                } else if (e.Button == MouseButtons.Right) {
                    ctmList.Show(shopping_list_panel, e.X, e.Y);
                }
                SelectDeleteElements();
            }
        }

        /// <summary>
        /// Publishes the panel's selection to the sink. One item goes as a single
        /// ListItemSelectionElement, two or more as a ListItem group with one element per item in
        /// selection order, and none as null so that listeners clear their selection.
        /// </summary>
        public void SelectDeleteElements() {
            if (shopping_list_panel.SelectedItems.ListItemCount == 1) {
                sink.SelectionElementSelected(new ListItemSelectionElement(shopping_list_panel.SelectedItems.GetListItemAt(0)), null);
            } else if (shopping_list_panel.SelectedItems.ListItemCount > 1) {
                SelectionElementGroup group = new SelectionElementGroup(SelectionElementType.ListItem);
                for (int i = 0; i < shopping_list_panel.SelectedItems.ListItemCount; i++) {
                    group.AddSelectionElement(new ListItemSelectionElement(shopping_list_panel.SelectedItems.GetListItemAt(i)));
                }
                sink.SelectionElementSelected(group, null);
            } else {
                sink.SelectionElementSelected(null, null);
            }
        }

        /// <summary>
        /// Records the position even when read-only, so DoubleClick can hit-test it. In edit mode
        /// it starts auto-scroll while a button is held. It also shows the hovered item's name and
        /// category, such as "Milk - Dairy", or clears the status bar over empty space or a row
        /// without a list item.
        /// </summary>
        private void shopping_list_panel_MouseMove(object sender, MouseEventArgs e) {
            mouseX = e.X;
            mouseY = e.Y;

            if (!ReadOnly) {
                if (mouseDown) {
                    if (!tmrAutoScroll.Enabled) {
                        tmrAutoScroll.Enabled = true;
                    }
                }
                ShoppingListViewListItem listitem = shopping_list_panel.GetListItemAt(e.X, e.Y);
                if (listitem != null) {
                    BaseListItem item = listitem.ListItem;
                    if (item != null) {
                        sink.TextUpdated(item.Name + " - " + item.CategoryName, null);
                    } else {
                        sink.TextUpdated("", null);
                    }
                } else {
                    sink.TextUpdated("", null);
                }
            }
        }

        /// <summary>
        /// Subtracts the wheel delta in pixels, so rolling forward (positive delta) scrolls up.
        /// In-range values are applied as they are; values below zero become zero, and anything
        /// else becomes Maximum minus LargeChange. Example: Value 50 with delta 120 gives -70,
        /// which becomes 0. Value 600 with delta -120 gives 720; with Maximum 740 and LargeChange
        /// 123, that becomes 617.
        /// </summary>
        private void ShoppingListView_MouseWheel(object sender, MouseEventArgs e) {
            if (vertical_scroll_bar.Enabled) {
                int value = vertical_scroll_bar.Value - e.Delta;
                if (value >= vertical_scroll_bar.Minimum && value <= vertical_scroll_bar.Maximum - vertical_scroll_bar.LargeChange) {
                    vertical_scroll_bar.Value = value;
                } else if (value < 0) {
                    vertical_scroll_bar.Value = 0;
                } else {
                    vertical_scroll_bar.Value = vertical_scroll_bar.Maximum - vertical_scroll_bar.LargeChange;
                }
                ScrollVertical();
            }
        }
        #endregion

        #region AutoScroll
        /// <summary>
        /// Converts the selection end to viewport coordinates by subtracting the scroll offsets,
        /// compares it with the control's bounds, and moves each bar 10 pixels toward it. A step
        /// that would leave the range Minimum to Maximum minus LargeChange is skipped rather than
        /// clamped. Example: SelectionEndY 900 with vertical Value 400 gives 500, which is beyond a
        /// 400-pixel height, so Value becomes 410.
        /// </summary>
        private void tmrAutoScroll_Tick(object sender, EventArgs e) {
            // While a paging key is held, the tick does nothing, even though the key handler
            // enabled the timer.
            if (pagingDown) {
                return;
            }
            if (pagingUp) {
                return;
            }
            // Pixels moved per tick. Windows Forms timers cannot tick faster than the system timer
            // resolution, so the 1 ms interval really means as often as the message loop delivers
            // ticks.
            int scrollAmount = 10;
            int viewX = shopping_list_panel.SelectionEndX - horizontal_scroll_bar.Value;
            int viewY = shopping_list_panel.SelectionEndY - vertical_scroll_bar.Value;
            if (viewX < 0) {
                if (horizontal_scroll_bar.Enabled) {
                    int x = horizontal_scroll_bar.Value - scrollAmount;
                    if (x >= horizontal_scroll_bar.Minimum && x <= horizontal_scroll_bar.Maximum - horizontal_scroll_bar.LargeChange) {
                        horizontal_scroll_bar.Value = x;
                        ScrollHorizontal();
                    }
                }
            } else if (viewX > this.Width) {
                if (horizontal_scroll_bar.Enabled) {
                    int x = horizontal_scroll_bar.Value + scrollAmount;
                    if (x >= horizontal_scroll_bar.Minimum && x <= horizontal_scroll_bar.Maximum - horizontal_scroll_bar.LargeChange) {
                        horizontal_scroll_bar.Value = x;
                        ScrollHorizontal();
                    }
                }
            }

            // The vertical check is independent of the horizontal one, so a selection dragged past
            // a corner scrolls both ways in the same tick.
            if (viewY < 0) {
                if (vertical_scroll_bar.Enabled) {
                    int y = vertical_scroll_bar.Value - scrollAmount;
                    if (y >= vertical_scroll_bar.Minimum && y <= vertical_scroll_bar.Maximum - vertical_scroll_bar.LargeChange) {
                        vertical_scroll_bar.Value = y;
                        ScrollVertical();
                    }
                }
            } else if (viewY > this.Height) {
                if (vertical_scroll_bar.Enabled) {
                    int y = vertical_scroll_bar.Value + scrollAmount;
                    if (y >= vertical_scroll_bar.Minimum && y <= vertical_scroll_bar.Maximum - vertical_scroll_bar.LargeChange) {
                        vertical_scroll_bar.Value = y;
                        ScrollVertical();
                    }
                }
            }
        }
        #endregion

        #region Keyboard Events
        /// <summary>
        /// PageDown (Keys.Next) and PageUp (Keys.Prior) set their paging flag and enable the timer;
        /// KeyUp clears both again. This runs whether or not the view is read-only.
        /// </summary>
        private void shopping_list_panel_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Next) {
                pagingDown = true;
                tmrAutoScroll.Enabled = true;
            } else if (e.KeyCode == Keys.Prior) {
                pagingUp = true;
                tmrAutoScroll.Enabled = true;
            }
        }

        /// <summary>
        /// In edit mode, Delete removes the selection in the same way as Remove. Ctrl+A marks every
        /// item, the list's own and those of included recurring lists, as selected and publishes
        /// them as one group. Escape clears Selected on all of them and publishes the empty
        /// selection. The paging reset after these runs regardless of ReadOnly, so releasing a
        /// paging key always stops the timer.
        /// </summary>
        private void shopping_list_panel_KeyUp(object sender, KeyEventArgs e) {
            if (!ReadOnly) {
                if (e.KeyCode == Keys.Delete) {
                    if (shopping_list_panel.SelectedItems.ListItemCount == 1) {
                        ListItemSelectionElement se = new ListItemSelectionElement(shopping_list_panel.SelectedItems.GetListItemAt(0));
                        se.Delete(sink);
                    } else if (shopping_list_panel.SelectedItems.ListItemCount > 1) {
                        SelectionElementGroup group = new SelectionElementGroup(SelectionElementType.ListItem);
                        for (int i = 0; i < shopping_list_panel.SelectedItems.ListItemCount; i++) {
                            group.AddSelectionElement(new ListItemSelectionElement(shopping_list_panel.SelectedItems.GetListItemAt(i)));
                        }
                        group.Delete(sink);
                    }
                } else if (e.Control && e.KeyCode == Keys.A) {
                    // Check to see if list is open
                    if (shopping_list_panel.List != null) {
                        // Select all the items in the list
                        SelectionElementGroup gsel = new SelectionElementGroup(SelectionElementType.ListItem);
                        // Select all the standard items
                        for (int i = 0; i < shopping_list_panel.List.ListItemCount; i++) {
                            BaseListItem item = shopping_list_panel.List.GetListItemAt(i);
                            item.Selected = true;
                            gsel.AddSelectionElement(new ListItemSelectionElement(item));
                        }
                        // Select all the recurring items
                        for (int i = 0; i < shopping_list_panel.List.RecurringListCount; i++) {
                            BaseShoppingList recurring_list = shopping_list_panel.List.GetRecurringListAt(i);
                            for (int j = 0; j < recurring_list.ListItemCount; j++) {
                                BaseListItem item = recurring_list.GetListItemAt(j);
                                item.Selected = true;
                                gsel.AddSelectionElement(new ListItemSelectionElement(item));
                            }
                        }
                        sink.SelectionElementSelected(gsel, null);
                        // Selection is set directly on the item objects, so a redraw is needed to
                        // show it.
                        shopping_list_panel.Redraw();
                    }
                } else if (e.KeyCode == Keys.Escape) {
                    // Check to see if list is open
                    if (shopping_list_panel.List != null) {
                        // Deselect all the items in the list
                        for (int i = 0; i < shopping_list_panel.List.ListItemCount; i++) {
                            BaseListItem item = shopping_list_panel.List.GetListItemAt(i);
                            item.Selected = false;
                        }

                        // Deselect all the recurring items
                        for (int i = 0; i < shopping_list_panel.List.RecurringListCount; i++) {
                            BaseShoppingList recurring_list = shopping_list_panel.List.GetRecurringListAt(i);
                            for (int j = 0; j < recurring_list.ListItemCount; j++) {
                                BaseListItem item = recurring_list.GetListItemAt(j);
                                item.Selected = false;
                            }
                        }
                        // Deselection also works on the items directly and needs the same redraw
                        // to appear.
                        shopping_list_panel.Redraw();
                        SelectDeleteElements();
                    }
                }
            }
            // Clearing the flag and the timer together means a released paging key leaves no tick
            // running.
            if (e.KeyCode == Keys.Next) {
                pagingDown = false;
                tmrAutoScroll.Enabled = false;
            } else if (e.KeyCode == Keys.Prior) {
                pagingUp = false;
                tmrAutoScroll.Enabled = false;
            }
        }
        #endregion

        #region List Item Events

        #region Context Menu Event Handlers

        // -- Item Context Menu --
        private void mnuItemCut_Click(object sender, EventArgs e) {
            // Cut, Copy and Paste from the item menu, and Paste from the list menu, each check
            // ReadOnly before acting.
            if (!ReadOnly) {
                Cut();
            }
        }

        private void mnuItemCopy_Click(object sender, EventArgs e) {
            if (!ReadOnly) {
                Copy();
            }
        }

        private void mnuItemPaste_Click(object sender, EventArgs e) {
            if (!ReadOnly) {
                Paste();
            }
        }

        // -- List Context Menu --
        private void mnuListPaste_Click(object sender, EventArgs e) {
            if (!ReadOnly) {
                Paste();
            }
        }

        private void mnuListInsertItem_Click(object sender, EventArgs e) {
            if (!ReadOnly) {
                // Hands the request to the sink with a null source; this view's own InsertItem
                // listener method is empty.
                sink.InsertItem(null);
            }
        }

        private void mnuListChooseRecurringLists_Click(object sender, EventArgs e) {
            if (!ReadOnly) {
                // Delegates to the sink in the same way; the ChooseRecurringLists listener method
                // here is empty.
                sink.ChooseRecurringLists(null);
            }
        }

        private void mnuListRenameList_Click(object sender, EventArgs e) {
            if (!ReadOnly) {
                Rename();
            }
        }

        private void mnuListPrint_Click(object sender, EventArgs e) {
            if (!ReadOnly) {
                // Printing is requested through the sink; the panel's PrintCheckboxes and
                // PrintColumns settings are exposed below.
                sink.Print(null);
            }
        }

        #endregion


        /// <summary>
        /// Opens the rename dialog with the current name, and on any result other than Cancel reads
        /// the new name from RenameListDialog.ListName. It only renames and raises ListRenamed when
        /// the name actually differs, so confirming an unchanged name raises nothing. The method is
        /// virtual so subclasses can rename in their own way.
        /// </summary>
        protected virtual void Rename() {
            if (shopping_list_panel.List != null) {
                if (RenameListDialog.Show(shopping_list_panel.List.Name) != DialogResult.Cancel) {
                    // Check to see if a rename should actually occur, to avoid duplicate events, etc.
                    if (!shopping_list_panel.List.Name.Equals(RenameListDialog.ListName)) {
                        // The old name is captured before the assignment because the event reports
                        // both names.
                        string old_name = shopping_list_panel.List.Name;
                        shopping_list_panel.List.Name = RenameListDialog.ListName;
                        sink.ListRenamed(shopping_list_panel.List, old_name, shopping_list_panel.List.Name, null);
                    }

                }
            }
        }

        // Cut and copy and paste
        public void Cut() {
            // Get a list of items that would be copied
            Copy();
            // Cut is Copy followed by removal, so the selection reaches the clipboard before any
            // item leaves its list. Each item is removed from its own List, which may be a
            // recurring list rather than the shown one. Its index is read before removal so that
            // ListItemDeleted reports where the item was.
            BaseShoppingList copy = shopping_list_panel.SelectedItems;
            // Remove the list items
            if (copy.ListItemCount > 0) {
                for (int i = 0; i < copy.ListItemCount; i++) {
                    BaseListItem item = copy.GetListItemAt(i);
                    int index = item.List.IndexOf(item);
                    item.List.RemoveListItem(item);
                    // The event names this view as its source.
                    sink.ListItemDeleted(item, index, this);
                }
            }
            shopping_list_panel.Redraw();
        }

        /// <summary>
        /// Wraps each selected item in a ListItemSelectionElement built with a second argument of
        /// false and collects them in one ListItem group, whose Copy writes it out. Paste and
        /// Application_Idle read it back through Serializer.DeserializeFromClipboard.
        /// </summary>
        public void Copy() {
            // Copy a list of the selected items
            SelectionElementGroup group = new SelectionElementGroup(SelectionElementType.ListItem);
            foreach (BaseListItem listItem in shopping_list_panel.SelectedItems) {
                group.AddSelectionElement(new ListItemSelectionElement(listItem, false));
            }
            group.Copy();
        }

        /// <summary>
        /// Pastes only a clipboard element of type ListItem, the same test that enables the Paste
        /// items. The element itself performs the paste through the sink; an empty or unrelated
        /// clipboard does nothing.
        /// </summary>
        public void Paste() {
            SelectionElement element = Serializer.DeserializeFromClipboard();
            if (element != null && element.Type == SelectionElementType.ListItem) {
                element.Paste(this.sink);
            }
        }

        /// <summary>
        /// Builds a list item from the pasted fields, adds it to the shown list, and reports it
        /// with the index it has after adding. It needs a shown list, and it is virtual so
        /// subclasses can build pasted items differently.
        /// </summary>
        protected virtual void PasteListItem(BaseItem item, BaseCategory category, string quantity, string notes) {
            XMLListItem listitem = new XMLListItem(shopping_list_panel.List, item, category, quantity, notes);
            shopping_list_panel.List.AddListItem(listitem);
            sink.ListItemAdded(listitem, shopping_list_panel.List, shopping_list_panel.List.IndexOf(listitem), null);
        }

        private void mnuItemEdit_Click(object sender, EventArgs e) {
            Edit();
        }

        private void shopping_list_panel_DoubleClick(object sender, EventArgs e) {
            // Uses the position stored by MouseMove, because DoubleClick carries no coordinates.
            ShoppingListViewListItem listitem = shopping_list_panel.GetListItemAt(mouseX, mouseY);
            if (listitem != null && !ReadOnly) {
                frmListItemEditor frm = new frmListItemEditor(sink, null);
                frm.ShowDialog(listitem.ListItem);
                // ShowDialog is modal, so this redraw runs after the editor closes and shows any
                // edits.
                shopping_list_panel.Redraw();
            }
        }

        private void mnuItemDelete_Click(object sender, EventArgs e) {
            Remove();
        }

        /// <summary>
        /// Only a single selection can be edited; with no items or several selected, nothing opens.
        /// </summary>
        private void Edit() {
            if (shopping_list_panel.SelectedItems.ListItemCount == 1) {
                frmListItemEditor frm = new frmListItemEditor(sink, null);
                frm.ShowDialog(shopping_list_panel.SelectedItems.GetListItemAt(0));
                shopping_list_panel.Redraw();
            }
        }

        /// <summary>
        /// One selected item is deleted through a single element and several through one group, so
        /// each action makes one delete request to the sink. An empty selection does nothing. The
        /// Delete key path in KeyUp follows the same steps.
        /// </summary>
        public void Remove() {
            if (shopping_list_panel.SelectedItems.ListItemCount == 1) {
                ListItemSelectionElement se = new ListItemSelectionElement(shopping_list_panel.SelectedItems.GetListItemAt(0));
                se.Delete(sink);
            } else if (shopping_list_panel.SelectedItems.ListItemCount > 1) {
                SelectionElementGroup group = new SelectionElementGroup(SelectionElementType.ListItem);
                for (int i = 0; i < shopping_list_panel.SelectedItems.ListItemCount; i++) {
                    group.AddSelectionElement(new ListItemSelectionElement(shopping_list_panel.SelectedItems.GetListItemAt(i)));
                }
                group.Delete(sink);
            }
        }
        #endregion

        #region PrivateMethods
        /// <summary>
        /// Scrolling moves the whole panel inside this control: a Value of 120 puts its Top at
        /// -120, which hides the first 120 pixels.
        /// </summary>
        private void ScrollVertical() {
            shopping_list_panel.Top = -vertical_scroll_bar.Value;
        }

        private void ScrollHorizontal() {
            shopping_list_panel.Left = -horizontal_scroll_bar.Value;
        }

        /// <summary>
        /// Each bar is enabled only when the panel exceeds the control in that direction. A
        /// disabled vertical bar sends the panel back to the top through ScrollToBottom, and a
        /// disabled horizontal bar sends it back to the left edge. The range
        /// is the overflow plus the other bar's thickness, so the last rows are not hidden behind
        /// it. LargeChange is then added to Maximum because a user can only drag Value to Maximum
        /// minus LargeChange plus one. Example: panel height 1000, control height 400 and a
        /// 17-pixel bar give Maximum 617, SmallChange 6, LargeChange 123, and a final Maximum of
        /// 740.
        /// </summary>
        private void SetupScrollbars() {
            vertical_scroll_bar.Enabled = shopping_list_panel.Height > this.Height;
            horizontal_scroll_bar.Enabled = shopping_list_panel.Width > this.Width;
            if (!vertical_scroll_bar.Enabled) {
                ScrollToBottom();
            }
            if (!horizontal_scroll_bar.Enabled) {
                shopping_list_panel.Left = 0;
            }

            vertical_scroll_bar.Minimum = 0;
            vertical_scroll_bar.Maximum = shopping_list_panel.Height - this.Height + horizontal_scroll_bar.Height;
            // With no overflow, Maximum is zero or negative and the steps keep their earlier
            // values. The integer casts truncate, so for example a Maximum of 4 gives a
            // LargeChange of 0.
            if (vertical_scroll_bar.Maximum > 0) {
                vertical_scroll_bar.SmallChange = (int)(vertical_scroll_bar.Maximum * 0.01);
                vertical_scroll_bar.LargeChange = (int)(vertical_scroll_bar.Maximum * 0.2);
                vertical_scroll_bar.Maximum += vertical_scroll_bar.LargeChange;
            }

            horizontal_scroll_bar.Minimum = 0;
            horizontal_scroll_bar.Maximum = shopping_list_panel.Width - this.Width + vertical_scroll_bar.Width;
            // Same calculation for width: the overflow plus the vertical bar's width, then 1% and
            // 20% steps with LargeChange added to the maximum.
            if (horizontal_scroll_bar.Maximum > 0) {
                horizontal_scroll_bar.SmallChange = (int)(horizontal_scroll_bar.Maximum * 0.01);
                horizontal_scroll_bar.LargeChange = (int)(horizontal_scroll_bar.Maximum * 0.2);
                horizontal_scroll_bar.Maximum += horizontal_scroll_bar.LargeChange;
            }
        }

        /// <summary>
        /// Accepts a drag only while a list is shown and the data offers a format named for a
        /// generic List of BaseItem or of BaseCategory, answering Move. Every offered format is
        /// checked, so a match anywhere is enough. Otherwise Effect is left unchanged.
        /// </summary>
        private void HandleDragEnter(DragEventArgs e) {
            if (null != shopping_list_panel.List) {
                for (int i = 0; i < e.Data.GetFormats().Length; i++) {
                    if (e.Data.GetFormats()[i].Equals(typeof(List<BaseItem>).FullName)) {
                        e.Effect = DragDropEffects.Move;
                    } else if (e.Data.GetFormats()[i].Equals(typeof(List<BaseCategory>).FullName)) {
                        e.Effect = DragDropEffects.Move;
                    }
                }
            }
        }

        /// <summary>
        /// Looks only at the first format the data offers. A BaseItem list is posted to HandleDrop
        /// on this control's thread, which owns the panel and its list, so the drop returns at
        /// once. A BaseCategory list is accepted by DragEnter but does nothing here.
        /// </summary>
        private void HandleDragDrop(DragEventArgs e) {
            if (e.Data.GetFormats()[0].Equals(typeof(List<BaseItem>).FullName)) {
                List<BaseItem> items = e.Data.GetData(typeof(List<BaseItem>).FullName) as List<BaseItem>;
                BeginInvoke(new System.Threading.ParameterizedThreadStart(HandleDrop), items);
                // This redraw runs at once, before HandleDrop has added anything; HandleDrop
                // redraws again when it finishes.
                shopping_list_panel.Redraw();
            } else if (e.Data.GetFormats()[0].Equals(typeof(List<BaseCategory>).FullName)) {
            }
        }

        /// <summary>
        /// Adds each dropped item to the shown list inside one sink event group and reports
        /// progress as a step count and as a percentage rounded to two places. Example: with 3
        /// items the values are 1, 2 and 3, and the texts are 33.33%, 66.67% and 100%. Afterwards
        /// the value and the text are reset to zero and empty.
        /// </summary>
        private void HandleDrop(object obj) {
            List<BaseItem> items = obj as List<BaseItem>;
            // The check is made once; if no list is shown when HandleDrop runs, nothing is added
            // and no progress is reported.
            if (null != shopping_list_panel.List) {
                sink.StartEventGroup("Item Addition");
                sink.MinimumAndMaximumUpdated(0, items.Count, null);
                for (int i = 0; i < items.Count; i++) {
                    sink.ValueUpdated(i + 1, null);
                    double progress = ((i + 1) / (double)items.Count) * 100;
                    sink.TextUpdated(Math.Round(progress, 2) + "%", null);
                    BaseItem item = items[i];
                    BaseCategory category = null;
                    // Each item gets the category that GlobalItemCategoryList holds for it, or
                    // null when it has none.
                    BaseItemCategory item_category = GlobalItemCategoryList.GetItemCategory(item);
                    if (item_category != null) {
                        category = item_category.Category;
                    }
                    DropListItem(item, category);
                }
                sink.StopEventGroup();
                // Update status of drawing to update scrollbars and redraw list correctly
                shopping_list_panel.Redraw();
                sink.ValueUpdated(0, null);
                sink.TextUpdated("", null);
            }
        }

        /// <summary>
        /// Creates the item with the default quantity from GlobalSettings and empty notes. When
        /// AutoSave is on, it calls CreateMe on the list after each addition. It reports the index
        /// the item has after adding with this view as source, and it is virtual so subclasses can
        /// place dropped items differently.
        /// </summary>
        protected virtual void DropListItem(BaseItem item, BaseCategory category) {
            XMLListItem listitem = new XMLListItem(shopping_list_panel.List, item, category, GlobalSettings.DefaultListItemQuantity, "");
            shopping_list_panel.List.AddListItem(listitem);
            if (GlobalSettings.AutoSave) {
                shopping_list_panel.List.CreateMe();
            }
            sink.ListItemAdded(listitem, shopping_list_panel.List, shopping_list_panel.List.IndexOf(listitem), this);
        }
        #endregion

        #region Listview Delegate Methods/Properties
        /// <summary>
        /// Exposes the inner panel. The color, font, ReadOnly and print properties below only
        /// forward to it, so the panel holds the real state.
        /// </summary>
        public ShoppingListPanel ShoppingListPanel {
            get { return shopping_list_panel; }
        }

        public Color TitleColor {
            get { return shopping_list_panel.TitleColor; }
            set { shopping_list_panel.TitleColor = value; }
        }

        public Color CategoryColor {
            get { return shopping_list_panel.CategoryColor; }
            set { shopping_list_panel.CategoryColor = value; }
        }

        public Color ItemColor {
            get { return shopping_list_panel.ItemColor; }
            set { shopping_list_panel.ItemColor = value; }
        }

        public Color NotesColor {
            get { return shopping_list_panel.NotesColor; }
            set { shopping_list_panel.NotesColor = value; }
        }

        public System.Drawing.Font TitleFont {
            get { return shopping_list_panel.TitleFont; }
            set { shopping_list_panel.TitleFont = value; }
        }

        public System.Drawing.Font CategoryFont {
            get { return shopping_list_panel.CategoryFont; }
            set { shopping_list_panel.CategoryFont = value; }
        }

        public System.Drawing.Font ItemFont {
            get { return shopping_list_panel.ItemFont; }
            set { shopping_list_panel.ItemFont = value; }
        }

        public System.Drawing.Font NotesFont {
            get { return shopping_list_panel.NotesFont; }
            set { shopping_list_panel.NotesFont = value; }
        }

        /// <summary>
        /// Every editing handler here consults this. It is stored on the panel, so setting it here
        /// or on the panel changes both.
        /// </summary>
        public bool ReadOnly {
            get { return shopping_list_panel.ReadOnly; }
            set { shopping_list_panel.ReadOnly = value; }
        }

        /// <summary>
        /// Used when a list opens; with the bar disabled, the panel stays where it is.
        /// </summary>
        private void ScrollToTop() {
            if (vertical_scroll_bar.Enabled) {
                vertical_scroll_bar.Value = 0;
                ScrollVertical();
            }
        }

        /// <summary>
        /// With the bar enabled it jumps to Maximum. With it disabled, which is the case
        /// SetupScrollbars calls it for, nothing overflows and the panel is put back at the top.
        /// </summary>
        private void ScrollToBottom() {
            if (vertical_scroll_bar.Enabled) {
                vertical_scroll_bar.Value = vertical_scroll_bar.Maximum;
                ScrollVertical();
            } else {
                shopping_list_panel.Top = 0;
            }
        }
        #endregion

        #region IShoppingListener Members

        /// <summary>
        /// Events that do not change the shown list's rows are accepted and ignored.
        /// </summary>
        public void ListCreated(Shopping.Structures.BaseShoppingList list, int index) {

        }

        /// <summary>
        /// An added row can make the panel taller, so the scroll ranges are recomputed after the
        /// redraw.
        /// </summary>
        public void ListItemAdded(Shopping.Structures.BaseListItem item, Shopping.Structures.BaseShoppingList list, int index) {
            shopping_list_panel.Redraw();
            SetupScrollbars();
        }

        public void GeneralListItemAdded(BaseListItem item, BaseShoppingList list, int index) {
            shopping_list_panel.Redraw();
            SetupScrollbars();
        }

        /// <summary>
        /// A quantity change alters only the drawn text of an existing row, so a redraw is enough.
        /// </summary>
        public void ListItemQuantityUpdated(Shopping.Structures.BaseListItem item, string oldQuantity, string newQuantity) {

            shopping_list_panel.Redraw();
        }

        public void ListItemCategoryUpdated(Shopping.Structures.BaseListItem item, Shopping.Structures.BaseCategory oldCategory, Shopping.Structures.BaseCategory newCategory) {

            shopping_list_panel.Redraw();
        }

        public void ListItemNotesUpdated(Shopping.Structures.BaseListItem item, string oldNotes, string newNotes) {

            shopping_list_panel.Redraw();
        }

        public void ListSelected(Shopping.Structures.BaseShoppingList list) {

        }

        public void ListItemSelected(Shopping.Structures.BaseListItem item) {

        }

        public void ListDeselected() {

        }

        public void ListItemDeselected() {

        }

        public void ListItemVisibleChanged(Shopping.Structures.BaseListItem item, bool oldVisible, bool newVisible) {

            shopping_list_panel.Redraw();
        }

        public void ListDeleted(Shopping.Structures.BaseShoppingList list) {

        }

        #endregion

        #region IItemListener Members
        /// <summary>
        /// Item names are drawn in the rows, so a rename only needs a redraw.
        /// </summary>
        public void ItemRenamed(Shopping.Structures.BaseItem i, string oldName, string newName) {
            shopping_list_panel.Redraw();
        }

        public void ItemCategoryDeleted(Shopping.Structures.BaseItem i, Shopping.Structures.BaseCategory c) {

        }

        #endregion

        #region IShoppingListener Members
        public void ListItemDeleted(Shopping.Structures.BaseListItem item) {

            shopping_list_panel.Redraw();
        }

        /// <summary>
        /// Shows the list, enables the list menu items that need one, and scrolls to the top so
        /// that a newly opened list starts at its title.
        /// </summary>
        public void ListOpened(Shopping.Structures.BaseShoppingList list) {
            shopping_list_panel.List = list;
            shopping_list_panel.Redraw();
            mnuListInsertItem.Enabled = true;
            mnuListChooseRecurringLists.Enabled = true;
            mnuListRenameList.Enabled = true;
            ScrollToTop();
        }

        /// <summary>
        /// Reverses ListOpened. It detaches whatever list is shown, whichever list is passed in.
        /// </summary>
        public void ListClosed(Shopping.Structures.BaseShoppingList list) {
            shopping_list_panel.List = null;
            shopping_list_panel.Redraw();
            mnuListInsertItem.Enabled = false;
            mnuListChooseRecurringLists.Enabled = false;
            mnuListRenameList.Enabled = false;
        }

        /// <summary>
        /// A renamed recurring list renames the shown list's own copy of it too, since that copy's
        /// name is what the list file saves and matches on when it is opened again.
        /// </summary>
        public void ListRenamed(Shopping.Structures.BaseShoppingList list, string oldName, string newName) {
            if (shopping_list_panel.List != null) {
                BaseShoppingList related_recurring_list = shopping_list_panel.List.GetRecurringList(list);
                if (related_recurring_list != null) {
                    related_recurring_list.Name = newName;
                }
            }
            shopping_list_panel.Redraw();
        }

        public void ListItemPaste(BaseListItem item) {
        }
        #endregion

        #region IRecurringListListener Members

        public void RecurringListAdded(BaseShoppingList list) {

        }

        public void RecurringListRenamed(BaseShoppingList list, string oldName, string newName) {

        }

        /// <summary>
        /// When the deleted list is the one shown, it is cleared from the view. When the shown list
        /// includes it, its visible items are first moved into the shown list and each is reported
        /// as added, so they outlast the deletion. The removal is then reported to the sink before
        /// the recurring list is detached.
        /// </summary>
        public void RecurringListDeleted(BaseShoppingList list) {
            if (shopping_list_panel.List == null) {
                return;
            }
            // Check if being displayed as the main list
            if (shopping_list_panel.List.Equals(list)) {
                // Erase it from the screen
                shopping_list_panel.List = null;
                shopping_list_panel.Redraw();
            } else {
                // If being shown as a recurring list, automatically add all items to current list
                if (shopping_list_panel.List.ContainsRecurringList(list)) {
                    // GetRecurringList returns the shown list's related copy of that recurring
                    // list, whose items are the ones displayed and moved here.
                    BaseShoppingList related_list = shopping_list_panel.List.GetRecurringList(list);
                    foreach (BaseListItem item in related_list) {
                        if (item.Visible) {
                            shopping_list_panel.List.AddListItem(item);
                            sink.ListItemAdded(item, shopping_list_panel.List, shopping_list_panel.List.IndexOf(item), this);
                        }
                    }
                    sink.RecurringListRemovedFromList(shopping_list_panel.List, list, related_list, this);
                    shopping_list_panel.List.RemoveRecurringList(list);
                    shopping_list_panel.Redraw();
                }
            }
        }

        public void RecurringListAddedToList(BaseShoppingList list, BaseShoppingList recurring_list, BaseShoppingList related_recurring_list) {
            shopping_list_panel.Redraw();
        }

        public void RecurringListRemovedFromList(BaseShoppingList list, BaseShoppingList recurring_list, BaseShoppingList related_recurring_list) {
            shopping_list_panel.Redraw();
        }

        /// <summary>
        /// Mirrors an item added to a recurring list into the shown list's related copy. The clone
        /// keeps the same ListItemID so that RecurringListItemDeleted can find it later, and its
        /// owning list is the shown list. The redraw runs whenever any list is shown.
        /// </summary>
        public void RecurringListItemAdded(BaseListItem list_item, BaseShoppingList list, int index) {
            // Check if being displayed as the main list
            if (shopping_list_panel.List != null) {
                BaseShoppingList related_recurring_list = shopping_list_panel.List.GetRecurringList(list);
                if (related_recurring_list != null) {
                    XMLListItem clone = new XMLListItem(list_item.ListItemID, shopping_list_panel.List, list_item.Item, list_item.Category, list_item.Quantity, list_item.Notes, list_item.DateAdded);
                    related_recurring_list.AddListItem(clone);
                }
                shopping_list_panel.Redraw();
            }
        }

        /// <summary>
        /// Finds the mirrored copy by ListItemID and removes the first match. The loop stops
        /// straight after the removal, so it never continues over the changed collection.
        /// </summary>
        public void RecurringListItemDeleted(BaseListItem list_item, BaseShoppingList list, int index) {
            if (shopping_list_panel.List != null) {
                BaseShoppingList related_recurring_list = shopping_list_panel.List.GetRecurringList(list);
                if (related_recurring_list != null) {
                    foreach (BaseListItem item in related_recurring_list) {
                        if (item.ListItemID == list_item.ListItemID) {
                            related_recurring_list.RemoveListItem(item);
                            break;
                        }
                    }
                }
                shopping_list_panel.Redraw();
            }
        }

        public void RecurringListSelected(BaseShoppingList list) {

        }
        #endregion

        #region ICategoryListener Members

        public void CategoryAddedToList(Shopping.Structures.BaseShoppingList list, Shopping.Structures.BaseCategory category) {

        }
        #endregion

        #region IApplicationListener Members

        /// <summary>
        /// Replaces the constructor's default sink and gives the same sink to the panel, so both
        /// report through one channel.
        /// </summary>
        public void SetSink(Shopping.Central.Core.ShoppingSink s) {
            sink = s;
            shopping_list_panel.Sink = sink;
        }

        #endregion

        #region IItemListener Members


        public void ItemRefreshed(Shopping.Structures.BaseItem i) {

        }

        public void ItemAdded(Shopping.Structures.BaseItem i) {

        }

        public void ItemUpdated(Shopping.Central.Core.ItemEventArgs e) {

        }

        public void ItemBarcodeUpdated(Shopping.Structures.BaseItem i, string oldBarcode, string newBarcode) {

        }

        public void ItemBarcodeAdded(Shopping.Structures.BaseItem i, string barcode) {

        }

        public void ItemBarcodeDeleted(Shopping.Structures.BaseItem i, string barcode) {

        }

        /// <summary>
        /// Moves every item in the shown list whose Item equals the changed one to the new
        /// category. Items of included recurring lists are not visited. The redraw runs even when
        /// no list is shown.
        /// </summary>
        public void ItemCategoryUpdated(Shopping.Structures.BaseItem i, Shopping.Structures.BaseCategory oldCategory, Shopping.Structures.BaseCategory newCategory) {
            // Check if the item is part of the list
            if (shopping_list_panel.List != null) {
                foreach (BaseListItem item in shopping_list_panel.List) {
                    if (item.Item.Equals(i)) {
                        item.Category = newCategory;
                    }
                }
            }
            shopping_list_panel.Redraw();
        }

        public void ItemDeleted(Shopping.Structures.BaseItem i) {

        }

        #endregion

        #region ICategoryListener Members

        public void CategoryAdded(Shopping.Structures.BaseCategory bc) {

        }

        public void CategoryDeleted(Shopping.Structures.BaseCategory bc) {

        }

        /// <summary>
        /// Category names appear as headings, so a rename only needs a redraw.
        /// </summary>
        public void CategoryRenamed(Shopping.Structures.BaseCategory bc, string oldName, string newName) {
            shopping_list_panel.Redraw();
        }

        #endregion
        #region Print Options
        /// <summary>
        /// Forwarded to the panel's print option for checkboxes.
        /// </summary>
        public bool PrintCheckboxes {
            get {
                return shopping_list_panel.PrintCheckboxes;
            }
            set {
                shopping_list_panel.PrintCheckboxes = value;
            }
        }

        public bool PrintColumns {
            get {
                return shopping_list_panel.PrintColumns;
            }
            set {
                shopping_list_panel.PrintColumns = value;
            }
        }
        #endregion


        /// <summary>
        /// True when anything is stored under the SHOPPING_LIST_ITEMS clipboard format, whatever
        /// its content; the context menus check it when they open.
        /// </summary>
        public bool DataOnClipboard {
            get {
                return Clipboard.GetData(SelectionElement.CLIPBOARD_FORMAT) != null;
            }
        }


        #region IApplicationListener Members

        /// <summary>
        /// These IApplicationListener callbacks need no change to the view and are left empty.
        /// </summary>
        public void TabSelected(ListTab tab) {
        }


        public void SelectionElementSelected(SelectionElement de) {
        }


        public void BeginLabelEdit() {
        }

        public void EndLabelEdit() {
        }


        public void ChooseRecurringLists() {
        }

        public void InsertItem() {
        }

        public void Print() {
        }

        public void StartPaste() {
        }

        public void EndPaste() {
        }

        /// <summary>
        /// Drawing stays off between EventGroupStarted and EventGroupStopped, so a batch of changes
        /// such as a multi-item drop does not redraw the panel once per item.
        /// </summary>
        public void EventGroupStarted() {
            shopping_list_panel.EnableDrawing = false;
        }

        public void EventGroupStopped() {
            // Drawing is turned back on before the redraw so the single redraw shows the whole
            // batch.
            shopping_list_panel.EnableDrawing = true;
            shopping_list_panel.Redraw();
        }

        #endregion

    }
}
