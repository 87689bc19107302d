/*
 * Runs the main window: it loads settings and data, routes menu and toolbar commands to the list
 * file operations, and keeps the UI in step with events from the shared ShoppingHost. The
 * constructor loads settings and opens the database. Initialise then creates the dialogs,
 * registers this form and the child views as listeners, loads categories, items and recurring
 * lists, and restores the saved layout. Commands go from the handlers into the private New, Open,
 * Save, SaveAs and CloseShoppingList helpers, which call FileManager and announce changes through
 * the sink. The host then calls the listener methods here, which update enabled states, the title
 * and the undo/redo labels. Every path that replaces or closes the open list first runs
 * ValidateOpenList so unsaved changes can be saved.
 */
namespace ShoppingApp
{
    using ListItUpdater;
    using MiscUtils;
    using Shopping.Central.Core;
    using Shopping.DataAccess.Access;
    using Shopping.DataAccess.XML;
    using Shopping.MiscUtils;
    using Shopping.Settings;
    using Shopping.Structures;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    
    public partial class frmShoppingApp : Form, IShoppingListener, IItemListener, IUndoStatusListener, IPreferencesListener, IFileStatusListener, IRecurringListListener, IApplicationListener, ICategoryListener
    {
        /// <summary>
        /// Maps each drop-down item under Recent Files to its RecentFileEntry so the click handler
        /// can find the file; it is rebuilt together with the menu whenever the list changes.
        /// </summary>
        private Hashtable htRecentEntries = new Hashtable();

        /// <summary>
        /// The order matters: Initialise reads settings such as AppName, the window bounds and
        /// RecentFileLength, and the data loaders need the open database connection.
        /// </summary>
        public frmShoppingApp()
        {

            // Load any previously saved setting before any initialising starts.
            GlobalSettings.LoadSettings();

            // Open a connection to the database.
            AccessConnection.OpenDatabaseConnection();

            // Controls must exist before Initialise registers them as listeners and reads their
            // state.
            InitializeComponent();
            SplashScreen.Show();
            Initialise();
            SplashScreen.Hide();
        }

        /// <summary>
        /// Builds the runtime objects in dependency order: dialogs, then the event host and
        /// listener registrations, then data loading, then recent files and the restored window
        /// layout.
        /// </summary>
        private void Initialise()
        {
            this.Text = GlobalSettings.AppName;

            // Initialise all editing windows
            SplashScreen.SetStatus("Loading application windows...");
            // The dialogs are created before the host exists because they are registered as
            // listeners just below.
            add_item_wizard = new frmAddItemWizard();
            item_manager = new frmItemManager();
            choose_recurring_lists = new frmChooseRecurringLists();
            create_item = new frmCreateItem();
            create_category = new frmCreateCategory();
            preferences = new frmPreferences();

            // Initialise event handling mechanism.
            SplashScreen.SetStatus("Loading event mechanism...");
            host = new ShoppingHost();
            host.SetMainGraphicsThreadControl(this);

            // No recurring list is selected at start, and the shopping-list tab is assumed active;
            // TabSelected and the Rename handler read both values.
            selectedRecurringList = null;

            selectedTab = ListTab.ShoppingList;

            // Inherited interface events from components that require to know when main events occur.
            host.AddShoppingListener(this);
            // The same objects are registered with several listener kinds, so one event from the
            // host can update the form, the wizard, the views and the dialogs.
            host.AddShoppingListener(add_item_wizard);
            host.AddShoppingListener(global_item_view);
            host.AddShoppingListener(choose_recurring_lists);
            host.AddShoppingListener(tabbed_list_view);
            host.AddShoppingListener(category_list_view);
            host.AddShoppingListener(preferences);

            // Register the recurring list ready for events.
            host.AddRecurringListListener(tabbed_list_view);
            host.AddRecurringListListener(choose_recurring_lists);
            host.AddRecurringListListener(global_item_view);
            host.AddRecurringListListener(add_item_wizard);
            host.AddRecurringListListener(this);
            // The tabbed list view also receives the host itself, not just listener callbacks.
            tabbed_list_view.SetHost(host);

            host.AddItemListener(this);
            host.AddItemListener(item_manager);
            host.AddItemListener(global_item_view);
            host.AddItemListener(tabbed_list_view);

            host.AddCategoryListener(category_list_view);
            host.AddCategoryListener(add_item_wizard);
            host.AddCategoryListener(create_item);
            host.AddCategoryListener(create_category);
            host.AddCategoryListener(preferences);
            host.AddCategoryListener(this);
            host.AddCategoryListener(global_item_view);

            host.AddUndoStatusListener(this);

            host.AddPreferencesListener(this);
            host.AddPreferencesListener(tabbed_list_view);

            host.AddFileStatusListener(this);

            host.AddProgressListener(stsMain);

            host.AddApplicationListener(this);
            host.AddApplicationListener(global_item_view);
            host.AddApplicationListener(add_item_wizard);
            host.AddApplicationListener(tabbed_list_view);

            // Load global persistent data
            SplashScreen.SetStatus("Loading global data...");
            // Both loaders and the file manager are built with the sink, so it must already have
            // been set through SetSink at this point.
            xml_data_loader = new XMLDataLoader(sink);
            data_loader = new AccessDataLoader(sink);

            file_manager = new FileManager(sink);

            // This raises a preferences update before any data is loaded. If it reaches
            // PreferencesUpdated here, recent_file_list is still null, which is why that method
            // checks it, and file_manager already exists for its auto-save call.
            sink.PreferencesUpdated(null);

            // Data loads in the order categories, items, recurring lists.
            data_loader.LoadCategories();

            data_loader.LoadItems();
            data_loader.LoadRecurringLists();

            // Initialise the print manager
            print_manager = new PrintManager();

            // The recent-file list is sized from settings, and the Recent Files menu is built from
            // it straight away.
            recent_file_list = new RecentFileList(GlobalSettings.RecentFileLength);
            PopulateRecentFileList();

            // Initialise position and selection state.
            store_gui_settings = false;

            // The designer sets WindowState to Maximized. If store_gui_settings were true here,
            // the move and resize events from these assignments would write Maximized = true into
            // GlobalSettings before the saved flag is read just below.
            this.Left = GlobalSettings.Left;
            this.Top = GlobalSettings.Top;
            this.Width = GlobalSettings.Width;
            this.Height = GlobalSettings.Height;

            if (GlobalSettings.Maximized == true)
                WindowState = FormWindowState.Maximized;
            else
                WindowState = FormWindowState.Normal;

            // Panel visibility is restored from settings, and UpdatePanels collapses the split
            // panels to match.
            mnuViewItems.Checked = GlobalSettings.ItemSectionVisible;
            mnuViewCategories.Checked = GlobalSettings.CategorySectionVisible;
            UpdatePanels();

            // From here on, moves, resizes and splitter drags are saved.
            store_gui_settings = true;

            // set to null so no active selected item
            selection_element = null;

            // This event is always called after all events are complete. Allows you to check the state of the system.
            Application.Idle += new EventHandler(Application_Idle);

            // Store status bar text for all menu items
            status_text_store = new StatusTextStore();
            StoreStatusMessages();
        }

