/*
 * Lets the user edit the application settings held in GlobalSettings and preview list styles on a
 * sample list. The constructor builds that read-only sample list, and frmPreferences_Load copies
 * each setting into its control. The color and font handlers write only to the preview panel,
 * which then holds the pending styles. btnOK_Click backs up the settings, copies every control and
 * the panel styles back into GlobalSettings, saves them and tells the sink, so SetSink must be
 * called before OK is pressed.
 */
using System;
using System.Windows.Forms;
using Shopping.Settings;
using Shopping.MiscUtils;
using System.IO;
using Shopping.Structures;
using Shopping.Central.Core;

namespace ShoppingApp
{
    /// <summary>
    /// Both listener interfaces are implemented, but only ListOpened and ListClosed change any
    /// state, and they only set currentList.
    /// </summary>
    public class frmPreferences : Form, IShoppingListener, ICategoryListener
    {        
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkAutoSave;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtRecentFileListLength;
        private System.Windows.Forms.TrackBar trkRecentFileListLength;
        private System.Windows.Forms.TabControl tabPreferences;
        private System.Windows.Forms.TabPage tbpFile;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblRecentFIleListLength;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Button btnBrowseLocation;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDefaultLocation;
        private System.Windows.Forms.FolderBrowserDialog fbrDefaultLocation;
        private System.Windows.Forms.TabPage tbpApplication;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkPromptOnClose;
        private System.Windows.Forms.TabPage tbpList;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.GroupBox grpCategory;
        private System.Windows.Forms.GroupBox grpTitle;
        /// <summary>
        /// Besides drawing the preview, this panel holds the pending colors and fonts between the
        /// style handlers and btnOK_Click.
        /// </summary>
        private ShoppingListPanel shopping_list_panel;
        private System.Windows.Forms.GroupBox grpNotes;
        private System.Windows.Forms.GroupBox grpListItem;
        private ComponentFactory.Krypton.Toolkit.KryptonColorButton kcbTitle;
        private ComponentFactory.Krypton.Toolkit.KryptonColorButton kcbNotes;
        private ComponentFactory.Krypton.Toolkit.KryptonColorButton kcbListItem;
        private ComponentFactory.Krypton.Toolkit.KryptonColorButton kcbCategory;
        /// <summary>
        /// Each color and font handler, the restore handler and btnOK_Click set Enabled from
        /// HasListStyleChangedFromDefault.
        /// </summary>
        private System.Windows.Forms.Button btnRestoreDefaults;
        private System.Windows.Forms.FontDialog dlgFont;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnNotesFont;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnListItemFont;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCategoryFont;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnTitleFont;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblTitleFont;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtDataFileLocation;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDataFileLocation;
        private System.Windows.Forms.FolderBrowserDialog dlgDataFileLocation;
        private System.Windows.Forms.TabPage tbpPrint;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkCheckboxes;
        private System.Windows.Forms.OpenFileDialog dlgSelectDataFile;
        private System.Windows.Forms.TabPage tbpListItem;
        private System.Windows.Forms.TextBox txtDefaultQuantity;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkPrintColumns;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkOpenRecentFile;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDefaultQuantity;
        private System.Windows.Forms.TabPage tbpUpdates;
        private System.Windows.Forms.CheckBox chkAutomaticUpdates;
        /// <summary>
        /// Receives PreferencesUpdated from btnOK_Click; it is set through SetSink and used there
        /// without a null check.
        /// </summary>
        private ShoppingSink sink;
        /// <summary>
        /// Set by ListOpened and cleared by ListClosed.
        /// </summary>
        private BaseShoppingList currentList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreferences));
            this.chkAutoSave = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtRecentFileListLength = new System.Windows.Forms.TextBox();
            this.trkRecentFileListLength = new System.Windows.Forms.TrackBar();
            this.tabPreferences = new System.Windows.Forms.TabControl();
            this.tbpFile = new System.Windows.Forms.TabPage();
            this.chkOpenRecentFile = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.btnBrowseLocation = new System.Windows.Forms.Button();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblDefaultLocation = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblRecentFIleListLength = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tbpApplication = new System.Windows.Forms.TabPage();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtDataFileLocation = new System.Windows.Forms.TextBox();
            this.lblDataFileLocation = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chkPromptOnClose = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.tbpList = new System.Windows.Forms.TabPage();
            this.btnRestoreDefaults = new System.Windows.Forms.Button();
            this.grpNotes = new System.Windows.Forms.GroupBox();
            this.btnNotesFont = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kcbNotes = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.grpListItem = new System.Windows.Forms.GroupBox();
            this.btnListItemFont = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kcbListItem = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.grpCategory = new System.Windows.Forms.GroupBox();
            this.btnCategoryFont = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kcbCategory = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.grpTitle = new System.Windows.Forms.GroupBox();
            this.lblTitleFont = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnTitleFont = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kcbTitle = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.shopping_list_panel = new ShoppingListPanel();
            this.tbpListItem = new System.Windows.Forms.TabPage();
            this.lblDefaultQuantity = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtDefaultQuantity = new System.Windows.Forms.TextBox();
            this.tbpPrint = new System.Windows.Forms.TabPage();
            this.chkPrintColumns = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chkCheckboxes = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.fbrDefaultLocation = new System.Windows.Forms.FolderBrowserDialog();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.dlgFont = new System.Windows.Forms.FontDialog();
            this.dlgDataFileLocation = new System.Windows.Forms.FolderBrowserDialog();
            this.dlgSelectDataFile = new System.Windows.Forms.OpenFileDialog();
            this.tbpUpdates = new System.Windows.Forms.TabPage();
            this.chkAutomaticUpdates = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.trkRecentFileListLength)).BeginInit();
            this.tabPreferences.SuspendLayout();
            this.tbpFile.SuspendLayout();
            this.tbpApplication.SuspendLayout();
            this.tbpList.SuspendLayout();
            this.grpNotes.SuspendLayout();
            this.grpListItem.SuspendLayout();
            this.grpCategory.SuspendLayout();
            this.grpTitle.SuspendLayout();
            this.tbpListItem.SuspendLayout();
            this.tbpPrint.SuspendLayout();
            this.tbpUpdates.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkAutoSave
            // 
            this.chkAutoSave.Location = new System.Drawing.Point(10, 10);
            this.chkAutoSave.Name = "chkAutoSave";
            this.chkAutoSave.Size = new System.Drawing.Size(83, 20);
            this.chkAutoSave.TabIndex = 0;
            this.chkAutoSave.Text = "Auto save?";
            this.chkAutoSave.Values.ExtraText = "";
            this.chkAutoSave.Values.Image = null;
            this.chkAutoSave.Values.Text = "Auto save?";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(252, 327);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(333, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtRecentFileListLength
            // 
            this.txtRecentFileListLength.Location = new System.Drawing.Point(148, 32);
            this.txtRecentFileListLength.Name = "txtRecentFileListLength";
            this.txtRecentFileListLength.Size = new System.Drawing.Size(29, 20);
            this.txtRecentFileListLength.TabIndex = 3;
            this.txtRecentFileListLength.TextChanged += new System.EventHandler(this.txtRecentFileListLength_TextChanged);
            // 
            // trkRecentFileListLength
            // 
            this.trkRecentFileListLength.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.trkRecentFileListLength.Location = new System.Drawing.Point(183, 26);
            this.trkRecentFileListLength.Maximum = 25;
            this.trkRecentFileListLength.Minimum = 1;
            this.trkRecentFileListLength.Name = "trkRecentFileListLength";
            this.trkRecentFileListLength.Size = new System.Drawing.Size(199, 45);
            this.trkRecentFileListLength.TabIndex = 5;
            this.trkRecentFileListLength.Value = 1;
            this.trkRecentFileListLength.Scroll += new System.EventHandler(this.trkRecentFileListLength_Scroll);
            // 
            // tabPreferences
            // 
            this.tabPreferences.Controls.Add(this.tbpFile);
            this.tabPreferences.Controls.Add(this.tbpApplication);
            this.tabPreferences.Controls.Add(this.tbpList);
            this.tabPreferences.Controls.Add(this.tbpListItem);
            this.tabPreferences.Controls.Add(this.tbpPrint);
            this.tabPreferences.Controls.Add(this.tbpUpdates);
            this.tabPreferences.Location = new System.Drawing.Point(12, 12);
            this.tabPreferences.Name = "tabPreferences";
            this.tabPreferences.SelectedIndex = 0;
            this.tabPreferences.Size = new System.Drawing.Size(396, 309);
            this.tabPreferences.TabIndex = 6;
            // 
            // tbpFile
            // 
            this.tbpFile.Controls.Add(this.chkOpenRecentFile);
            this.tbpFile.Controls.Add(this.btnBrowseLocation);
            this.tbpFile.Controls.Add(this.txtLocation);
            this.tbpFile.Controls.Add(this.lblDefaultLocation);
            this.tbpFile.Controls.Add(this.lblRecentFIleListLength);
            this.tbpFile.Controls.Add(this.chkAutoSave);
            this.tbpFile.Controls.Add(this.trkRecentFileListLength);
            this.tbpFile.Controls.Add(this.txtRecentFileListLength);
            this.tbpFile.Location = new System.Drawing.Point(4, 22);
            this.tbpFile.Name = "tbpFile";
            this.tbpFile.Padding = new System.Windows.Forms.Padding(3);
            this.tbpFile.Size = new System.Drawing.Size(388, 283);
            this.tbpFile.TabIndex = 1;
            this.tbpFile.Text = "File";
            this.tbpFile.UseVisualStyleBackColor = true;
            // 
            // chkOpenRecentFile
            // 
            this.chkOpenRecentFile.Location = new System.Drawing.Point(10, 60);
            this.chkOpenRecentFile.Name = "chkOpenRecentFile";
            this.chkOpenRecentFile.Size = new System.Drawing.Size(201, 20);
            this.chkOpenRecentFile.TabIndex = 9;
            this.chkOpenRecentFile.Text = "Open most recent file on startup";
            this.chkOpenRecentFile.Values.ExtraText = "";
            this.chkOpenRecentFile.Values.Image = null;
            this.chkOpenRecentFile.Values.Text = "Open most recent file on startup";
            // 
            // btnBrowseLocation
            // 
            this.btnBrowseLocation.Location = new System.Drawing.Point(298, 85);
            this.btnBrowseLocation.Name = "btnBrowseLocation";
            this.btnBrowseLocation.Size = new System.Drawing.Size(75, 21);
            this.btnBrowseLocation.TabIndex = 8;
            this.btnBrowseLocation.Text = "Browse";
            this.btnBrowseLocation.UseVisualStyleBackColor = true;
            this.btnBrowseLocation.Click += new System.EventHandler(this.btnBrowseLocation_Click);
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(147, 86);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(145, 20);
            this.txtLocation.TabIndex = 7;
            // 
            // lblDefaultLocation
            // 
            this.lblDefaultLocation.Location = new System.Drawing.Point(2, 86);
            this.lblDefaultLocation.Name = "lblDefaultLocation";
            this.lblDefaultLocation.Size = new System.Drawing.Size(119, 20);
            this.lblDefaultLocation.TabIndex = 6;
            this.lblDefaultLocation.Text = "Default file location:";
            this.lblDefaultLocation.Values.ExtraText = "";
            this.lblDefaultLocation.Values.Image = null;
            this.lblDefaultLocation.Values.Text = "Default file location:";
            // 
            // lblRecentFIleListLength
            // 
            this.lblRecentFIleListLength.Location = new System.Drawing.Point(3, 32);
            this.lblRecentFIleListLength.Name = "lblRecentFIleListLength";
            this.lblRecentFIleListLength.Size = new System.Drawing.Size(127, 20);
            this.lblRecentFIleListLength.TabIndex = 6;
            this.lblRecentFIleListLength.Text = "Recent file list length:";
            this.lblRecentFIleListLength.Values.ExtraText = "";
            this.lblRecentFIleListLength.Values.Image = null;
            this.lblRecentFIleListLength.Values.Text = "Recent file list length:";
            // 
            // tbpApplication
            // 
            this.tbpApplication.Controls.Add(this.btnBrowse);
            this.tbpApplication.Controls.Add(this.txtDataFileLocation);
            this.tbpApplication.Controls.Add(this.lblDataFileLocation);
            this.tbpApplication.Controls.Add(this.chkPromptOnClose);
            this.tbpApplication.Location = new System.Drawing.Point(4, 22);
            this.tbpApplication.Name = "tbpApplication";
            this.tbpApplication.Padding = new System.Windows.Forms.Padding(3);
            this.tbpApplication.Size = new System.Drawing.Size(388, 283);
            this.tbpApplication.TabIndex = 2;
            this.tbpApplication.Text = "Application";
            this.tbpApplication.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(305, 34);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtDataFileLocation
            // 
            this.txtDataFileLocation.Location = new System.Drawing.Point(109, 36);
            this.txtDataFileLocation.Name = "txtDataFileLocation";
            this.txtDataFileLocation.Size = new System.Drawing.Size(190, 20);
            this.txtDataFileLocation.TabIndex = 2;
            // 
            // lblDataFileLocation
            // 
            this.lblDataFileLocation.Location = new System.Drawing.Point(3, 36);
            this.lblDataFileLocation.Name = "lblDataFileLocation";
            this.lblDataFileLocation.Size = new System.Drawing.Size(105, 20);
            this.lblDataFileLocation.TabIndex = 1;
            this.lblDataFileLocation.Text = "Data file location:";
            this.lblDataFileLocation.Values.ExtraText = "";
            this.lblDataFileLocation.Values.Image = null;
            this.lblDataFileLocation.Values.Text = "Data file location:";
            // 
            // chkPromptOnClose
            // 
            this.chkPromptOnClose.Location = new System.Drawing.Point(10, 10);
            this.chkPromptOnClose.Name = "chkPromptOnClose";
            this.chkPromptOnClose.Size = new System.Drawing.Size(118, 20);
            this.chkPromptOnClose.TabIndex = 0;
            this.chkPromptOnClose.Text = "Prompt on close?";
            this.chkPromptOnClose.Values.ExtraText = "";
            this.chkPromptOnClose.Values.Image = null;
            this.chkPromptOnClose.Values.Text = "Prompt on close?";
            // 
            // tbpList
            // 
            this.tbpList.Controls.Add(this.btnRestoreDefaults);
            this.tbpList.Controls.Add(this.grpNotes);
            this.tbpList.Controls.Add(this.grpListItem);
            this.tbpList.Controls.Add(this.grpCategory);
            this.tbpList.Controls.Add(this.grpTitle);
            this.tbpList.Controls.Add(this.shopping_list_panel);
            this.tbpList.Location = new System.Drawing.Point(4, 22);
            this.tbpList.Name = "tbpList";
            this.tbpList.Padding = new System.Windows.Forms.Padding(3);
            this.tbpList.Size = new System.Drawing.Size(388, 283);
            this.tbpList.TabIndex = 3;
            this.tbpList.Text = "List";
            this.tbpList.UseVisualStyleBackColor = true;
            // 
            // btnRestoreDefaults
            // 
            this.btnRestoreDefaults.Location = new System.Drawing.Point(307, 241);
            this.btnRestoreDefaults.Name = "btnRestoreDefaults";
            this.btnRestoreDefaults.Size = new System.Drawing.Size(75, 36);
            this.btnRestoreDefaults.TabIndex = 3;
            this.btnRestoreDefaults.Text = "Restore Defaults";
            this.btnRestoreDefaults.UseVisualStyleBackColor = true;
            this.btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
            // 
            // grpNotes
            // 
            this.grpNotes.Controls.Add(this.btnNotesFont);
            this.grpNotes.Controls.Add(this.kcbNotes);
            this.grpNotes.ForeColor = System.Drawing.Color.Navy;
            this.grpNotes.Location = new System.Drawing.Point(6, 210);
            this.grpNotes.Name = "grpNotes";
            this.grpNotes.Size = new System.Drawing.Size(181, 62);
            this.grpNotes.TabIndex = 1;
            this.grpNotes.TabStop = false;
            this.grpNotes.Text = "Notes";
            // 
            // btnNotesFont
            // 
            this.btnNotesFont.Location = new System.Drawing.Point(67, 19);
            this.btnNotesFont.Name = "btnNotesFont";
            this.btnNotesFont.Size = new System.Drawing.Size(90, 25);
            this.btnNotesFont.TabIndex = 4;
            this.btnNotesFont.Text = "Font";
            this.btnNotesFont.Values.ExtraText = "";
            this.btnNotesFont.Values.Image = null;
            this.btnNotesFont.Values.ImageStates.ImageCheckedNormal = null;
            this.btnNotesFont.Values.ImageStates.ImageCheckedPressed = null;
            this.btnNotesFont.Values.ImageStates.ImageCheckedTracking = null;
            this.btnNotesFont.Values.Text = "Font";
            this.btnNotesFont.Click += new System.EventHandler(this.btnNotesFont_Click);
            // 
            // kcbNotes
            // 
            this.kcbNotes.Location = new System.Drawing.Point(6, 19);
            this.kcbNotes.Name = "kcbNotes";
            this.kcbNotes.Size = new System.Drawing.Size(35, 25);
            this.kcbNotes.TabIndex = 4;
            this.kcbNotes.Values.ExtraText = "";
            this.kcbNotes.Values.Image = ((System.Drawing.Image)(resources.GetObject("kcbNotes.Values.Image")));
            this.kcbNotes.Values.ImageStates.ImageCheckedNormal = null;
            this.kcbNotes.Values.ImageStates.ImageCheckedPressed = null;
            this.kcbNotes.Values.ImageStates.ImageCheckedTracking = null;
            this.kcbNotes.Values.Text = "";
            this.kcbNotes.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.kcbNotes_SelectedColorChanged);
            // 
            // grpListItem
            // 
            this.grpListItem.Controls.Add(this.btnListItemFont);
            this.grpListItem.Controls.Add(this.kcbListItem);
            this.grpListItem.ForeColor = System.Drawing.Color.Navy;
            this.grpListItem.Location = new System.Drawing.Point(6, 142);
            this.grpListItem.Name = "grpListItem";
            this.grpListItem.Size = new System.Drawing.Size(181, 62);
            this.grpListItem.TabIndex = 1;
            this.grpListItem.TabStop = false;
            this.grpListItem.Text = "List Item";
            // 
            // btnListItemFont
            // 
            this.btnListItemFont.Location = new System.Drawing.Point(67, 19);
            this.btnListItemFont.Name = "btnListItemFont";
            this.btnListItemFont.Size = new System.Drawing.Size(90, 25);
            this.btnListItemFont.TabIndex = 4;
            this.btnListItemFont.Text = "Font";
            this.btnListItemFont.Values.ExtraText = "";
            this.btnListItemFont.Values.Image = null;
            this.btnListItemFont.Values.ImageStates.ImageCheckedNormal = null;
            this.btnListItemFont.Values.ImageStates.ImageCheckedPressed = null;
            this.btnListItemFont.Values.ImageStates.ImageCheckedTracking = null;
            this.btnListItemFont.Values.Text = "Font";
            this.btnListItemFont.Click += new System.EventHandler(this.btnListItemFont_Click);
            // 
            // kcbListItem
            // 
            this.kcbListItem.Location = new System.Drawing.Point(6, 19);
            this.kcbListItem.Name = "kcbListItem";
            this.kcbListItem.Size = new System.Drawing.Size(35, 25);
            this.kcbListItem.TabIndex = 5;
            this.kcbListItem.Values.ExtraText = "";
            this.kcbListItem.Values.Image = ((System.Drawing.Image)(resources.GetObject("kcbListItem.Values.Image")));
            this.kcbListItem.Values.ImageStates.ImageCheckedNormal = null;
            this.kcbListItem.Values.ImageStates.ImageCheckedPressed = null;
            this.kcbListItem.Values.ImageStates.ImageCheckedTracking = null;
            this.kcbListItem.Values.Text = "";
            this.kcbListItem.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.kcbListItem_SelectedColorChanged);
            // 
            // grpCategory
            // 
            this.grpCategory.Controls.Add(this.btnCategoryFont);
            this.grpCategory.Controls.Add(this.kcbCategory);
            this.grpCategory.ForeColor = System.Drawing.Color.Navy;
            this.grpCategory.Location = new System.Drawing.Point(6, 74);
            this.grpCategory.Name = "grpCategory";
            this.grpCategory.Size = new System.Drawing.Size(181, 62);
            this.grpCategory.TabIndex = 1;
            this.grpCategory.TabStop = false;
            this.grpCategory.Text = "Category";
            // 
            // btnCategoryFont
            // 
            this.btnCategoryFont.Location = new System.Drawing.Point(67, 19);
            this.btnCategoryFont.Name = "btnCategoryFont";
            this.btnCategoryFont.Size = new System.Drawing.Size(90, 25);
            this.btnCategoryFont.TabIndex = 5;
            this.btnCategoryFont.Text = "Font";
            this.btnCategoryFont.Values.ExtraText = "";
            this.btnCategoryFont.Values.Image = null;
            this.btnCategoryFont.Values.ImageStates.ImageCheckedNormal = null;
            this.btnCategoryFont.Values.ImageStates.ImageCheckedPressed = null;
            this.btnCategoryFont.Values.ImageStates.ImageCheckedTracking = null;
            this.btnCategoryFont.Values.Text = "Font";
            this.btnCategoryFont.Click += new System.EventHandler(this.btnCategoryFont_Click);
            // 
            // kcbCategory
            // 
            this.kcbCategory.Location = new System.Drawing.Point(6, 19);
            this.kcbCategory.Name = "kcbCategory";
            this.kcbCategory.Size = new System.Drawing.Size(35, 25);
            this.kcbCategory.TabIndex = 3;
            this.kcbCategory.Values.ExtraText = "";
            this.kcbCategory.Values.Image = ((System.Drawing.Image)(resources.GetObject("kcbCategory.Values.Image")));
            this.kcbCategory.Values.ImageStates.ImageCheckedNormal = null;
            this.kcbCategory.Values.ImageStates.ImageCheckedPressed = null;
            this.kcbCategory.Values.ImageStates.ImageCheckedTracking = null;
            this.kcbCategory.Values.Text = "";
            this.kcbCategory.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.kcbCategory_SelectedColorChanged);
            // 
            // grpTitle
            // 
            this.grpTitle.Controls.Add(this.lblTitleFont);
            this.grpTitle.Controls.Add(this.btnTitleFont);
            this.grpTitle.Controls.Add(this.kcbTitle);
            this.grpTitle.ForeColor = System.Drawing.Color.Navy;
            this.grpTitle.Location = new System.Drawing.Point(6, 6);
            this.grpTitle.Name = "grpTitle";
            this.grpTitle.Size = new System.Drawing.Size(181, 62);
            this.grpTitle.TabIndex = 1;
            this.grpTitle.TabStop = false;
            this.grpTitle.Text = "Title";
            // 
            // lblTitleFont
            // 
            this.lblTitleFont.Location = new System.Drawing.Point(56, 50);
            this.lblTitleFont.Name = "lblTitleFont";
            this.lblTitleFont.Size = new System.Drawing.Size(6, 2);
            this.lblTitleFont.TabIndex = 4;
            this.lblTitleFont.Values.ExtraText = "";
            this.lblTitleFont.Values.Image = null;
            this.lblTitleFont.Values.Text = "";
            // 
            // btnTitleFont
            // 
            this.btnTitleFont.Location = new System.Drawing.Point(67, 19);
            this.btnTitleFont.Name = "btnTitleFont";
            this.btnTitleFont.Size = new System.Drawing.Size(90, 25);
            this.btnTitleFont.TabIndex = 4;
            this.btnTitleFont.Text = "Font";
            this.btnTitleFont.Values.ExtraText = "";
            this.btnTitleFont.Values.Image = null;
            this.btnTitleFont.Values.ImageStates.ImageCheckedNormal = null;
            this.btnTitleFont.Values.ImageStates.ImageCheckedPressed = null;
            this.btnTitleFont.Values.ImageStates.ImageCheckedTracking = null;
            this.btnTitleFont.Values.Text = "Font";
            this.btnTitleFont.Click += new System.EventHandler(this.btnTitleFont_Click);
            // 
            // kcbTitle
            // 
            this.kcbTitle.Location = new System.Drawing.Point(6, 19);
            this.kcbTitle.Name = "kcbTitle";
            this.kcbTitle.Size = new System.Drawing.Size(35, 25);
            this.kcbTitle.TabIndex = 3;
            this.kcbTitle.Values.ExtraText = "";
            this.kcbTitle.Values.Image = ((System.Drawing.Image)(resources.GetObject("kcbTitle.Values.Image")));
            this.kcbTitle.Values.ImageStates.ImageCheckedNormal = null;
            this.kcbTitle.Values.ImageStates.ImageCheckedPressed = null;
            this.kcbTitle.Values.ImageStates.ImageCheckedTracking = null;
            this.kcbTitle.Values.Text = "";
            this.kcbTitle.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.kcbTitle_SelectedColorChanged);
            // 
            // shopping_list_panel
            // 
            this.shopping_list_panel.BackColor = System.Drawing.Color.White;
            this.shopping_list_panel.CategoryColor = System.Drawing.Color.DarkBlue;
            this.shopping_list_panel.CategoryFont = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.shopping_list_panel.EnableDrawing = true;
            this.shopping_list_panel.ItemColor = System.Drawing.Color.Black;
            this.shopping_list_panel.ItemFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.shopping_list_panel.List = null;
            this.shopping_list_panel.Location = new System.Drawing.Point(193, 6);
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
            // 
            // tbpListItem
            // 
            this.tbpListItem.Controls.Add(this.lblDefaultQuantity);
            this.tbpListItem.Controls.Add(this.txtDefaultQuantity);
            this.tbpListItem.Location = new System.Drawing.Point(4, 22);
            this.tbpListItem.Name = "tbpListItem";
            this.tbpListItem.Padding = new System.Windows.Forms.Padding(3);
            this.tbpListItem.Size = new System.Drawing.Size(388, 283);
            this.tbpListItem.TabIndex = 5;
            this.tbpListItem.Text = "List Item";
            this.tbpListItem.UseVisualStyleBackColor = true;
            // 
            // lblDefaultQuantity
            // 
            this.lblDefaultQuantity.Location = new System.Drawing.Point(6, 7);
            this.lblDefaultQuantity.Name = "lblDefaultQuantity";
            this.lblDefaultQuantity.Size = new System.Drawing.Size(101, 20);
            this.lblDefaultQuantity.TabIndex = 2;
            this.lblDefaultQuantity.Text = "Default quantity:";
            this.lblDefaultQuantity.Values.ExtraText = "";
            this.lblDefaultQuantity.Values.Image = null;
            this.lblDefaultQuantity.Values.Text = "Default quantity:";
            // 
            // txtDefaultQuantity
            // 
            this.txtDefaultQuantity.Location = new System.Drawing.Point(115, 7);
            this.txtDefaultQuantity.Name = "txtDefaultQuantity";
            this.txtDefaultQuantity.Size = new System.Drawing.Size(134, 20);
            this.txtDefaultQuantity.TabIndex = 1;
            // 
            // tbpPrint
            // 
            this.tbpPrint.Controls.Add(this.chkPrintColumns);
            this.tbpPrint.Controls.Add(this.chkCheckboxes);
            this.tbpPrint.Location = new System.Drawing.Point(4, 22);
            this.tbpPrint.Name = "tbpPrint";
            this.tbpPrint.Padding = new System.Windows.Forms.Padding(3);
            this.tbpPrint.Size = new System.Drawing.Size(388, 283);
            this.tbpPrint.TabIndex = 4;
            this.tbpPrint.Text = "Print";
            this.tbpPrint.UseVisualStyleBackColor = true;
            // 
            // chkPrintColumns
            // 
            this.chkPrintColumns.Location = new System.Drawing.Point(10, 36);
            this.chkPrintColumns.Name = "chkPrintColumns";
            this.chkPrintColumns.Size = new System.Drawing.Size(98, 20);
            this.chkPrintColumns.TabIndex = 1;
            this.chkPrintColumns.Text = "Print columns";
            this.chkPrintColumns.Values.ExtraText = "";
            this.chkPrintColumns.Values.Image = null;
            this.chkPrintColumns.Values.Text = "Print columns";
            // 
            // chkCheckboxes
            // 
            this.chkCheckboxes.Location = new System.Drawing.Point(10, 10);
            this.chkCheckboxes.Name = "chkCheckboxes";
            this.chkCheckboxes.Size = new System.Drawing.Size(115, 20);
            this.chkCheckboxes.TabIndex = 0;
            this.chkCheckboxes.Text = "Print checkboxes";
            this.chkCheckboxes.Values.ExtraText = "";
            this.chkCheckboxes.Values.Image = null;
            this.chkCheckboxes.Values.Text = "Print checkboxes";
            // 
            // dlgSelectDataFile
            // 
            this.dlgSelectDataFile.Filter = "Data Files (*.dat)|*.dat";
            // 
            // tbpUpdates
            // 
            this.tbpUpdates.Controls.Add(this.chkAutomaticUpdates);
            this.tbpUpdates.Location = new System.Drawing.Point(4, 22);
            this.tbpUpdates.Name = "tbpUpdates";
            this.tbpUpdates.Size = new System.Drawing.Size(388, 283);
            this.tbpUpdates.TabIndex = 6;
            this.tbpUpdates.Text = "Updates";
            this.tbpUpdates.UseVisualStyleBackColor = true;
            // 
            // chkAutomaticUpdates
            // 
            this.chkAutomaticUpdates.AutoSize = true;
            this.chkAutomaticUpdates.Location = new System.Drawing.Point(10, 10);
            this.chkAutomaticUpdates.Name = "chkAutomaticUpdates";
            this.chkAutomaticUpdates.Size = new System.Drawing.Size(152, 17);
            this.chkAutomaticUpdates.TabIndex = 0;
            this.chkAutomaticUpdates.Text = "Enable automatic updates.";
            this.chkAutomaticUpdates.UseVisualStyleBackColor = true;
            // 
            // frmPreferences
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 362);
            this.Controls.Add(this.tabPreferences);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPreferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.frmPreferences_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trkRecentFileListLength)).EndInit();
            this.tabPreferences.ResumeLayout(false);
            this.tbpFile.ResumeLayout(false);
            this.tbpFile.PerformLayout();
            this.tbpApplication.ResumeLayout(false);
            this.tbpApplication.PerformLayout();
            this.tbpList.ResumeLayout(false);
            this.grpNotes.ResumeLayout(false);
            this.grpListItem.ResumeLayout(false);
            this.grpCategory.ResumeLayout(false);
            this.grpTitle.ResumeLayout(false);
            this.grpTitle.PerformLayout();
            this.tbpListItem.ResumeLayout(false);
            this.tbpListItem.PerformLayout();
            this.tbpPrint.ResumeLayout(false);
            this.tbpPrint.PerformLayout();
            this.tbpUpdates.ResumeLayout(false);
            this.tbpUpdates.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        
        public frmPreferences()
        {
            InitializeComponent();
            currentList = null;
            // Setting the text raises txtRecentFileListLength_TextChanged, which moves the track
            // bar to the same value, so both controls start in step.
            this.txtRecentFileListLength.Text = GlobalSettings.RecentFileLength.ToString();
            // The sample list has one title, one category, one item and its notes, so each of the
            // four styled parts appears in the preview.
            BaseShoppingList dummyList = new BaseShoppingList("Title");
            BaseCategory dummyCategory = new BaseCategory("Category");
            BaseListItem dummyItem = new BaseListItem(dummyList, new BaseItem("List Item"), dummyCategory, "", "Notes");
            dummyList.AddListItem(dummyItem);
            shopping_list_panel.List = dummyList;
            // Read-only so the sample cannot be edited through the preview. Redraw paints it with
            // the styles set in InitializeComponent.
            shopping_list_panel.ReadOnly = true;
            shopping_list_panel.Redraw();
        }

        private void frmPreferences_Load(object sender, EventArgs e)
        {
            this.Text = GlobalSettings.AppName + " Preferences";
            this.chkAutoSave.Checked = GlobalSettings.AutoSave;
            this.txtRecentFileListLength.Text = GlobalSettings.RecentFileLength.ToString();
            this.trkRecentFileListLength.Value = GlobalSettings.RecentFileLength;
            this.chkOpenRecentFile.Checked = GlobalSettings.LoadRecentFile;
            this.txtLocation.Text = GlobalSettings.DefaultSaveFolder;
            this.chkPromptOnClose.Checked = GlobalSettings.PromptOnClose;
            // The box shows the pending data file location, and btnOK_Click writes the box back to
            // PendingDataFileLocation, not to DataFileLocation.
            this.txtDataFileLocation.Text = GlobalSettings.PendingDataFileLocation;

            // The color buttons only show the saved colors. The panel below receives both colors
            // and fonts, because fonts have no widget of their own and are read back from the
            // panel on OK.
            this.kcbTitle.SelectedColor = GlobalSettings.TitleColor;
            this.kcbCategory.SelectedColor = GlobalSettings.CategoryColor;
            this.kcbListItem.SelectedColor = GlobalSettings.ItemColor;
            this.kcbNotes.SelectedColor = GlobalSettings.NotesColor;

            this.shopping_list_panel.TitleColor = GlobalSettings.TitleColor;
            this.shopping_list_panel.TitleFont = GlobalSettings.TitleFont;
            this.shopping_list_panel.CategoryColor = GlobalSettings.CategoryColor;
            this.shopping_list_panel.CategoryFont = GlobalSettings.CategoryFont;
            this.shopping_list_panel.ItemColor = GlobalSettings.ItemColor;
            this.shopping_list_panel.ItemFont = GlobalSettings.ItemFont;
            this.shopping_list_panel.NotesColor = GlobalSettings.NotesColor;
            this.shopping_list_panel.NotesFont = GlobalSettings.NotesFont;

            txtDefaultQuantity.Text = GlobalSettings.DefaultListItemQuantity;            
            
            SelectOrCreateCategory();

            this.chkCheckboxes.Checked = GlobalSettings.PrintCheckboxes;
            this.chkPrintColumns.Checked = GlobalSettings.PrintColumns;

            chkAutomaticUpdates.Checked = GlobalSettings.AutomaticUpdateChecking;
        }

        private void SelectOrCreateCategory()
        {
           
        }

        /// <summary>
        /// TryParse leaves 0 in x when parsing fails, so "abc", "" and "0" all take the reset
        /// branch, as do negatives and anything over 25, the track bar's maximum. For example, "30"
        /// is replaced by the stored length. Writing the text back raises this handler again with
        /// the valid value, which then sets the track bar.
        /// </summary>
        private void txtRecentFileListLength_TextChanged(object sender, EventArgs e)
        {
            int x = -1;
            Int32.TryParse(txtRecentFileListLength.Text, out x);
            if (x == -1 || x <= 0 || x > 25)
            {
                x = GlobalSettings.RecentFileLength;
                txtRecentFileListLength.Text = x.ToString();
            }
            this.trkRecentFileListLength.Value = x; 
        }

        private void trkRecentFileListLength_Scroll(object sender, EventArgs e)
        {
            // Setting the text raises TextChanged, which writes the same value back to the track
            // bar and ends the exchange.
            txtRecentFileListLength.Text = trkRecentFileListLength.Value.ToString();
        }

        private void btnBrowseLocation_Click(object sender, EventArgs e)
        {
            // The browser starts at the saved folder only when that folder exists. A path typed in
            // txtLocation but not yet saved is not used as the start.
            if (Directory.Exists(GlobalSettings.DefaultSaveFolder))
            {
                this.fbrDefaultLocation.SelectedPath = GlobalSettings.DefaultSaveFolder;
            }
            if (this.fbrDefaultLocation.ShowDialog() == DialogResult.OK)
                this.txtLocation.Text = this.fbrDefaultLocation.SelectedPath;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything to GlobalSettings, so pending styles on the preview
            // panel are not saved.
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {            
            // Backup settings
            GlobalSettings.BackupSettings();

            GlobalSettings.AutoSave = this.chkAutoSave.Checked;
            // The track bar value is used rather than the text box, because TextChanged keeps the
            // bar within its range of 1 to 25.
            GlobalSettings.RecentFileLength = this.trkRecentFileListLength.Value;
            GlobalSettings.LoadRecentFile = this.chkOpenRecentFile.Checked;
            // Default path

            string defaultLocation = this.txtLocation.Text;
            // Make sure it exists
            if (!Directory.Exists(defaultLocation))
            {
                // An empty or invalid path makes CreateDirectory throw; for example, "" gives an
                // ArgumentException. The catch then puts the previously saved folder into both the
                // variable and the text box, so the bad path is not stored.
                try
                {
                    Directory.CreateDirectory(defaultLocation);
                }
                catch
                {
                    // Something went wrong- revert the setting
                    defaultLocation = GlobalSettings.DefaultSaveFolder;
                    this.txtLocation.Text = defaultLocation;
                }
            }
            // By this point defaultLocation is an existing folder, a newly created one, or the
            // previous setting.
            GlobalSettings.DefaultSaveFolder = defaultLocation;

            GlobalSettings.PromptOnClose = this.chkPromptOnClose.Checked;
            GlobalSettings.PendingDataFileLocation = this.txtDataFileLocation.Text;
            GlobalSettings.PrintCheckboxes = this.chkCheckboxes.Checked;
            GlobalSettings.PrintColumns = this.chkPrintColumns.Checked;

            // Colors are read from the preview panel rather than from the color buttons, so both
            // restores and color picks count. Fonts, which exist only on the panel, are read the
            // same way.
            GlobalSettings.TitleColor = this.shopping_list_panel.TitleColor;
            GlobalSettings.CategoryColor = this.shopping_list_panel.CategoryColor;
            GlobalSettings.ItemColor = this.shopping_list_panel.ItemColor;
            GlobalSettings.NotesColor = this.shopping_list_panel.NotesColor;

            GlobalSettings.TitleFont = this.shopping_list_panel.TitleFont;
            GlobalSettings.CategoryFont = this.shopping_list_panel.CategoryFont;
            GlobalSettings.ItemFont = this.shopping_list_panel.ItemFont;
            GlobalSettings.NotesFont = this.shopping_list_panel.NotesFont;

            this.btnRestoreDefaults.Enabled = HasListStyleChangedFromDefault();

            GlobalSettings.DefaultListItemQuantity = this.txtDefaultQuantity.Text;

            GlobalSettings.AutomaticUpdateChecking = this.chkAutomaticUpdates.Checked;

            // Save Category changes
            SelectOrCreateCategory();

            // Saving comes after every assignment, so one SaveSettings call persists the whole
            // dialog, and the sink is told only after the save.
            GlobalSettings.SaveSettings();

            // Send the event to ourselves, maybe someone listening..
            sink.PreferencesUpdated(null);

            Close();
        }

        /// <summary>
        /// Declared with new, so it replaces Form.ShowDialog(IWin32Window) only when called through
        /// a frmPreferences reference. It refreshes the auto save box first and discards the dialog
        /// result.
        /// </summary>
        public new void ShowDialog(IWin32Window owner)
        {
            this.chkAutoSave.Checked = GlobalSettings.AutoSave;
            base.ShowDialog(owner);
        }

        private void kcbTitle_SelectedColorChanged(object sender, ComponentFactory.Krypton.Toolkit.ColorEventArgs e)
        {
            // Each color handler updates only the preview panel; the new color reaches
            // GlobalSettings only when OK is pressed.
            shopping_list_panel.TitleColor = e.Color;
            this.btnRestoreDefaults.Enabled = HasListStyleChangedFromDefault();
        } 
       
        private void kcbCategory_SelectedColorChanged(object sender, ComponentFactory.Krypton.Toolkit.ColorEventArgs e)
        {
            shopping_list_panel.CategoryColor = e.Color;
            this.btnRestoreDefaults.Enabled = HasListStyleChangedFromDefault();
        }

        private void kcbListItem_SelectedColorChanged(object sender, ComponentFactory.Krypton.Toolkit.ColorEventArgs e)
        {
            shopping_list_panel.ItemColor = e.Color;
            this.btnRestoreDefaults.Enabled = HasListStyleChangedFromDefault();
        }

        private void kcbNotes_SelectedColorChanged(object sender, ComponentFactory.Krypton.Toolkit.ColorEventArgs e)
        {
            shopping_list_panel.NotesColor = e.Color;
            this.btnRestoreDefaults.Enabled = HasListStyleChangedFromDefault();
        }

        private void btnTitleFont_Click(object sender, EventArgs e)
        {
            // Seeding the dialog with the current font means a cancelled dialog reads back that
            // same font, so the ShowDialog result is not checked. The other three font handlers
            // work the same way.
            dlgFont.Font = shopping_list_panel.TitleFont;
            dlgFont.ShowDialog(this);

            shopping_list_panel.TitleFont = dlgFont.Font;
            this.btnRestoreDefaults.Enabled = HasListStyleChangedFromDefault();
        }

        private void btnCategoryFont_Click(object sender, EventArgs e)
        {
            dlgFont.Font = shopping_list_panel.CategoryFont;
            dlgFont.ShowDialog(this);

            shopping_list_panel.CategoryFont = dlgFont.Font;
            this.btnRestoreDefaults.Enabled = HasListStyleChangedFromDefault();
        }

        private void btnListItemFont_Click(object sender, EventArgs e)
        {
            dlgFont.Font = shopping_list_panel.ItemFont;
            dlgFont.ShowDialog(this);

            shopping_list_panel.ItemFont = dlgFont.Font;
            this.btnRestoreDefaults.Enabled = HasListStyleChangedFromDefault();
        }

        private void btnNotesFont_Click(object sender, EventArgs e)
        {
            dlgFont.Font = shopping_list_panel.NotesFont;
            dlgFont.ShowDialog(this);

            shopping_list_panel.NotesFont = dlgFont.Font;
            this.btnRestoreDefaults.Enabled = HasListStyleChangedFromDefault();
        }
        /// <summary>
        /// Compares the name, the four style flags and the size. So Arial 10 bold and Arial 10
        /// regular differ, while two separately created Arial 10 regular fonts match.
        /// </summary>
        private bool AreFontsEqual(System.Drawing.Font font1, System.Drawing.Font font2)
        {
            if (!font1.Name.Equals(font2.Name))
                return false;
            if (font1.Bold != font2.Bold)
                return false;
            if (font1.Italic != font2.Italic)
                return false;
            if (font1.Strikeout != font2.Strikeout)
                return false;
            if (font1.Underline != font2.Underline)
                return false;
            if (font1.Size != font2.Size)
                return false;
            return true;
        }
        /// <summary>
        /// Only red, green and blue are compared, so alpha and color names are ignored. Color.Black
        /// and Color.FromArgb(0, 0, 0) count as equal here, although Color.Equals would not.
        /// </summary>
        private bool AreColorsEqual(System.Drawing.Color color1, System.Drawing.Color color2)
        {
            if (color1.R != color2.R)
                return false;
            if (color1.G != color2.G)
                return false;
            if (color1.B != color2.B)
                return false;
            return true;
        }
        
        /// <summary>
        /// Checks title, category, item and notes in that order, font before color, and returns
        /// true at the first pair that differs from its GlobalSettings default.
        /// </summary>
        private bool HasListStyleChangedFromDefault()
        {
            if (!AreFontsEqual(GlobalSettings.DefaultTitleFont, this.shopping_list_panel.TitleFont))
                return true;
            if (!AreColorsEqual(GlobalSettings.DefaultTitleColor, this.shopping_list_panel.TitleColor))
                return true;
            if (!AreFontsEqual(GlobalSettings.DefaultCategoryFont, this.shopping_list_panel.CategoryFont))
                return true;
            if (!AreColorsEqual(GlobalSettings.DefaultCategoryColor, this.shopping_list_panel.CategoryColor))
                return true;
            if (!AreFontsEqual(GlobalSettings.DefaultItemFont, this.shopping_list_panel.ItemFont))
                return true;
            if (!AreColorsEqual(GlobalSettings.DefaultItemColor, this.shopping_list_panel.ItemColor))
                return true;
            if (!AreFontsEqual(GlobalSettings.DefaultNotesFont, this.shopping_list_panel.NotesFont))
                return true;
            if (!AreColorsEqual(GlobalSettings.DefaultNotesColor, this.shopping_list_panel.NotesColor))
                return true;
            return false;
        }

        private void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            // Does nothing, not even asking the user, when the preview already matches the
            // defaults.
            if (HasListStyleChangedFromDefault())
            {
                if (MessageBox.Show("Are you sure you would like to reset to the default list style? Any" +
                    " custom styles will be lost.", "Restore Defaults Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Colors go to both the panel and the color buttons so the buttons show the
                    // restored colors. Fonts go to the panel only, since they have no button of
                    // their own.
                    this.shopping_list_panel.TitleColor = GlobalSettings.DefaultTitleColor;
                    this.kcbTitle.SelectedColor = GlobalSettings.DefaultTitleColor;
                    this.shopping_list_panel.TitleFont = GlobalSettings.DefaultTitleFont;
                    this.shopping_list_panel.CategoryColor = GlobalSettings.DefaultCategoryColor;
                    this.kcbCategory.SelectedColor = GlobalSettings.DefaultCategoryColor;
                    this.shopping_list_panel.CategoryFont = GlobalSettings.DefaultCategoryFont;
                    this.shopping_list_panel.ItemColor = GlobalSettings.DefaultItemColor;
                    this.kcbListItem.SelectedColor = GlobalSettings.DefaultItemColor;
                    this.shopping_list_panel.ItemFont = GlobalSettings.DefaultItemFont;
                    this.shopping_list_panel.NotesColor = GlobalSettings.DefaultNotesColor;
                    this.kcbNotes.SelectedColor = GlobalSettings.DefaultNotesColor;
                    this.shopping_list_panel.NotesFont = GlobalSettings.DefaultNotesFont;

                    this.btnRestoreDefaults.Enabled = HasListStyleChangedFromDefault();
                }
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // With CheckFileExists off, the dialog accepts a name that does not exist yet, which
            // lets the create branch below run.
            dlgSelectDataFile.CheckFileExists = false;
            // Starts at the active DataFileLocation, not at the pending location shown in the box.
            dlgSelectDataFile.FileName = GlobalSettings.DataFileLocation;
            if (dlgSelectDataFile.ShowDialog() != DialogResult.Cancel)
            {
                if (File.Exists(dlgSelectDataFile.FileName))
                {
                    if (DataFileValidator.IsDataFileValid(dlgSelectDataFile.FileName))
                    {
                        this.txtDataFileLocation.Text = dlgSelectDataFile.FileName;
                        return;  // Chosen file exists and is valid.. Don't do other checks
                    }
                    else
                    {
                        MessageBox.Show("The chosen data file is not in a valid format. Please choose another one.", "Invalid Data File Format", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // An invalid file shows a warning and reopens the dialog by calling this
                        // handler again. Each further invalid pick adds one more nested call,
                        // until a valid file, a new file or Cancel ends the chain.
                        btnBrowse_Click(sender, e);
                    }
                }
                else
                {
                    DialogResult res = MessageBox.Show("The selected data file doesn't exist. Create it?", "Data File Not Found", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        // If creation fails, the box keeps its previous text. Either way only the
                        // box changes, and PendingDataFileLocation is written from it on OK.
                        if (DataFileValidator.CreateDataFile(dlgSelectDataFile.FileName))
                        {
                            this.txtDataFileLocation.Text = dlgSelectDataFile.FileName;
                        }
                    }
                }
            }
        }

        #region Unused Listener Methods
        public void ListCreated(BaseShoppingList list, int index)
        {
            
        }

        public void ListItemAdded(BaseListItem item, BaseShoppingList list, int index)
        {
            
        }

        public void GeneralListItemAdded(BaseListItem item, BaseShoppingList list, int index)
        {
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

        public void ListSelected(BaseShoppingList list)
        {
            
        }
        public void ListRenamed(BaseShoppingList list, string oldName, string newName)
        {
            
        }

        public void ListItemSelected(BaseListItem item)
        {
            
        }
        public void ListItemVisibleChanged(BaseListItem item, bool oldVisible, bool newVisible)
        {
            
        }

        public void ListDeselected()
        {
            
        }

        public void ListItemDeselected()
        {
            
        }

        public void ListDeleted(BaseShoppingList list)
        {
            
        }

        public void ListItemDeleted(BaseListItem item)
        {
            
        }

        public void ListOpened(BaseShoppingList list)
        {
            currentList = list;
        }

        public void ListClosed(BaseShoppingList list)
        {
            currentList = null;
        }

        public void ListItemPaste(BaseListItem item)
        {
        }

        public void CategoryAddedToList(BaseShoppingList list, BaseCategory category)
        {
        }
        public void SetSink(ShoppingSink s)
        {
            // The sink is only stored here; btnOK_Click is its one user in this form.
            sink = s;
        }
        #endregion

        #region ICategoryListener Members

        public void CategoryAdded(BaseCategory bc)
        {
        }

        public void CategoryDeleted(BaseCategory bc)
        {
        }

        public void CategoryRenamed(Shopping.Structures.BaseCategory bc, string oldName, string newName)
        {
        }

        #endregion
    }
}
