/*
 * Declares the main window's controls and shared state fields, and builds its layout. A menu bar
 * sits above a fixed-height toolbar panel, and below that a split container holds two areas. Its
 * left side splits again into the item panel and the category panel, and its right side hosts the
 * tabbed list view; a status strip runs along the bottom. Every menu item and toolbar button is
 * wired to click, mouse-enter and mouse-leave handlers in the other half of this class. Most file,
 * edit and list commands start disabled, and that code enables them once a list is open or
 * something is selected.
 */
namespace ShoppingApp
{
    using ComponentFactory.Krypton.Toolkit;
    using Shopping.Central.Core;
    using Shopping.DataAccess.Access;
    using Shopping.DataAccess.XML;
    using Shopping.Settings;
    using Shopping.Structures;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class frmShoppingApp : Form, IShoppingListener, IItemListener, IUndoStatusListener, IPreferencesListener, IFileStatusListener, IRecurringListListener, IApplicationListener, ICategoryListener
    {
        /// <summary>
        /// Container for designer components; Dispose releases it together with the form.
        /// </summary>
        private IContainer components;
        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuFileNew;
        private ToolStripMenuItem mnuInsert;
        private ToolStripMenuItem mnuInsertInsertItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuFileExit;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuEditUndo;
        private ToolStripMenuItem mnuEditRedo;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mnuEditCut;
        private ToolStripMenuItem mnuEditCopy;
        private ToolStripMenuItem mnuEditPaste;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuEditDelete;
        private ToolStripMenuItem mnuEditPreferences;
        private ToolStripMenuItem mnuView;
        private KryptonSplitContainer kscMain;
        private KryptonSplitContainer kscLeft;
        private KryptonHeaderGroup khgListExplorer;
        private KryptonHeaderGroup khgShoppingListView;
        private KryptonHeaderGroup khgCategoryExplorer;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuHelpContents;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem mnuHelpAbout;
        private ToolStripMenuItem mnuFileOpen;
        private SaveFileDialog sfdNewList;
        private CategoryListView category_list_view;
        private OpenFileDialog ofdOpenList;
        private ToolStripMenuItem mnuFileSave;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem mnuFileSaveAs;
        private ToolStripMenuItem mnuFileClose;
        private ToolStripSeparator toolStripMenuItem7;
        private SplitContainer spcToolbarMain;
        private ToolStrip tspMain;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbPrint;
        private ToolStripMenuItem mnuFilePrint;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripSeparator toolStripSeparator2;
        private TabControl tabTemp;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private GlobalItemView global_item_view;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem mnuFilePrintPreview;
        private ToolStripMenuItem mnuFileRecent;
        private ToolStripStatusLabel lblGenericStatus;
        private ShoppingStatusStrip stsMain;
        private ToolStripMenuItem mnuCreate;
        private ToolStripMenuItem mnuCreateItem;
        private ToolStripMenuItem mnuCreateCategory;
        private ToolStripMenuItem mnuListChooseRecurringLists;
        private TabbedListView tabbed_list_view;
        private ToolStripMenuItem mnuFilePageSetup;
        private ToolStripButton tsbPrintPreview;
        private ToolStripMenuItem mnuViewRecurringLists;
        private ToolStripMenuItem mnuViewShoppingLists;
        private ToolStripMenuItem mnuHelpRegister;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem mnuViewItems;
        private ToolStripMenuItem mnuViewCategories;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbUndo;
        private ToolStripButton tsbRedo;
        private ToolStripButton tsbCut;
        private ToolStripButton tsbCopy;
        private ToolStripButton tsbPaste;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mnuListRename;
        private ToolStripMenuItem mnuHelpCheckForUpdates;
        private ToolStripMenuItem mnuHelpDonate;
        /// <summary>
        /// Event hub that the form and its child views and dialogs register with in Initialise.
        /// </summary>
        private ShoppingHost host;
        /// <summary>
        /// Used to raise application events and to query undo/redo state; it is assigned only
        /// through SetSink, so it must be set before any handler that uses it runs.
        /// </summary>
        private ShoppingSink sink;
        private AccessDataLoader data_loader;
        private XMLDataLoader xml_data_loader;
        private BaseShoppingList selectedList;
        /// <summary>
        /// Kept in step by ListItemSelected and ListItemDeselected.
        /// </summary>
        private BaseListItem selectedItem;
        /// <summary>
        /// Recurring list picked in the recurring-list view, or null; it controls which list
        /// commands are enabled on that tab and is the target of Rename there.
        /// </summary>
        private BaseShoppingList selectedRecurringList;
        /// <summary>
        /// Tab currently shown in the tabbed list view; Rename checks it to decide whether to
        /// rename the open shopping list or the selected recurring list.
        /// </summary>
        private ListTab selectedTab;
        private FileManager file_manager;
        private PrintManager print_manager;
        private frmAddItemWizard add_item_wizard;
        private frmItemManager item_manager;
        private frmPreferences preferences;
        private frmChooseRecurringLists choose_recurring_lists;
        private RecentFileList recent_file_list;
        private frmCreateItem create_item;
        private frmCreateCategory create_category;
        /// <summary>
        /// Stays false while Initialise applies the saved window bounds, so the move, resize and
        /// splitter handlers do not write half-applied values back to GlobalSettings.
        /// </summary>
        private bool store_gui_settings;
        /// <summary>
        /// Current target of Delete, Cut and Copy; null means nothing is selected, and several
        /// event handlers reset it when the element it refers to disappears.
        /// </summary>
        private SelectionElement selection_element;
        private StatusTextStore status_text_store;
        /// <summary>
        /// True between BeginLabelEdit and EndLabelEdit; while it is set, the Delete menu command,
        /// whose shortcut is the Delete key, does not delete the selected element.
        /// </summary>
        private bool editingLabel;

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires its events; both file dialogs filter to
        /// *.lst, and the tabTemp control is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShoppingApp));
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileRecent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFilePageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertInsertItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListChooseRecurringLists = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewShoppingLists = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewRecurringLists = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewItems = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewCategories = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpDonate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.kscMain = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.kscLeft = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.khgListExplorer = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.global_item_view = new ShoppingApp.GlobalItemView();
            this.tabTemp = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.khgCategoryExplorer = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.category_list_view = new ShoppingApp.CategoryListView();
            this.khgShoppingListView = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.tabbed_list_view = new ShoppingApp.TabbedListView();
            this.sfdNewList = new System.Windows.Forms.SaveFileDialog();
            this.ofdOpenList = new System.Windows.Forms.OpenFileDialog();
            this.spcToolbarMain = new System.Windows.Forms.SplitContainer();
            this.tspMain = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCut = new System.Windows.Forms.ToolStripButton();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lblGenericStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsMain = new ShoppingApp.ShoppingStatusStrip();
            this.mnuMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kscMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kscMain.Panel1)).BeginInit();
            this.kscMain.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kscMain.Panel2)).BeginInit();
            this.kscMain.Panel2.SuspendLayout();
            this.kscMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kscLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kscLeft.Panel1)).BeginInit();
            this.kscLeft.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kscLeft.Panel2)).BeginInit();
            this.kscLeft.Panel2.SuspendLayout();
            this.kscLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgListExplorer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgListExplorer.Panel)).BeginInit();
            this.khgListExplorer.Panel.SuspendLayout();
            this.khgListExplorer.SuspendLayout();
            this.tabTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgCategoryExplorer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgCategoryExplorer.Panel)).BeginInit();
            this.khgCategoryExplorer.Panel.SuspendLayout();
            this.khgCategoryExplorer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khgShoppingListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgShoppingListView.Panel)).BeginInit();
            this.khgShoppingListView.Panel.SuspendLayout();
            this.khgShoppingListView.SuspendLayout();
            this.spcToolbarMain.Panel1.SuspendLayout();
            this.spcToolbarMain.Panel2.SuspendLayout();
            this.spcToolbarMain.SuspendLayout();
            this.tspMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuInsert,
            this.mnuCreate,
            this.mnuView,
            this.mnuHelp});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(745, 24);
            this.mnuMain.TabIndex = 1;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNew,
            this.mnuFileOpen,
            this.mnuFileRecent,
            this.toolStripMenuItem1,
            this.mnuFileSave,
            this.mnuFileSaveAs,
            this.toolStripMenuItem7,
            this.mnuFilePageSetup,
            this.mnuFilePrint,
            this.mnuFilePrintPreview,
            this.toolStripMenuItem8,
            this.mnuFileClose,
            this.toolStripMenuItem6,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "File";
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.Image = global::ShoppingApp.Properties.Resources.ShoppingList1;
            this.mnuFileNew.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.mnuFileNew.Name = "mnuFileNew";
            this.mnuFileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuFileNew.Size = new System.Drawing.Size(148, 22);
            this.mnuFileNew.Text = "New";
            this.mnuFileNew.MouseLeave += new System.EventHandler(this.mnuFileNew_MouseLeave);
            this.mnuFileNew.MouseEnter += new System.EventHandler(this.mnuFileNew_MouseEnter);
            this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Image = global::ShoppingApp.Properties.Resources.folder_open_16;
            this.mnuFileOpen.Name = "mnuFileOpen";
            this.mnuFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuFileOpen.Size = new System.Drawing.Size(148, 22);
            this.mnuFileOpen.Text = "Open";
            this.mnuFileOpen.MouseLeave += new System.EventHandler(this.mnuFileOpen_MouseLeave);
            this.mnuFileOpen.MouseEnter += new System.EventHandler(this.mnuFileOpen_MouseEnter);
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // mnuFileRecent
            // 
            this.mnuFileRecent.Name = "mnuFileRecent";
            this.mnuFileRecent.Size = new System.Drawing.Size(148, 22);
            this.mnuFileRecent.Text = "Recent Files";
            this.mnuFileRecent.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuFileRecent_DropDownItemClicked);
            this.mnuFileRecent.MouseLeave += new System.EventHandler(this.mnuFileRecent_MouseLeave);
            this.mnuFileRecent.MouseEnter += new System.EventHandler(this.mnuFileRecent_MouseEnter);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(145, 6);
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Enabled = false;
            this.mnuFileSave.Image = global::ShoppingApp.Properties.Resources.Save;
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuFileSave.Size = new System.Drawing.Size(148, 22);
            this.mnuFileSave.Text = "Save";
            this.mnuFileSave.MouseLeave += new System.EventHandler(this.mnuFileSave_MouseLeave);
            this.mnuFileSave.MouseEnter += new System.EventHandler(this.mnuFileSave_MouseEnter);
            this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.Enabled = false;
            this.mnuFileSaveAs.Name = "mnuFileSaveAs";
            this.mnuFileSaveAs.Size = new System.Drawing.Size(148, 22);
            this.mnuFileSaveAs.Text = "Save As";
            this.mnuFileSaveAs.MouseLeave += new System.EventHandler(this.mnuFileSaveAs_MouseLeave);
            this.mnuFileSaveAs.MouseEnter += new System.EventHandler(this.mnuFileSaveAs_MouseEnter);
            this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(145, 6);
            // 
            // mnuFilePageSetup
            // 
            this.mnuFilePageSetup.Enabled = false;
            this.mnuFilePageSetup.Image = global::ShoppingApp.Properties.Resources.page_setup;
            this.mnuFilePageSetup.Name = "mnuFilePageSetup";
            this.mnuFilePageSetup.Size = new System.Drawing.Size(148, 22);
            this.mnuFilePageSetup.Text = "Page Setup";
            this.mnuFilePageSetup.MouseLeave += new System.EventHandler(this.mnuFilePageSetup_MouseLeave);
            this.mnuFilePageSetup.MouseEnter += new System.EventHandler(this.mnuFilePageSetup_MouseEnter);
            this.mnuFilePageSetup.Click += new System.EventHandler(this.mnuFilePageSetup_Click);
            // 
            // mnuFilePrint
            // 
            this.mnuFilePrint.Enabled = false;
            this.mnuFilePrint.Image = global::ShoppingApp.Properties.Resources.print_16;
            this.mnuFilePrint.Name = "mnuFilePrint";
            this.mnuFilePrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.mnuFilePrint.Size = new System.Drawing.Size(148, 22);
            this.mnuFilePrint.Text = "Print";
            this.mnuFilePrint.MouseLeave += new System.EventHandler(this.mnuFilePrint_MouseLeave);
            this.mnuFilePrint.MouseEnter += new System.EventHandler(this.mnuFilePrint_MouseEnter);
            this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // mnuFilePrintPreview
            // 
            this.mnuFilePrintPreview.Enabled = false;
            this.mnuFilePrintPreview.Image = global::ShoppingApp.Properties.Resources.PrintPreview16;
            this.mnuFilePrintPreview.Name = "mnuFilePrintPreview";
            this.mnuFilePrintPreview.Size = new System.Drawing.Size(148, 22);
            this.mnuFilePrintPreview.Text = "Print Preview";
            this.mnuFilePrintPreview.MouseLeave += new System.EventHandler(this.mnuFilePrintPreview_MouseLeave);
            this.mnuFilePrintPreview.MouseEnter += new System.EventHandler(this.mnuFilePrintPreview_MouseEnter);
            this.mnuFilePrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(145, 6);
            // 
            // mnuFileClose
            // 
            this.mnuFileClose.Enabled = false;
            this.mnuFileClose.Name = "mnuFileClose";
            this.mnuFileClose.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.mnuFileClose.Size = new System.Drawing.Size(148, 22);
            this.mnuFileClose.Text = "Close";
            this.mnuFileClose.MouseLeave += new System.EventHandler(this.mnuFileClose_MouseLeave);
            this.mnuFileClose.MouseEnter += new System.EventHandler(this.mnuFileClose_MouseEnter);
            this.mnuFileClose.Click += new System.EventHandler(this.mnuFileClose_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(145, 6);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Size = new System.Drawing.Size(148, 22);
            this.mnuFileExit.Text = "Exit";
            this.mnuFileExit.MouseLeave += new System.EventHandler(this.mnuFileExit_MouseLeave);
            this.mnuFileExit.MouseEnter += new System.EventHandler(this.mnuFileExit_MouseEnter);
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditUndo,
            this.mnuEditRedo,
            this.toolStripMenuItem2,
            this.mnuEditCut,
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.toolStripMenuItem3,
            this.mnuEditDelete,
            this.toolStripMenuItem9,
            this.mnuEditPreferences});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(39, 20);
            this.mnuEdit.Text = "Edit";
            // 
            // mnuEditUndo
            // 
            this.mnuEditUndo.Enabled = false;
            this.mnuEditUndo.Image = global::ShoppingApp.Properties.Resources.undo_16;
            this.mnuEditUndo.Name = "mnuEditUndo";
            this.mnuEditUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.mnuEditUndo.Size = new System.Drawing.Size(144, 22);
            this.mnuEditUndo.Text = "Undo";
            this.mnuEditUndo.MouseLeave += new System.EventHandler(this.mnuEditUndo_MouseLeave);
            this.mnuEditUndo.MouseEnter += new System.EventHandler(this.mnuEditUndo_MouseEnter);
            this.mnuEditUndo.Click += new System.EventHandler(this.mnuEditUndo_Click);
            // 
            // mnuEditRedo
            // 
            this.mnuEditRedo.Enabled = false;
            this.mnuEditRedo.Image = global::ShoppingApp.Properties.Resources.redo_16;
            this.mnuEditRedo.Name = "mnuEditRedo";
            this.mnuEditRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.mnuEditRedo.Size = new System.Drawing.Size(144, 22);
            this.mnuEditRedo.Text = "Redo";
            this.mnuEditRedo.MouseLeave += new System.EventHandler(this.mnuEditRedo_MouseLeave);
            this.mnuEditRedo.MouseEnter += new System.EventHandler(this.mnuEditRedo_MouseEnter);
            this.mnuEditRedo.Click += new System.EventHandler(this.mnuEditRedo_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(141, 6);
            // 
            // mnuEditCut
            // 
            this.mnuEditCut.Enabled = false;
            this.mnuEditCut.Image = global::ShoppingApp.Properties.Resources.cut_16;
            this.mnuEditCut.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.mnuEditCut.Name = "mnuEditCut";
            this.mnuEditCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.mnuEditCut.Size = new System.Drawing.Size(144, 22);
            this.mnuEditCut.Text = "Cut";
            this.mnuEditCut.MouseLeave += new System.EventHandler(this.mnuEditCut_MouseLeave);
            this.mnuEditCut.MouseEnter += new System.EventHandler(this.mnuEditCut_MouseEnter);
            this.mnuEditCut.Click += new System.EventHandler(this.mnuEditCut_Click);
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Enabled = false;
            this.mnuEditCopy.Image = global::ShoppingApp.Properties.Resources.copy_16;
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuEditCopy.Size = new System.Drawing.Size(144, 22);
            this.mnuEditCopy.Text = "Copy";
            this.mnuEditCopy.MouseLeave += new System.EventHandler(this.mnuEditCopy_MouseLeave);
            this.mnuEditCopy.MouseEnter += new System.EventHandler(this.mnuEditCopy_MouseEnter);
            this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
            // 
            // mnuEditPaste
            // 
            this.mnuEditPaste.Enabled = false;
            this.mnuEditPaste.Image = global::ShoppingApp.Properties.Resources.paste_16;
            this.mnuEditPaste.Name = "mnuEditPaste";
            this.mnuEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuEditPaste.Size = new System.Drawing.Size(144, 22);
            this.mnuEditPaste.Text = "Paste";
            this.mnuEditPaste.MouseLeave += new System.EventHandler(this.mnuEditPaste_MouseLeave);
            this.mnuEditPaste.MouseEnter += new System.EventHandler(this.mnuEditPaste_MouseEnter);
            this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(141, 6);
            // 
            // mnuEditDelete
            // 
            this.mnuEditDelete.Enabled = false;
            this.mnuEditDelete.Image = global::ShoppingApp.Properties.Resources.delete_16;
            this.mnuEditDelete.Name = "mnuEditDelete";
            this.mnuEditDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuEditDelete.Size = new System.Drawing.Size(144, 22);
            this.mnuEditDelete.Text = "Delete";
            this.mnuEditDelete.MouseLeave += new System.EventHandler(this.mnuEditDelete_MouseLeave);
            this.mnuEditDelete.MouseEnter += new System.EventHandler(this.mnuEditDelete_MouseEnter);
            this.mnuEditDelete.Click += new System.EventHandler(this.mnuEditDelete_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(141, 6);
            // 
            // mnuEditPreferences
            // 
            this.mnuEditPreferences.Image = global::ShoppingApp.Properties.Resources.applications_16;
            this.mnuEditPreferences.Name = "mnuEditPreferences";
            this.mnuEditPreferences.Size = new System.Drawing.Size(144, 22);
            this.mnuEditPreferences.Text = "Preferences";
            this.mnuEditPreferences.MouseLeave += new System.EventHandler(this.mnuEditPreferences_MouseLeave);
            this.mnuEditPreferences.MouseEnter += new System.EventHandler(this.mnuEditPreferences_MouseEnter);
            this.mnuEditPreferences.Click += new System.EventHandler(this.mnuEditPreferences_Click);
            // 
            // mnuInsert
            // 
            this.mnuInsert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInsertInsertItem,
            this.mnuListChooseRecurringLists,
            this.mnuListRename});
            this.mnuInsert.Name = "mnuInsert";
            this.mnuInsert.Size = new System.Drawing.Size(37, 20);
            this.mnuInsert.Text = "List";
            // 
            // mnuInsertInsertItem
            // 
            this.mnuInsertInsertItem.Enabled = false;
            this.mnuInsertInsertItem.Name = "mnuInsertInsertItem";
            this.mnuInsertInsertItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.I)));
            this.mnuInsertInsertItem.Size = new System.Drawing.Size(235, 22);
            this.mnuInsertInsertItem.Text = "Insert Item";
            this.mnuInsertInsertItem.MouseLeave += new System.EventHandler(this.mnuInsertInsertItem_MouseLeave);
            this.mnuInsertInsertItem.MouseEnter += new System.EventHandler(this.mnuInsertInsertItem_MouseEnter);
            this.mnuInsertInsertItem.Click += new System.EventHandler(this.mnuInsertInsertItem_Click);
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
            // mnuListRename
            // 
            this.mnuListRename.Enabled = false;
            this.mnuListRename.Name = "mnuListRename";
            this.mnuListRename.Size = new System.Drawing.Size(235, 22);
            this.mnuListRename.Text = "Rename";
            this.mnuListRename.MouseLeave += new System.EventHandler(this.mnuListRename_MouseLeave);
            this.mnuListRename.MouseEnter += new System.EventHandler(this.mnuListRename_MouseEnter);
            this.mnuListRename.Click += new System.EventHandler(this.mnuListRename_Click);
            // 
            // mnuCreate
            // 
            this.mnuCreate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCreateItem,
            this.mnuCreateCategory});
            this.mnuCreate.Name = "mnuCreate";
            this.mnuCreate.Size = new System.Drawing.Size(53, 20);
            this.mnuCreate.Text = "Create";
            // 
            // mnuCreateItem
            // 
            this.mnuCreateItem.Image = global::ShoppingApp.Properties.Resources.Item;
            this.mnuCreateItem.Name = "mnuCreateItem";
            this.mnuCreateItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.mnuCreateItem.Size = new System.Drawing.Size(196, 22);
            this.mnuCreateItem.Text = "Item";
            this.mnuCreateItem.MouseLeave += new System.EventHandler(this.mnuCreateItem_MouseLeave);
            this.mnuCreateItem.MouseEnter += new System.EventHandler(this.mnuCreateItem_MouseEnter);
            this.mnuCreateItem.Click += new System.EventHandler(this.mnuCreateItem_Click);
            // 
            // mnuCreateCategory
            // 
            this.mnuCreateCategory.Image = global::ShoppingApp.Properties.Resources.Categories;
            this.mnuCreateCategory.Name = "mnuCreateCategory";
            this.mnuCreateCategory.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
            this.mnuCreateCategory.Size = new System.Drawing.Size(196, 22);
            this.mnuCreateCategory.Text = "Category";
            this.mnuCreateCategory.MouseLeave += new System.EventHandler(this.mnuCreateCategory_MouseLeave);
            this.mnuCreateCategory.MouseEnter += new System.EventHandler(this.mnuCreateCategory_MouseEnter);
            this.mnuCreateCategory.Click += new System.EventHandler(this.mnuCreateCategory_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewShoppingLists,
            this.mnuViewRecurringLists,
            this.toolStripMenuItem4,
            this.mnuViewItems,
            this.mnuViewCategories});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(44, 20);
            this.mnuView.Text = "View";
            // 
            // mnuViewShoppingLists
            // 
            this.mnuViewShoppingLists.Enabled = false;
            this.mnuViewShoppingLists.Image = global::ShoppingApp.Properties.Resources.ShoppingList;
            this.mnuViewShoppingLists.Name = "mnuViewShoppingLists";
            this.mnuViewShoppingLists.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.mnuViewShoppingLists.Size = new System.Drawing.Size(224, 22);
            this.mnuViewShoppingLists.Text = "Shopping List";
            this.mnuViewShoppingLists.MouseLeave += new System.EventHandler(this.mnuViewShoppingLists_MouseLeave);
            this.mnuViewShoppingLists.MouseEnter += new System.EventHandler(this.mnuViewShoppingLists_MouseEnter);
            this.mnuViewShoppingLists.Click += new System.EventHandler(this.mnuViewShoppingLists_Click);
            // 
            // mnuViewRecurringLists
            // 
            this.mnuViewRecurringLists.Image = global::ShoppingApp.Properties.Resources.RecurringLists;
            this.mnuViewRecurringLists.Name = "mnuViewRecurringLists";
            this.mnuViewRecurringLists.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.R)));
            this.mnuViewRecurringLists.Size = new System.Drawing.Size(224, 22);
            this.mnuViewRecurringLists.Text = "Recurring Lists";
            this.mnuViewRecurringLists.MouseLeave += new System.EventHandler(this.mnuViewRecurringLists_MouseLeave);
            this.mnuViewRecurringLists.MouseEnter += new System.EventHandler(this.mnuViewRecurringLists_MouseEnter);
            this.mnuViewRecurringLists.Click += new System.EventHandler(this.mnuViewRecurringLists_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(221, 6);
            // 
            // mnuViewItems
            // 
            this.mnuViewItems.Checked = true;
            this.mnuViewItems.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuViewItems.Name = "mnuViewItems";
            this.mnuViewItems.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.I)));
            this.mnuViewItems.Size = new System.Drawing.Size(224, 22);
            this.mnuViewItems.Text = "Items";
            this.mnuViewItems.MouseLeave += new System.EventHandler(this.mnuViewItems_MouseLeave);
            this.mnuViewItems.MouseEnter += new System.EventHandler(this.mnuViewItems_MouseEnter);
            this.mnuViewItems.Click += new System.EventHandler(this.mnuViewItems_Click);
            // 
            // mnuViewCategories
            // 
            this.mnuViewCategories.Checked = true;
            this.mnuViewCategories.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuViewCategories.Name = "mnuViewCategories";
            this.mnuViewCategories.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
            this.mnuViewCategories.Size = new System.Drawing.Size(224, 22);
            this.mnuViewCategories.Text = "Categories";
            this.mnuViewCategories.MouseLeave += new System.EventHandler(this.mnuViewCategories_MouseLeave);
            this.mnuViewCategories.MouseEnter += new System.EventHandler(this.mnuViewCategories_MouseEnter);
            this.mnuViewCategories.Click += new System.EventHandler(this.mnuViewCategories_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpContents,
            this.toolStripMenuItem5,
            this.mnuHelpRegister,
            this.mnuHelpDonate,
            this.mnuHelpCheckForUpdates,
            this.mnuHelpAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(44, 20);
            this.mnuHelp.Text = "Help";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.Image = global::ShoppingApp.Properties.Resources.Help16;
            this.mnuHelpContents.Name = "mnuHelpContents";
            this.mnuHelpContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuHelpContents.Size = new System.Drawing.Size(173, 22);
            this.mnuHelpContents.Text = "Contents";
            this.mnuHelpContents.MouseLeave += new System.EventHandler(this.mnuHelpContents_MouseLeave);
            this.mnuHelpContents.MouseEnter += new System.EventHandler(this.mnuHelpContents_MouseEnter);
            this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(170, 6);
            // 
            // mnuHelpRegister
            // 
            this.mnuHelpRegister.Name = "mnuHelpRegister";
            this.mnuHelpRegister.Size = new System.Drawing.Size(173, 22);
            this.mnuHelpRegister.Text = "Register";
            this.mnuHelpRegister.Visible = false;
            this.mnuHelpRegister.MouseLeave += new System.EventHandler(this.mnuHelpRegister_MouseLeave);
            this.mnuHelpRegister.MouseEnter += new System.EventHandler(this.mnuHelpRegister_MouseEnter);
            this.mnuHelpRegister.Click += new System.EventHandler(this.mnuHelpRegister_Click);
            // 
            // mnuHelpDonate
            // 
            this.mnuHelpDonate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuHelpDonate.Image = global::ShoppingApp.Properties.Resources.PayPal_logo_100x45_1_;
            this.mnuHelpDonate.Name = "mnuHelpDonate";
            this.mnuHelpDonate.Size = new System.Drawing.Size(173, 22);
            this.mnuHelpDonate.Text = "Donate";
            this.mnuHelpDonate.MouseLeave += new System.EventHandler(this.mnuHelpDonate_MouseLeave);
            this.mnuHelpDonate.MouseEnter += new System.EventHandler(this.mnuHelpDonate_MouseEnter);
            this.mnuHelpDonate.Click += new System.EventHandler(this.mnuHelpDonate_Click);
            // 
            // mnuHelpCheckForUpdates
            // 
            this.mnuHelpCheckForUpdates.Name = "mnuHelpCheckForUpdates";
            this.mnuHelpCheckForUpdates.Size = new System.Drawing.Size(173, 22);
            this.mnuHelpCheckForUpdates.Text = "Check For Updates";
            this.mnuHelpCheckForUpdates.MouseLeave += new System.EventHandler(this.mnuHelpCheckForUpdates_MouseLeave);
            this.mnuHelpCheckForUpdates.MouseEnter += new System.EventHandler(this.mnuHelpCheckForUpdates_MouseEnter);
            this.mnuHelpCheckForUpdates.Click += new System.EventHandler(this.mnuHelpCheckForUpdates_Click);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(173, 22);
            this.mnuHelpAbout.Text = "About";
            this.mnuHelpAbout.MouseLeave += new System.EventHandler(this.mnuHelpAbout_MouseLeave);
            this.mnuHelpAbout.MouseEnter += new System.EventHandler(this.mnuHelpAbout_MouseEnter);
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // kscMain
            // 
            this.kscMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.kscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kscMain.Location = new System.Drawing.Point(0, 0);
            this.kscMain.Name = "kscMain";
            // 
            // kscMain.Panel1
            // 
            this.kscMain.Panel1.Controls.Add(this.kscLeft);
            // 
            // kscMain.Panel2
            // 
            this.kscMain.Panel2.Controls.Add(this.khgShoppingListView);
            this.kscMain.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.kscMain.Size = new System.Drawing.Size(745, 276);
            this.kscMain.SplitterDistance = 302;
            this.kscMain.TabIndex = 2;
            this.kscMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.kscMain_SplitterMoved);
            // 
            // kscLeft
            // 
            this.kscLeft.Cursor = System.Windows.Forms.Cursors.Default;
            this.kscLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kscLeft.Location = new System.Drawing.Point(0, 0);
            this.kscLeft.Name = "kscLeft";
            this.kscLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // kscLeft.Panel1
            // 
            this.kscLeft.Panel1.Controls.Add(this.khgListExplorer);
            // 
            // kscLeft.Panel2
            // 
            this.kscLeft.Panel2.Controls.Add(this.khgCategoryExplorer);
            this.kscLeft.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.kscLeft.Size = new System.Drawing.Size(302, 276);
            this.kscLeft.SplitterDistance = 152;
            this.kscLeft.TabIndex = 0;
            this.kscLeft.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.kscLeft_SplitterMoved);
            // 
            // khgListExplorer
            // 
            this.khgListExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgListExplorer.Location = new System.Drawing.Point(0, 0);
            this.khgListExplorer.Name = "khgListExplorer";
            // 
            // khgListExplorer.Panel
            // 
            this.khgListExplorer.Panel.Controls.Add(this.global_item_view);
            this.khgListExplorer.Panel.Controls.Add(this.tabTemp);
            this.khgListExplorer.Size = new System.Drawing.Size(302, 152);
            this.khgListExplorer.TabIndex = 0;
            this.khgListExplorer.Text = "Items";
            this.khgListExplorer.ValuesPrimary.Description = "";
            this.khgListExplorer.ValuesPrimary.Heading = "Items";
            this.khgListExplorer.ValuesPrimary.Image = global::ShoppingApp.Properties.Resources.Item;
            this.khgListExplorer.ValuesSecondary.Description = "";
            this.khgListExplorer.ValuesSecondary.Heading = "";
            this.khgListExplorer.ValuesSecondary.Image = null;
            // 
            // global_item_view
            // 
            this.global_item_view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.global_item_view.Location = new System.Drawing.Point(0, 0);
            this.global_item_view.Name = "global_item_view";
            this.global_item_view.Size = new System.Drawing.Size(300, 117);
            this.global_item_view.TabIndex = 0;
            // 
            // tabTemp
            // 
            this.tabTemp.Controls.Add(this.tabPage1);
            this.tabTemp.Controls.Add(this.tabPage2);
            this.tabTemp.Location = new System.Drawing.Point(0, 0);
            this.tabTemp.Name = "tabTemp";
            this.tabTemp.SelectedIndex = 0;
            this.tabTemp.Size = new System.Drawing.Size(139, 45);
            this.tabTemp.TabIndex = 1;
            this.tabTemp.Visible = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(131, 19);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "List Explorer";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(131, 19);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Global Items";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // khgCategoryExplorer
            // 
            this.khgCategoryExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgCategoryExplorer.Location = new System.Drawing.Point(0, 0);
            this.khgCategoryExplorer.Name = "khgCategoryExplorer";
            // 
            // khgCategoryExplorer.Panel
            // 
            this.khgCategoryExplorer.Panel.Controls.Add(this.category_list_view);
            this.khgCategoryExplorer.Size = new System.Drawing.Size(302, 119);
            this.khgCategoryExplorer.TabIndex = 0;
            this.khgCategoryExplorer.Text = "Categories";
            this.khgCategoryExplorer.ValuesPrimary.Description = "";
            this.khgCategoryExplorer.ValuesPrimary.Heading = "Categories";
            this.khgCategoryExplorer.ValuesPrimary.Image = global::ShoppingApp.Properties.Resources.Categories;
            this.khgCategoryExplorer.ValuesSecondary.Description = "";
            this.khgCategoryExplorer.ValuesSecondary.Heading = "Shows existing categorys and allows new ones to be added.";
            this.khgCategoryExplorer.ValuesSecondary.Image = null;
            // 
            // category_list_view
            // 
            this.category_list_view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.category_list_view.Location = new System.Drawing.Point(0, 0);
            this.category_list_view.Name = "category_list_view";
            this.category_list_view.Size = new System.Drawing.Size(300, 66);
            this.category_list_view.TabIndex = 0;
            // 
            // khgShoppingListView
            // 
            this.khgShoppingListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khgShoppingListView.Location = new System.Drawing.Point(0, 0);
            this.khgShoppingListView.Name = "khgShoppingListView";
            // 
            // khgShoppingListView.Panel
            // 
            this.khgShoppingListView.Panel.Controls.Add(this.tabbed_list_view);
            this.khgShoppingListView.Size = new System.Drawing.Size(438, 276);
            this.khgShoppingListView.TabIndex = 0;
            this.khgShoppingListView.Text = "List View";
            this.khgShoppingListView.ValuesPrimary.Description = "";
            this.khgShoppingListView.ValuesPrimary.Heading = "List View";
            this.khgShoppingListView.ValuesPrimary.Image = global::ShoppingApp.Properties.Resources.List;
            this.khgShoppingListView.ValuesSecondary.Description = "";
            this.khgShoppingListView.ValuesSecondary.Heading = "Provides a current view of your shopping list.";
            this.khgShoppingListView.ValuesSecondary.Image = null;
            // 
            // tabbed_list_view
            // 
            this.tabbed_list_view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabbed_list_view.Location = new System.Drawing.Point(0, 0);
            this.tabbed_list_view.Name = "tabbed_list_view";
            this.tabbed_list_view.Size = new System.Drawing.Size(436, 223);
            this.tabbed_list_view.TabIndex = 0;
            // 
            // sfdNewList
            // 
            this.sfdNewList.Filter = "Shopping List Files|*.lst";
            // 
            // ofdOpenList
            // 
            this.ofdOpenList.Filter = "Shopping List Files|*.lst";
            // 
            // spcToolbarMain
            // 
            this.spcToolbarMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcToolbarMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcToolbarMain.IsSplitterFixed = true;
            this.spcToolbarMain.Location = new System.Drawing.Point(0, 24);
            this.spcToolbarMain.Name = "spcToolbarMain";
            this.spcToolbarMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcToolbarMain.Panel1
            // 
            this.spcToolbarMain.Panel1.Controls.Add(this.tspMain);
            this.spcToolbarMain.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.spcToolbarMain_Panel1_Paint);
            // 
            // spcToolbarMain.Panel2
            // 
            this.spcToolbarMain.Panel2.Controls.Add(this.kscMain);
            this.spcToolbarMain.Size = new System.Drawing.Size(745, 302);
            this.spcToolbarMain.SplitterDistance = 25;
            this.spcToolbarMain.SplitterWidth = 1;
            this.spcToolbarMain.TabIndex = 5;
            // 
            // tspMain
            // 
            this.tspMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tspMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.toolStripSeparator1,
            this.tsbPrint,
            this.tsbPrintPreview,
            this.toolStripSeparator3,
            this.tsbCut,
            this.tsbCopy,
            this.tsbPaste,
            this.toolStripSeparator4,
            this.tsbUndo,
            this.tsbRedo});
            this.tspMain.Location = new System.Drawing.Point(0, 0);
            this.tspMain.Name = "tspMain";
            this.tspMain.Size = new System.Drawing.Size(745, 25);
            this.tspMain.TabIndex = 0;
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = global::ShoppingApp.Properties.Resources.ShoppingList;
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(23, 22);
            this.tsbNew.Text = "New";
            this.tsbNew.MouseLeave += new System.EventHandler(this.tsbNew_MouseLeave);
            this.tsbNew.MouseEnter += new System.EventHandler(this.tsbNew_MouseEnter);
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = global::ShoppingApp.Properties.Resources.folder_open_16;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbOpen.Text = "Open";
            this.tsbOpen.MouseLeave += new System.EventHandler(this.tsbOpen_MouseLeave);
            this.tsbOpen.MouseEnter += new System.EventHandler(this.tsbOpen_MouseEnter);
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Enabled = false;
            this.tsbSave.Image = global::ShoppingApp.Properties.Resources.Save;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "Save";
            this.tsbSave.MouseLeave += new System.EventHandler(this.tsbSave_MouseLeave);
            this.tsbSave.MouseEnter += new System.EventHandler(this.tsbSave_MouseEnter);
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Enabled = false;
            this.tsbPrint.Image = global::ShoppingApp.Properties.Resources.print_16;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(23, 22);
            this.tsbPrint.Text = "Print";
            this.tsbPrint.MouseLeave += new System.EventHandler(this.tsbPrint_MouseLeave);
            this.tsbPrint.MouseEnter += new System.EventHandler(this.tsbPrint_MouseEnter);
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbPrintPreview
            // 
            this.tsbPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrintPreview.Enabled = false;
            this.tsbPrintPreview.Image = global::ShoppingApp.Properties.Resources.PrintPreview16;
            this.tsbPrintPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrintPreview.Name = "tsbPrintPreview";
            this.tsbPrintPreview.Size = new System.Drawing.Size(23, 22);
            this.tsbPrintPreview.Text = "Print Preview";
            this.tsbPrintPreview.MouseLeave += new System.EventHandler(this.tsbPrintPreview_MouseLeave);
            this.tsbPrintPreview.MouseEnter += new System.EventHandler(this.tsbPrintPreview_MouseEnter);
            this.tsbPrintPreview.Click += new System.EventHandler(this.tsbPrintPreview_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCut
            // 
            this.tsbCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCut.Enabled = false;
            this.tsbCut.Image = global::ShoppingApp.Properties.Resources.cut_16;
            this.tsbCut.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tsbCut.Name = "tsbCut";
            this.tsbCut.Size = new System.Drawing.Size(23, 22);
            this.tsbCut.Text = "Cut";
            this.tsbCut.MouseLeave += new System.EventHandler(this.tsbCut_MouseLeave);
            this.tsbCut.MouseEnter += new System.EventHandler(this.tsbCut_MouseEnter);
            this.tsbCut.Click += new System.EventHandler(this.tsbCut_Click);
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopy.Enabled = false;
            this.tsbCopy.Image = global::ShoppingApp.Properties.Resources.copy_16;
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Black;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbCopy.Text = "Copy";
            this.tsbCopy.MouseLeave += new System.EventHandler(this.tsbCopy_MouseLeave);
            this.tsbCopy.MouseEnter += new System.EventHandler(this.tsbCopy_MouseEnter);
            this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
            // 
            // tsbPaste
            // 
            this.tsbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPaste.Enabled = false;
            this.tsbPaste.Image = global::ShoppingApp.Properties.Resources.paste_16;
            this.tsbPaste.ImageTransparentColor = System.Drawing.Color.Black;
            this.tsbPaste.Name = "tsbPaste";
            this.tsbPaste.Size = new System.Drawing.Size(23, 22);
            this.tsbPaste.Text = "Paste";
            this.tsbPaste.MouseLeave += new System.EventHandler(this.tsbPaste_MouseLeave);
            this.tsbPaste.MouseEnter += new System.EventHandler(this.tsbPaste_MouseEnter);
            this.tsbPaste.Click += new System.EventHandler(this.tsbPaste_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbUndo
            // 
            this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndo.Enabled = false;
            this.tsbUndo.Image = global::ShoppingApp.Properties.Resources.undo_16;
            this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(23, 22);
            this.tsbUndo.Text = "Undo";
            this.tsbUndo.MouseLeave += new System.EventHandler(this.tsbUndo_MouseLeave);
            this.tsbUndo.MouseEnter += new System.EventHandler(this.tsbUndo_MouseEnter);
            this.tsbUndo.Click += new System.EventHandler(this.tsbUndo_Click);
            // 
            // tsbRedo
            // 
            this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRedo.Enabled = false;
            this.tsbRedo.Image = global::ShoppingApp.Properties.Resources.redo_16;
            this.tsbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRedo.Name = "tsbRedo";
            this.tsbRedo.Size = new System.Drawing.Size(23, 22);
            this.tsbRedo.Text = "Redo";
            this.tsbRedo.MouseLeave += new System.EventHandler(this.tsbRedo_MouseLeave);
            this.tsbRedo.MouseEnter += new System.EventHandler(this.tsbRedo_MouseEnter);
            this.tsbRedo.Click += new System.EventHandler(this.tsbRedo_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // lblGenericStatus
            // 
            this.lblGenericStatus.Name = "lblGenericStatus";
            this.lblGenericStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // stsMain
            // 
            this.stsMain.Location = new System.Drawing.Point(0, 304);
            this.stsMain.Name = "stsMain";
            this.stsMain.Size = new System.Drawing.Size(745, 22);
            this.stsMain.TabIndex = 6;
            // 
            // frmShoppingApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 326);
            this.Controls.Add(this.spcToolbarMain);
            this.Controls.Add(this.stsMain);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.Name = "frmShoppingApp";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmShoppingApp_Load);
            this.SizeChanged += new System.EventHandler(this.frmShoppingApp_SizeChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmShoppingApp_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmShoppingApp_FormClosing);
            this.LocationChanged += new System.EventHandler(this.frmShoppingApp_LocationChanged);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kscMain.Panel1)).EndInit();
            this.kscMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kscMain.Panel2)).EndInit();
            this.kscMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kscMain)).EndInit();
            this.kscMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kscLeft.Panel1)).EndInit();
            this.kscLeft.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kscLeft.Panel2)).EndInit();
            this.kscLeft.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kscLeft)).EndInit();
            this.kscLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgListExplorer.Panel)).EndInit();
            this.khgListExplorer.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgListExplorer)).EndInit();
            this.khgListExplorer.ResumeLayout(false);
            this.tabTemp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgCategoryExplorer.Panel)).EndInit();
            this.khgCategoryExplorer.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgCategoryExplorer)).EndInit();
            this.khgCategoryExplorer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgShoppingListView.Panel)).EndInit();
            this.khgShoppingListView.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgShoppingListView)).EndInit();
            this.khgShoppingListView.ResumeLayout(false);
            this.spcToolbarMain.Panel1.ResumeLayout(false);
            this.spcToolbarMain.Panel1.PerformLayout();
            this.spcToolbarMain.Panel2.ResumeLayout(false);
            this.spcToolbarMain.ResumeLayout(false);
            this.tspMain.ResumeLayout(false);
            this.tspMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