        /// <summary>
        /// If LoadRecentFile is on and a recent entry exists, the newest entry (index 0) is
        /// reopened when the file still exists; otherwise a new list named like "List for " plus
        /// today's long date is created. ExternalOpen does nothing when the file's extension does
        /// not match GlobalSettings.Extension, and in that case no list is opened.
        /// </summary>
        private void OpenDefaultList()
        {
            if (GlobalSettings.LoadRecentFile && recent_file_list.RecentFileCount > 0)
            {
                RecentFileEntry rfe = recent_file_list.GetRecentFileAt(0);

                if (File.Exists(rfe.Filename))
                    ExternalOpen(rfe.Filename);
                else
                    New("List for " + DateTime.Now.ToString("D"));
            }
            else
                New("List for " + DateTime.Now.ToString("D"));
        }

        /// <summary>
        /// StoreMessage registers one text for both a menu item and its toolbar button, so hovering
        /// either shows the same status text; StoreMenuItemMessage registers menu-only items.
        /// </summary>
        private void StoreStatusMessages()
        {
            status_text_store.StoreMessage(mnuFileNew, tsbNew, "Creates a new shopping list.");
            status_text_store.StoreMessage(mnuFileOpen, tsbOpen, "Loads an existing shopping list from file.");
            status_text_store.StoreMenuItemMessage(mnuFileRecent, "Provides quick access to the most recently accessed files.");
            status_text_store.StoreMessage(mnuFileSave, tsbSave, "Saves the current list to disk if it already exists on disk or allows filename and location to be chosen.");
            status_text_store.StoreMenuItemMessage(mnuFilePageSetup, "Allows printer page orientation and size to be selected.");
            status_text_store.StoreMessage(mnuFilePrint, tsbPrint, "Allows printer to be selected before printing the shopping list.");
            status_text_store.StoreMessage(mnuFilePrintPreview, tsbPrintPreview, "Allows list to be previewed before it is printed.");
            status_text_store.StoreMenuItemMessage(mnuFileClose, "Closes the current shopping list whilst keeping the application open.");
            status_text_store.StoreMenuItemMessage(mnuFileExit, "Closes any open shopping list before closing down the application.");

            status_text_store.StoreMessage(mnuEditUndo, tsbUndo, "Undoes the most recent action.");
            status_text_store.StoreMessage(mnuEditRedo, tsbRedo, "Redoes the most recent action that has previously been undone.");
            status_text_store.StoreMessage(mnuEditCut, tsbCut, "Deletes the selection and puts it on the clipboard.");
            status_text_store.StoreMessage(mnuEditCopy, tsbCopy, "Puts the selection on the clipboard.");
            status_text_store.StoreMessage(mnuEditPaste, tsbPaste, "Pastes the selection from the clipboard.");
            status_text_store.StoreMenuItemMessage(mnuEditDelete, "Deletes the selection.");
            status_text_store.StoreMenuItemMessage(mnuEditPreferences, "Allows user application preferences to be edited.");

            status_text_store.StoreMenuItemMessage(mnuInsertInsertItem, "Allows multiple list items to be inserted via a wizard.");
            status_text_store.StoreMenuItemMessage(mnuListChooseRecurringLists, "Allows one-click selection and deselection of existing recurring lists to include or exclude from the main list.");
            status_text_store.StoreMenuItemMessage(mnuListRename, "Allows the selected list to be renamed.");

            status_text_store.StoreMenuItemMessage(mnuCreateItem, "Creates a new item with custom category and barcode information.");
            status_text_store.StoreMenuItemMessage(mnuCreateCategory, "Creates a new category for classifying items.");

            status_text_store.StoreMenuItemMessage(mnuViewShoppingLists, "Displays the main shopping list view.");
            status_text_store.StoreMenuItemMessage(mnuViewRecurringLists, "Displays the recurring list view.");
            status_text_store.StoreMenuItemMessage(mnuViewItems, "Shows or hides the item view.");
            status_text_store.StoreMenuItemMessage(mnuViewCategories, "Shows or hides the category view.");

            status_text_store.StoreMenuItemMessage(mnuHelpContents, "Provides details about the operation of the application.");
            status_text_store.StoreMenuItemMessage(mnuHelpRegister, "Allows registration of the product to be fully licensed.");
            status_text_store.StoreMenuItemMessage(mnuHelpCheckForUpdates, "Checks for a newer version of ListIt and allows you to download and update your software.");
            status_text_store.StoreMenuItemMessage(mnuHelpDonate, "Allows you to donate an amount of your choice to the ListIt project.");
            status_text_store.StoreMenuItemMessage(mnuHelpAbout, "Provides version and license information about the software.");
        }

        // Toolstrip event handlers
        #region ToolStripEvents

        // File Menu Events

        #region Menu Events 

        // File
        private void mnuFileNew_MouseEnter(object sender, EventArgs e)
        {
            // Hovering a command shows its stored description through the sink's text update, and
            // the matching MouseLeave clears it with an empty string.
            sink.TextUpdated(status_text_store.GetMessage(mnuFileNew), null);
        }
        private void mnuFileNew_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuFileOpen_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuFileOpen), null);
        }
        private void mnuFileOpen_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuFileRecent_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuFileRecent), null);
        }
        private void mnuFileRecent_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuFileSave_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuFileSave), null);
        }
        private void mnuFileSave_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuFileSaveAs_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuFileSaveAs), null);
        }
        private void mnuFileSaveAs_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuFilePageSetup_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuFilePageSetup), null);
        }
        private void mnuFilePageSetup_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuFilePrint_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuFilePrint), null);
        }
        private void mnuFilePrint_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuFilePrintPreview_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuFilePrintPreview), null);
        }
        private void mnuFilePrintPreview_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuFileClose_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuFileClose), null);
        }
        private void mnuFileClose_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuFileExit_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuFileExit), null);
        }
        private void mnuFileExit_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }

        // Edit
        private void mnuEditUndo_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuEditUndo), null);
        }
        private void mnuEditUndo_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuEditRedo_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuEditRedo), null);
        }
        private void mnuEditRedo_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuEditCut_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuEditCut), null);
        }
        private void mnuEditCut_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuEditCopy_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuEditCopy), null);
        }
        private void mnuEditCopy_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuEditPaste_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuEditPaste), null);
        }
        private void mnuEditPaste_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuEditDelete_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuEditDelete), null);
        }
        private void mnuEditDelete_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuEditPreferences_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuEditPreferences), null);
        }
        private void mnuEditPreferences_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }

        // List
        private void mnuInsertInsertItem_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuInsertInsertItem), null);
        }
        private void mnuInsertInsertItem_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuListChooseRecurringLists_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuListChooseRecurringLists), null);
        }
        private void mnuListChooseRecurringLists_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuListRename_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuListRename), null);
        }
        private void mnuListRename_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }

        // Create
        private void mnuCreateItem_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuCreateItem), null);
        }
        private void mnuCreateItem_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuCreateCategory_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuCreateCategory), null);
        }
        private void mnuCreateCategory_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }

        // View
        private void mnuViewShoppingLists_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuViewShoppingLists), null);
        }
        private void mnuViewShoppingLists_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuViewRecurringLists_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuViewRecurringLists), null);
        }
        private void mnuViewRecurringLists_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuViewItems_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuViewItems), null);
        }
        private void mnuViewItems_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuViewCategories_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuViewCategories), null);
        }
        private void mnuViewCategories_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }

        // Help
        private void mnuHelpContents_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuHelpContents), null);
        }
        private void mnuHelpContents_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuHelpCheckForUpdates_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuHelpCheckForUpdates), null);
        }
        private void mnuHelpCheckForUpdates_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuHelpDonate_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuHelpDonate), null);
        }
        private void mnuHelpDonate_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuHelpRegister_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuHelpRegister), null);
        }
        private void mnuHelpRegister_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void mnuHelpAbout_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(mnuHelpAbout), null);
        }
        private void mnuHelpAbout_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }



        #endregion

        #region Button Events

        /// <summary>
        /// Toolbar buttons look up their text by the button itself; StoreStatusMessages registered
        /// it alongside the paired menu item.
        /// </summary>
        private void tsbNew_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(tsbNew), null);
        }
        private void tsbNew_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void tsbOpen_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(tsbOpen), null);
        }
        private void tsbOpen_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void tsbSave_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(tsbSave), null);
        }
        private void tsbSave_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void tsbSaveAs_MouseEnter(object sender, EventArgs e)
        {
        }
        private void tsbSaveAs_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void tsbPrint_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(tsbPrint), null);
        }
        private void tsbPrint_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void tsbPrintPreview_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(tsbPrintPreview), null);
        }
        private void tsbPrintPreview_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void tsbCut_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(tsbCut), null);
        }
        private void tsbCut_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void tsbCopy_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(tsbCopy), null);
        }
        private void tsbCopy_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void tsbPaste_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(tsbPaste), null);
        }
        private void tsbPaste_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void tsbUndo_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(tsbUndo), null);
        }
        private void tsbUndo_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }
        private void tsbRedo_MouseEnter(object sender, EventArgs e)
        {
            sink.TextUpdated(status_text_store.GetMessage(tsbRedo), null);
        }
        private void tsbRedo_MouseLeave(object sender, EventArgs e)
        {
            sink.TextUpdated("", null);
        }

        #endregion

        #endregion

        /// <summary>
        /// Open up the last opened file on load if selected.
        /// </summary>
        private void frmShoppingApp_Load(object sender, EventArgs e)
        {         
            // The saved splitter positions are applied here, after Initialise. Because
            // store_gui_settings is already true, any SplitterMoved raised by these assignments
            // writes the same values straight back.
            kscMain.SplitterDistance = GlobalSettings.MainSplitterPos;
            kscLeft.SplitterDistance = GlobalSettings.LeftSplitterPos;

            // Unless a list given on the command line is already open, either reopens the newest
            // recent file or starts a fresh dated list.
            if (!file_manager.IsOpen)
                OpenDefaultList();
        }

        // Window Location and Size Events
        private void frmShoppingApp_LocationChanged(object sender, System.EventArgs e)
        {
            // The position is recorded only in the Normal state, so a maximised or minimised
            // window (for example a minimised window's far off-screen coordinates) never replaces
            // the restore position. The settings are saved on every move event.
            if (store_gui_settings)
            {
                if (WindowState == FormWindowState.Normal)
                {
                    GlobalSettings.Left = this.Left;
                    GlobalSettings.Top = this.Top;
                }

                if (WindowState == FormWindowState.Maximized)
                    GlobalSettings.Maximized = true;
                else
                    GlobalSettings.Maximized = false;

                GlobalSettings.SaveSettings();
            }
        }
        /// <summary>
        /// This mirrors the location handler: only Normal-state sizes become the restore size, and
        /// the maximised flag and settings are rewritten on each change.
        /// </summary>
        private void frmShoppingApp_SizeChanged(object sender, System.EventArgs e)
        {
            if (store_gui_settings)
            {
                if (WindowState == FormWindowState.Normal)
                {
                    GlobalSettings.Width = this.Width;
                    GlobalSettings.Height = this.Height;
                }

                if (WindowState == FormWindowState.Maximized)
                    GlobalSettings.Maximized = true;
                else
                    GlobalSettings.Maximized = false;

                GlobalSettings.SaveSettings();
            }       
        }
        private void frmShoppingApp_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {       // Close the database connection
            // Closes the connection that the constructor opened before any data was loaded.
            AccessConnection.CloseDatabaseConnection();
        }

        /// <summary>
        /// Runs whenever the message queue empties, so Paste follows whether the Serializer
        /// currently sees usable data on the clipboard.
        /// </summary>
        private void Application_Idle(Object sender, EventArgs e)
        {
            mnuEditPaste.Enabled = Serializer.DataOnClipboard;
            tsbPaste.Enabled = Serializer.DataOnClipboard;
        }

        // Splitter position has moved - save new position
        private void kscMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Splitter drags persist only after Initialise has finished restoring the layout.
            if (store_gui_settings)
            {
                GlobalSettings.MainSplitterPos = kscMain.SplitterDistance;
                GlobalSettings.SaveSettings();
            }
        }
        private void kscLeft_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (store_gui_settings)
            {
                GlobalSettings.LeftSplitterPos = kscLeft.SplitterDistance;
                GlobalSettings.SaveSettings();
            }
        }

        #region File Menu Events

        /// <summary>
        /// Rebuilds the menu and the lookup table together so that no stale item can map to an
        /// entry. Each item reads like "Weekly [D:\lists\weekly.lst]", and the whole submenu is
        /// hidden when the list is empty.
        /// </summary>
        private void PopulateRecentFileList()
        {
            htRecentEntries.Clear();
            mnuFileRecent.DropDownItems.Clear();

            mnuFileRecent.Visible = (recent_file_list.RecentFileCount > 0);

            for (int i = 0; i < recent_file_list.RecentFileCount; i++)
            {
                RecentFileEntry rfe = recent_file_list.GetRecentFileAt(i);

                ToolStripItem tsi = mnuFileRecent.DropDownItems.Add(rfe.Name + " [" + rfe.Filename + "]");

                htRecentEntries.Add(tsi, rfe);
            }
        }

        private void mnuFileRecent_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The entry is found by the clicked item reference; the current list may be saved or
            // kept first, and Open handles a file that has since disappeared.
            RecentFileEntry rfe = (RecentFileEntry)htRecentEntries[e.ClickedItem];

            if (ValidateOpenList())
                Open(rfe.Filename);
        }

        #region IListener Members
        
        /// <summary>
        /// A new list can change the undo history, so the labels and enabled states are refreshed.
        /// </summary>
        public void ListCreated(Shopping.Structures.BaseShoppingList list, int index)
        {
            UpdateUndoRedoStatus();
        }
        /// <summary>
        /// The refresh is routed through the sink here rather than by calling UpdateUndoRedoStatus
        /// directly as ListCreated does.
        /// </summary>
        public void ListItemAdded(BaseListItem item, BaseShoppingList list, int index)
        {
            sink.UpdateUndoRedoStatus(null);
        }
        public void GeneralListItemAdded(Shopping.Structures.BaseListItem item, Shopping.Structures.BaseShoppingList list, int index)
        {
            sink.UpdateUndoRedoStatus(null);
        }
        public void ListItemQuantityUpdated(BaseListItem item, string oldQuantity, string newQuantity)
        {
        }
        public void ListItemCategoryUpdated(BaseListItem item, BaseCategory oldCategory, BaseCategory newCategory)
        {
        }
        public void ListItemNotesUpdated(BaseListItem item, string oldNotes, string newNotes)
        {
        }
        public void ListItemVisibleChanged(BaseListItem item, bool oldVisible, bool newVisible)
        {
        }
        /// <summary>
        /// The only place sink is assigned; every handler that uses it depends on this having been
        /// called.
        /// </summary>
        public void SetSink(ShoppingSink s)
        {
            sink = s;
        }

        public void ListSelected(BaseShoppingList list)
        {
        }
        /// <summary>
        /// The title is rebuilt, because a rename of the open list changes the name shown in it.
        /// </summary>
        public void ListRenamed(BaseShoppingList list, string oldName, string newName)
        {
            SetText();
        }
        public void ListItemSelected(BaseListItem item)
        {
            selectedItem = item;
        }
        /// <summary>
        /// No list is selected, so Insert Item has nothing to insert into.
        /// </summary>
        public void ListDeselected()
        {
            selectedList = null;
            mnuInsertInsertItem.Enabled = false;
        }
        public void CategoryAddedToList(BaseShoppingList list, BaseCategory category)
        {
            // Do Nothing
        }
        public void ListItemDeselected()
        {
            selectedItem = null;
        }
        #endregion

        #region IUndoStatusListener Members

        /// <summary>
        /// The labels carry the sink's description; for example an undo description of "Add Item"
        /// gives "Undo Add Item". The toolbar buttons follow the same availability flags as the
        /// menu items.
        /// </summary>
        public void UpdateUndoRedoStatus()
        {
            mnuEditUndo.Text = "Undo " + sink.UndoDescription;
            if (sink.UndoAvailable)
                mnuEditUndo.Enabled = true;
            else
                mnuEditUndo.Enabled = false;

            mnuEditRedo.Text = "Redo " + sink.RedoDescription;
            if (sink.RedoAvailable)
                mnuEditRedo.Enabled = true;
            else
                mnuEditRedo.Enabled = false;

            tsbUndo.Enabled = sink.UndoAvailable;
            tsbRedo.Enabled = sink.RedoAvailable;
        }
        #endregion

        #region IItemListener Members

        public void ListDeleted(BaseShoppingList list)
        {
        }
        /// <summary>
        /// The deleted item's selection element no longer points at anything, so it is dropped and
        /// Delete stays disabled until a new element is selected.
        /// </summary>
        public void ListItemDeleted(BaseListItem item)
        {
            selection_element = null;
            mnuEditDelete.Enabled = false;
        }
        public void ItemRefreshed(BaseItem i)
        {
            // Do Nothing
        }
        public void ItemAdded(BaseItem i)
        {
            UpdateUndoRedoStatus();
        }
        public void ItemBarcodeUpdated(BaseItem i, string oldBarcode, string newBarcode)
        {
            // Do Nothing
        }
        public void ItemBarcodeAdded(BaseItem i, string barcode)
        {
            // Do Nothing
        }
        public void ItemBarcodeDeleted(BaseItem i, string barcode)
        {
            // Do Nothing
        }
        public void ItemCategoryUpdated(BaseItem i, BaseCategory oldCategory, BaseCategory newCategory)
        {
            // Do Nothing
        }
        public void ItemUpdated(ItemEventArgs e)
        {
            // Do Nothing
        }
        /// <summary>
        /// Removing an item changes the undo history and invalidates any selection that refers to
        /// it.
        /// </summary>
        public void ItemDeleted(BaseItem i)
        {
            UpdateUndoRedoStatus();
            selection_element = null;
            mnuEditDelete.Enabled = false;
        }
        public void ItemRenamed(BaseItem i, string oldName, string newName)
        {
            // Do Nothing
        }
        public void ItemCategoryDeleted(BaseItem i, BaseCategory c)
        {
            // Do Nothing
        }

        #endregion

        #region IPreferencesListener Members

        /// <summary>
        /// When PendingDataItems is set, the user may restart at once. PromptOnClose is cleared
        /// first so the restart's close skips the exit confirmation, although FormClosing still
        /// offers to save an unsaved list.
        /// </summary>
        public void PreferencesUpdated()
        {
            if (GlobalSettings.PendingDataItems)
            {
                if (MessageBox.Show("You must restart the application for some changes to take affect. Restart now?", "Restart Application?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    GlobalSettings.PromptOnClose = false;
                    Application.Restart();
                }
            }

            // With AutoSave on, saving happens without the user, so the manual Save commands are
            // disabled; with it off they are enabled while a list is open.
            mnuFileSave.Enabled = !GlobalSettings.AutoSave && file_manager.IsOpen;
            tsbSave.Enabled = !GlobalSettings.AutoSave && file_manager.IsOpen;

            // recent_file_list is created after the first preferences update in Initialise, so the
            // length change and menu rebuild apply only once it exists.
            if (recent_file_list != null)
            {
                recent_file_list.Length = GlobalSettings.RecentFileLength;
                PopulateRecentFileList();
            }

            // Turning AutoSave on, or changing preferences while it is on, writes the current list
            // through file_manager immediately.
            if (GlobalSettings.AutoSave)
                file_manager.Save();

        }
        public void DataFileLocationChanged(string oldLocation, string newLocation)
        {

        }
        #endregion 

        #region IFileStatusListener Members

        /// <summary>
        /// Save becomes enabled only when an open list is dirty and AutoSave is off; nothing here
        /// disables it. The title is refreshed so the unsaved marker appears.
        /// </summary>
        public void FileChanged()
        {
            if (file_manager.IsOpen && file_manager.CurrentList.IsDirty)
            {
                mnuFileSave.Enabled = !GlobalSettings.AutoSave;
                tsbSave.Enabled = !GlobalSettings.AutoSave;
            }
            SetText();
        }
        public void ListOpened(Shopping.Structures.BaseShoppingList list)
        {

        }
        public void ListClosed(Shopping.Structures.BaseShoppingList list)
        {

        }
        public void ListItemPaste(Shopping.Structures.BaseListItem item)
        {

        }
        #endregion

        // File Menu Main Button Events

        #region File Menu Main Button Events
        private void mnuFileNew_Click(object sender, EventArgs e)
        {
            New();
        }
        private void mnuInsertInsertItem_Click(object sender, EventArgs e)
        {
            // The wizard is modal; it learns the current list and categories through its own
            // listener registrations.
            add_item_wizard.ShowDialog();
        }
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            // Closing goes through FormClosing, so the exit and unsaved-changes prompts still
            // apply.
            this.Close();
        }
        private void mnuEditUndo_Click(object sender, EventArgs e)
        {
            Undo();
        }
        private void mnuEditRedo_Click(object sender, EventArgs e)
        {
            Redo();
        }
        private void tsbUndo_Click(object sender, EventArgs e)
        {
            Undo();
        }
        private void tsbRedo_Click(object sender, EventArgs e)
        {
            Redo();
        }

        private void mnuEditCut_Click(object sender, EventArgs e)
        {
            Cut();
        }
        private void mnuEditCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }
        private void mnuEditPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }
        private void tsbCut_Click(object sender, EventArgs e)
        {
            Cut();
        }
        private void tsbCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }
        private void tsbPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }
        /// <summary>
        /// The Delete key is this item's shortcut. While a label is being edited the command is
        /// ignored, so pressing Delete in the edit box does not delete the whole selected element;
        /// with no selection it does nothing.
        /// </summary>
        private void mnuEditDelete_Click(object sender, EventArgs e)
        {
            if (!editingLabel)
                if (selection_element != null)
                    selection_element.Delete(sink);
        }

        private void mnuEditPreferences_Click(object sender, EventArgs e)
        {
            preferences.ShowDialog(this);
        }

        private void mnuViewGlobalItemView_Click(object sender, EventArgs e)
        {
            item_manager.ShowDialog();
        }

        /// <summary>
        /// The help file is expected as ListIt.chm in the folder of the running assembly and is
        /// opened through the shell. A Win32Exception, raised when the shell cannot open it, shows
        /// the missing-file message instead.
        /// </summary>
        private void mnuHelpContents_Click(object sender, EventArgs e)
        {
            FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
            string filename = fi.DirectoryName + @"\ListIt.chm";

            try
            {
                System.Diagnostics.Process.Start(filename);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                MessageBox.Show("Help file was not found. Please download from http://www.help-site.example/Help.aspx", "Help File Missing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuHelpRegister_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When PromptForUpdateCheck returns true, the updates are installed and the window closes
        /// through the normal FormClosing path; otherwise the user is told that nothing is
        /// available.
        /// </summary>
        private void mnuHelpCheckForUpdates_Click(object sender, EventArgs e)
        {
            UpdateChecker updateChecker = new UpdateChecker();
            if (updateChecker.PromptForUpdateCheck(false))
            {
                updateChecker.InstallUpdates();
                Close();
            }
            else
            {
                MessageBox.Show("No updates are available at this time.", "No Updates Available",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void mnuHelpDonate_Click(object sender, EventArgs e)
        {
            // Hands off to PaypalUtils.Donate.
            PaypalUtils.Donate();
        }

        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            frmAbout aboutDialog = new frmAbout();
            aboutDialog.ShowDialog();
        }
        private void mnuFileOpen_Click(object sender, EventArgs e)
        {
            Open();
        }
        private void mnuFileSave_Click(object sender, EventArgs e)
        {
            Save();
        }
        private void mnuFileSaveAs_Click(object sender, EventArgs e)
        {
            SaveAs();
        }
        /// <summary>
        /// The menu Print goes through the sink, while the toolbar Print calls PrintDirectly on the
        /// list view.
        /// </summary>
        private void mnuFilePrint_Click(object sender, EventArgs e)
        {
            sink.Print(this);
        }
        private void mnuFilePageSetup_Click(object sender, EventArgs e)
        {
            tabbed_list_view.PageSetup();
        }
        private void mnuPrintPreview_Click(object sender, EventArgs e)
        {
            tabbed_list_view.PrintPreview();
        }
        private void mnuFileClose_Click(object sender, EventArgs e)
        {
            CloseShoppingList();
        }

        private void tsbNew_Click(object sender, EventArgs e)
        {
            New();
        }
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            Open();
        }
        private void tsbSave_Click(object sender, EventArgs e)
        {
            Save();
        }
        private void tsbSaveAs_Click(object sender, EventArgs e)
        {
            SaveAs();
        }
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            tabbed_list_view.PrintDirectly();
        }
        private void tsbPrintPreview_Click(object sender, EventArgs e)
        {
            tabbed_list_view.PrintPreview();
        }
        /// <summary>
        /// Writes the open list as plain text and opens it with the shell. The sorted list's name
        /// and creation date are each underlined with as many dashes as they have characters, for
        /// example "Milk" gets "----". A category heading is written whenever an item's category
        /// differs from the last heading, so a category that recurs after another gets a second
        /// heading. Items with no category get no heading and do not reset the last one. Each item
        /// line reads like "Milk - 2".
        /// </summary>
        private void tsbGenerateTextFile_Click(object sender, EventArgs e)
        {
            if (file_manager.IsOpen)
            {
                ShoppingListSorter sls = new ShoppingListSorter(file_manager.CurrentList);
                BaseShoppingList list = sls.Sort();

                StringBuilder str = new StringBuilder();

                str.Append(list.Name);
                str.Append("\r\n");
                for (int i = 0; i < list.Name.Length; i++)
                    str.Append("-");
                str.Append("\r\n");

                str.Append((list.DateCreated).ToString());
                str.Append("\r\n");
                for (int i = 0; i < (list.DateCreated).ToString().Length; i++)
                    str.Append("-");
                str.Append("\r\n\r\n");

                BaseCategory lastUsedCategory = null;

                foreach (BaseListItem item in list)
                {
                    if (item.Category != null && !item.Category.Equals(lastUsedCategory))
                    {
                        str.Append(item.Category.Name);
                        str.Append("\r\n");
                        for (int i = 0; i < item.Category.Name.Length; i++)
                            str.Append("-");
                        str.Append("\r\n");

                        lastUsedCategory = item.Category;
                    }

                    str.Append(item.Name + " - " + item.Quantity);
                    str.Append("\r\n\r\n");
                }

                string textFile = Path.Combine(Path.GetTempPath(), "list.txt");
                using (FileStream fs = File.Create(textFile))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.Write(str.ToString());
                        sw.Close();
                        fs.Close();

                        System.Diagnostics.Process.Start(textFile);
                    }
                }
            }
            else
                MessageBox.Show("No Active Shopping List");
        }

        // On close prompt asking if user really wants to exit.
        private void frmShoppingApp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // performActions becomes false only when the user answers No to the exit question.
            // SavePendingItems therefore also runs when Cancel on the save prompt keeps the window
            // open.
            bool performActions = true;

            if (GlobalSettings.PromptOnClose)
            {
                DialogResult result = MessageBox.Show("Are you sure you would like to exit " + GlobalSettings.AppName + "?", "Confirm Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    performActions = false;
                }
                else
                    e.Cancel = !ValidateOpenList();
            }
            else
                e.Cancel = !ValidateOpenList();

            // Save all pending items to disk before shutdown
            // Pending preferences are saved on exit of the preferences dialog.
            if (performActions)
                GlobalSettings.SavePendingItems();
        }

        #endregion

        /// <summary>
        /// Cut passes the sink because it changes the data, whereas Copy only writes to the
        /// clipboard. Both do nothing when nothing is selected.
        /// </summary>
        private void Cut()
        {
            if (selection_element != null)
                selection_element.Cut(sink);
        }
        private void Copy()
        {
            if (selection_element != null)
                selection_element.Copy();
        }
        /// <summary>
        /// Paste ignores the current selection; whatever element the clipboard deserialises to
        /// pastes itself, and a null result means nothing usable was there.
        /// </summary>
        private void Paste()
        {
            SelectionElement se = Serializer.DeserializeFromClipboard();

            if (se != null)
                se.Paste(sink);
        }

        /// <summary>
        /// The sink performs the step, then the menu and toolbar labels and enabled states are
        /// refreshed to match the new history position.
        /// </summary>
        private void Undo()
        {
            sink.Undo();
            UpdateUndoRedoStatus();
        }
        private void Redo()
        {
            sink.Redo();
            UpdateUndoRedoStatus();
        }

        /// <summary>
        /// Returns whether the caller may go ahead with replacing or closing the list. The user is
        /// asked only when an open list is dirty, after the list is first selected through the
        /// sink. Yes returns Save's result, which is false if a Save As dialog is cancelled. Cancel
        /// returns false. No returns true and the changes are discarded.
        /// </summary>
        private bool ValidateOpenList()
        {
            if (file_manager.IsOpen && file_manager.CurrentList.IsDirty)
            {
                sink.ListSelected(file_manager.CurrentList, this);
                DialogResult dr = MessageBox.Show("Save changes to current shopping list?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                    return Save();
                else if (dr == DialogResult.Cancel)
                    return false;
                else
                    return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Nothing happens if the user cancels either the save prompt or the name dialog.
        /// </summary>
        private void New()
        {
            if (ValidateOpenList())
            {
                if (CreateListDialog.Show() == DialogResult.OK)
                {
                    CloseShoppingList(false);
                    // The undo history is marked before the new list is created.
                    sink.SetClearUndoPoint();
                    New(CreateListDialog.ListName);
                }
            }
        }

        /// <summary>
        /// A brand-new list has never been written to disk, so Save is enabled at once, unlike
        /// after opening a file. Only an item selection is dropped; a category selection stays
        /// valid across lists.
        /// </summary>
        private void New(string name)
        {
            XMLShoppingList list = file_manager.NewList(name);

            mnuInsertInsertItem.Enabled = true;
            mnuListChooseRecurringLists.Enabled = true;
            mnuListRename.Enabled = true;

            mnuFileSave.Enabled = true;
            mnuFileSaveAs.Enabled = true;
            tsbSave.Enabled = true;
            mnuFilePrint.Enabled = true;
            mnuFilePageSetup.Enabled = true;
            tsbPrint.Enabled = true;
            mnuFilePrintPreview.Enabled = true;
            tsbPrintPreview.Enabled = true;
            mnuFileClose.Enabled = true;

            SetText();

            sink.ListOpened(list, this);

            // clear current item selection as one list is closed and another is opened.
            if ((selection_element != null) && (selection_element.Type == SelectionElementType.Item))
            {
                selection_element = null;
                mnuEditDelete.Enabled = false;
            }
        }

        /// <summary>
        /// The dialog starts in the default save folder only when that folder exists; otherwise it
        /// keeps the dialog's own starting folder.
        /// </summary>
        private void Open()
        {
            if (ValidateOpenList())
            {
                if (Directory.Exists(GlobalSettings.DefaultSaveFolder))
                    ofdOpenList.InitialDirectory = GlobalSettings.DefaultSaveFolder;

                if (ofdOpenList.ShowDialog() != DialogResult.Cancel)
                    Open(ofdOpenList.FileName);
            }
        }

        /// <summary>
        /// The file is loaded via OpenFile on a new thread, which at once marshals back to the UI
        /// thread with Invoke. A path that no longer exists is dropped from the recent files, and
        /// the menu is rebuilt.
        /// </summary>
        private void Open(string filename)
        {
            if (File.Exists(filename))
            {
                Thread thread = new Thread(OpenFile);
                thread.Start(filename);
            }
            else
            {
                MessageBox.Show("The file: '" + filename + "' does not exist.", "File Doesn't Exist", MessageBoxButtons.OK, MessageBoxIcon.Error);
                recent_file_list.RemoveFilename(filename);
                PopulateRecentFileList();
            }
        }

        /// <summary>
        /// Opens synchronously on the calling thread. The extension check is exact and
        /// case-sensitive; with an Extension of "lst", "a.lst" passes but "A.LST" does not.
        /// </summary>
        public void ExternalOpen(string filename)
        {
            if (filename.EndsWith("." + GlobalSettings.Extension) && ValidateOpenList())
                OpenFile(filename);
        }

        /// <summary>
        /// Takes an Object so it can serve as a thread start method. Called off the UI thread, it
        /// re-invokes itself on the form's thread and waits; all control updates happen in the else
        /// branch.
        /// </summary>
        private void OpenFile(Object filename)
        {
            if (InvokeRequired)
            {
                OpenFileDelegate method = new OpenFileDelegate(OpenFile);
                object[] parameters = new object[] { filename };
                Invoke(method, parameters);
            }
            else
            {
                XMLShoppingList list = file_manager.OpenList(filename.ToString());

                // If the file manager did not end up with an open list, the UI is left unchanged.
                if (file_manager.IsOpen)
                {
                    mnuInsertInsertItem.Enabled = true;
                    mnuListChooseRecurringLists.Enabled = true;
                    mnuListRename.Enabled = true;
                    mnuFilePrint.Enabled = true;
                    mnuFilePageSetup.Enabled = true;
                    tsbPrint.Enabled = true;
                    mnuFilePrintPreview.Enabled = true;
                    tsbPrintPreview.Enabled = true;

                    // A freshly loaded list has no unsaved changes, so Save starts disabled and
                    // only Save As is offered.
                    mnuFileSave.Enabled = false;
                    tsbSave.Enabled = false;
                    mnuFileSaveAs.Enabled = true;

                    mnuFileClose.Enabled = true;

                    SetText();

                    sink.ListOpened(list, this);

                    // Recorded with the list's name, not the file name, which is what the Recent
                    // Files menu shows first.
                    recent_file_list.AddFile(filename.ToString(), file_manager.CurrentList.Name);

                    PopulateRecentFileList();

                    // clear current item selection as one list is closed and another is opened.
                    if ((selection_element != null) && (selection_element.Type == SelectionElementType.Item))
                    {
                        selection_element = null;
                        mnuEditDelete.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Expects an open list. A list whose file already exists on disk is saved in place;
        /// otherwise, for example a new list never saved, it falls through to Save As. The result
        /// tells ValidateOpenList whether the save happened.
        /// </summary>
        private bool Save()
        {
            if (File.Exists(file_manager.CurrentList.Filename))
            {
                file_manager.Save();
                mnuFileSave.Enabled = false;
                tsbSave.Enabled = false;
                SetText();

                return true;
            }
            else
                return SaveAs();
        }
        /// <summary>
        /// Suggests the list name as the file name and starts in the default folder when it exists.
        /// Returns false when no list is open or the dialog is cancelled.
        /// </summary>
        private bool SaveAs()
        {
            if (file_manager.CurrentList != null)
            {
                if (Directory.Exists(GlobalSettings.DefaultSaveFolder))
                    sfdNewList.InitialDirectory = GlobalSettings.DefaultSaveFolder;

                sfdNewList.FileName = file_manager.CurrentList.Name;

                if (sfdNewList.ShowDialog() != DialogResult.Cancel)
                {
                    file_manager.SaveAs(sfdNewList.FileName);
                    recent_file_list.AddFile(sfdNewList.FileName, file_manager.CurrentList.Name);
                    PopulateRecentFileList();

                    mnuFileSave.Enabled = false;
                    tsbSave.Enabled = false;

                    SetText();

                    return true;
                }
            }
            return false;
        }

        private void CloseShoppingList()
        {
            CloseShoppingList(true);
        }

        /// <summary>
        /// With validate true the closing work runs only when ValidateOpenList agrees; with it
        /// false the caller has already asked. The close is announced while file_manager still
        /// holds the list; then the undo history is cleared and the file manager is closed.
        /// </summary>
        private void CloseShoppingList(bool validate)
        {
            if (file_manager.CurrentList != null)
            {
                if (!validate || ValidateOpenList())
                {
                    sink.ListClosed(file_manager.CurrentList, this);
                    sink.ClearUndoRedo();
                    file_manager.Close();

                    mnuInsertInsertItem.Enabled = false;
                    mnuListChooseRecurringLists.Enabled = false;
                    mnuListRename.Enabled = false;
                    mnuFilePrint.Enabled = false;
                    mnuFilePageSetup.Enabled = false;
                    tsbPrint.Enabled = false;
                    mnuFilePrintPreview.Enabled = false;
                    tsbPrintPreview.Enabled = false;

                    mnuFileSave.Enabled = false;
                    tsbSave.Enabled = false;
                    mnuFileSaveAs.Enabled = false;

                    mnuFileClose.Enabled = false;
                    SetText();

                    // clear current item selection as one list is closed and another is opened.
                    if ((selection_element != null) && (selection_element.Type == SelectionElementType.Item))
                    {
                        selection_element = null;
                        mnuEditDelete.Enabled = false;
                    }
                }
            }
        }
        // Set the title on the form to reflect open list.
        private void SetText()
        {
            if (file_manager.IsOpen)
            {
                this.Text = GlobalSettings.AppName + " [" + file_manager.Name + "]";
                if (file_manager.CurrentList.IsDirty)
                    this.Text += " *";
            }
            else
                this.Text = GlobalSettings.AppName;
        }
        private void mnuDebugDragDrop_Click(object sender, EventArgs e)
        {
        }

        private void mnuCreateItem_Click(object sender, EventArgs e)
        {
            create_item.ShowDialog();
        }

        private void mnuCreateCategory_Click(object sender, EventArgs e)
        {
            create_category.ShowDialog();
        }

        private void mnuListChooseRecurringLists_Click(object sender, EventArgs e)
        {
            choose_recurring_lists.ShowDialog();
        }

        /// <summary>
        /// On the shopping tab the open list is renamed with no uniqueness check. On the recurring
        /// tab a new name must not already exist among the recurring lists. In both cases the name
        /// comparison is case-sensitive, so changing only the case counts as a rename.
        /// </summary>
        private void mnuListRename_Click(object sender, EventArgs e)
        {
            if (selectedTab == ListTab.ShoppingList)
            {
                if (file_manager.CurrentList != null && RenameListDialog.Show(file_manager.CurrentList.Name) != DialogResult.Cancel)
                {
                    if (!file_manager.CurrentList.Name.Equals(RenameListDialog.ListName))
                    {
                        string oldName = file_manager.CurrentList.Name;

                        file_manager.CurrentList.Name = RenameListDialog.ListName;

                        sink.ListRenamed(file_manager.CurrentList, oldName, file_manager.CurrentList.Name, null);
                    }
                }
            }
            else if (selectedTab == ListTab.RecurringLists)
            {
                if (selectedRecurringList != null && RenameListDialog.Show(selectedRecurringList.Name) != DialogResult.Cancel)
                {
                    if (!selectedRecurringList.Name.Equals(RenameListDialog.ListName))
                    {
                        if (!GlobalRecurringListList.Contains(RenameListDialog.ListName))
                        {
                            string oldName = selectedRecurringList.Name;

                            selectedRecurringList.Name = RenameListDialog.ListName;

                            sink.ListRenamed(selectedRecurringList, oldName, selectedRecurringList.Name, this);
                        }
                        else
                            MessageBox.Show("There is already a recurring list called '" + RenameListDialog.ListName + "'.", "Invalid List Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        #endregion

        #region IRecurringListListener Members

        public void RecurringListAdded(Shopping.Structures.BaseShoppingList list)
        {

        }

        public void RecurringListRenamed(Shopping.Structures.BaseShoppingList list, string oldName, string newName)
        {

        }

        public void RecurringListDeleted(Shopping.Structures.BaseShoppingList list)
        {

        }

        public void RecurringListAddedToList(Shopping.Structures.BaseShoppingList list, Shopping.Structures.BaseShoppingList recurring_list, Shopping.Structures.BaseShoppingList related_recurring_list)
        {

        }

        public void RecurringListRemovedFromList(Shopping.Structures.BaseShoppingList list, Shopping.Structures.BaseShoppingList recurring_list, Shopping.Structures.BaseShoppingList related_recurring_list)
        {

        }

        public void RecurringListItemAdded(Shopping.Structures.BaseListItem list_item, Shopping.Structures.BaseShoppingList list, int index)
        {

        }

        public void RecurringListItemDeleted(Shopping.Structures.BaseListItem list_item, Shopping.Structures.BaseShoppingList list, int index)
        {

        }

        /// <summary>
        /// Null means the selection was cleared, which disables insert, rename and print for the
        /// recurring view. The edit selection is dropped because it belonged to the previous list.
        /// </summary>
        public void RecurringListSelected(BaseShoppingList list)
        {
            selectedRecurringList = list;
            mnuInsertInsertItem.Enabled = (selectedRecurringList != null);
            mnuListRename.Enabled = (selectedRecurringList != null);

            mnuFilePrint.Enabled = (selectedRecurringList != null);
            mnuFilePrintPreview.Enabled = (selectedRecurringList != null);
            mnuFilePageSetup.Enabled = (selectedRecurringList != null);
            tsbPrint.Enabled = (selectedRecurringList != null);
            tsbPrintPreview.Enabled = (selectedRecurringList != null);
            selection_element = null;
        }
        #endregion

        private void spcToolbarMain_Panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Only the view that is not showing stays selectable in the View menu.
        /// </summary>
        private void mnuViewShoppingLists_Click(object sender, EventArgs e)
        {
            tabbed_list_view.SelectShoppingList();
            mnuViewShoppingLists.Enabled = false;
            mnuViewRecurringLists.Enabled = true;
        }

        private void mnuViewRecurringLists_Click(object sender, EventArgs e)
        {
            tabbed_list_view.SelectRecurringLists();
            mnuViewShoppingLists.Enabled = true;
            mnuViewRecurringLists.Enabled = false;
        }

        private void mnuViewItems_Click(object sender, EventArgs e)
        {
            // The check mark flips first, because UpdatePanels and the stored setting both read
            // it.
            mnuViewItems.Checked = !mnuViewItems.Checked;
            UpdatePanels();

            GlobalSettings.ItemSectionVisible = mnuViewItems.Checked;
        }
        private void mnuViewCategories_Click(object sender, EventArgs e)
        {
            mnuViewCategories.Checked = !mnuViewCategories.Checked;
            UpdatePanels();

            GlobalSettings.CategorySectionVisible = mnuViewCategories.Checked;
        }

        /// <summary>
        /// Ensures that if the items and categories are off then the tabbed container
        /// is collapsed.
        /// </summary>
        private void UpdatePanels()
        {
            // Example: with Items off and Categories on, only the top of the left split collapses;
            // with both off, the whole left side collapses and the list view fills the window.
            kscMain.Panel1Collapsed = ((mnuViewItems.Checked == false) && (mnuViewCategories.Checked == false));
            kscLeft.Panel1Collapsed = (mnuViewItems.Checked == false);
            kscLeft.Panel2Collapsed = (mnuViewCategories.Checked == false);
        }

        /// <summary>
        /// On the shopping tab, list and print commands follow whether a file is open. On the
        /// recurring tab they follow whether a recurring list is selected, and Choose Recurring
        /// Lists is always off there.
        /// </summary>
        public void TabSelected(ListTab tab)
        {
            switch (tab)
            {
                case ListTab.ShoppingList:
                    {
                        mnuViewShoppingLists.Enabled = false;
                        mnuViewRecurringLists.Enabled = true;

                        mnuInsertInsertItem.Enabled = file_manager.IsOpen;
                        mnuListChooseRecurringLists.Enabled = file_manager.IsOpen;
                        mnuListRename.Enabled = file_manager.IsOpen;

                        mnuFilePrint.Enabled = file_manager.IsOpen;
                        mnuFilePrintPreview.Enabled = file_manager.IsOpen;
                        mnuFilePageSetup.Enabled = file_manager.IsOpen;
                        tsbPrint.Enabled = file_manager.IsOpen;
                        tsbPrintPreview.Enabled = file_manager.IsOpen;

                        break;
                    }
                case ListTab.RecurringLists:
                    {
                        mnuViewShoppingLists.Enabled = true;
                        mnuViewRecurringLists.Enabled = false;

                        mnuInsertInsertItem.Enabled = (selectedRecurringList != null);
                        mnuListChooseRecurringLists.Enabled = false;
                        mnuListRename.Enabled = (selectedRecurringList != null);

                        mnuFilePrint.Enabled = (selectedRecurringList != null);
                        mnuFilePrintPreview.Enabled = (selectedRecurringList != null);
                        mnuFilePageSetup.Enabled = (selectedRecurringList != null);

                        tsbPrint.Enabled = (selectedRecurringList != null);
                        tsbPrintPreview.Enabled = (selectedRecurringList != null);

                        break;
                    }
            }

            selectedTab = tab;

            // An item selection belongs to the previous tab's view, so the newly selected view
            // re-selects its own deletable elements. If there is no view, the selection is cleared
            // and Delete is disabled.
            if (selection_element == null || selection_element.Type == SelectionElementType.Item)
            {
                if (tabbed_list_view.SelectedListView != null)
                    tabbed_list_view.SelectedListView.SelectDeleteElements();
                else
                {
                    selection_element = null;
                    mnuEditDelete.Enabled = (selection_element != null);
                }
            }
        }

        /// <summary>
        /// Any selection enables Delete, but Cut and Copy need an element that can travel on the
        /// clipboard.
        /// </summary>
        public void SelectionElementSelected(SelectionElement se)
        {
            selection_element = se;

            mnuEditDelete.Enabled = (selection_element != null);

            if (selection_element != null && selection_element.ClipboardCapable)
            {
                mnuEditCut.Enabled = true;
                mnuEditCopy.Enabled = true;
                tsbCut.Enabled = true;
                tsbCopy.Enabled = true;
            }
            else
            {
                mnuEditCut.Enabled = false;
                mnuEditCopy.Enabled = false;
                tsbCut.Enabled = false;
                tsbCopy.Enabled = false;
            }
        }

        public void BeginLabelEdit()
        {
            // Disabled menu items do not fire their shortcuts, so Ctrl+Z and Ctrl+Y do not undo or
            // redo while a label is being edited.
            mnuEditUndo.Enabled = false;
            mnuEditRedo.Enabled = false;
            editingLabel = true;
        }

        public void EndLabelEdit()
        {
            // Undo and redo availability is taken again from the sink rather than from the state
            // held before editing.
            UpdateUndoRedoStatus();
            editingLabel = false;
        }

        /// <summary>
        /// These let other components open the modal dialogs through the form.
        /// </summary>
        public void ChooseRecurringLists()
        {
            choose_recurring_lists.ShowDialog();
        }

        public void InsertItem()
        {
            add_item_wizard.ShowDialog();
        }

        public void Print()
        {

        }

        public void StartPaste()
        {
        }

        public void EndPaste()
        {
        }

        public void EventGroupStarted()
        {
        }

        public void EventGroupStopped()
        {
        }

        public void CategoryAdded(BaseCategory bc)
        {
        }

        public void CategoryDeleted(BaseCategory bc)
        {
            // A selected category that was deleted can no longer be the target of Delete.
            selection_element = null;
            mnuEditDelete.Enabled = false;
        }

        public void CategoryRenamed(BaseCategory bc, string oldName, string newName)
        {
        }
    }
}
