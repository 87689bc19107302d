namespace ShoppingApp
{
    using System.ComponentModel;
    using System.Windows.Forms;
    
    partial class GlobalItemView
    {
        private IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            Application.Idle -= (Application_Idle);
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalItemView));
            this.lsvItems = new ListView();
            this.clmName = new ColumnHeader();
            this.ctmItem = new ContextMenuStrip(this.components);
            this.mnuAddItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.mnuItemCut = new ToolStripMenuItem();
            this.mnuItemCopy = new ToolStripMenuItem();
            this.mnuItemPaste = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.mnuEditItem = new ToolStripMenuItem();
            this.mnuRenameItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.mnuItemCreate = new ToolStripMenuItem();
            this.mnuDeleteItem = new ToolStripMenuItem();
            this.imlGlobalItems = new ImageList(this.components);
            this.spltMain = new SplitContainer();
            this.tblSearch = new TableLayoutPanel();
            this.btnClear = new Button();
            this.txtQuery = new TextBox();
            this.lblItemFilter = new Label();
            this.pctSearch = new PictureBox();
            this.tltClear = new ToolTip(this.components);
            this.tltQuery = new ToolTip(this.components);
            this.ctmItem.SuspendLayout();
            this.spltMain.Panel1.SuspendLayout();
            this.spltMain.Panel2.SuspendLayout();
            this.spltMain.SuspendLayout();
            this.tblSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // lsvItems
            // 
            this.lsvItems.Columns.AddRange(new ColumnHeader[] {
            this.clmName});
            this.lsvItems.ContextMenuStrip = this.ctmItem;
            this.lsvItems.Dock = DockStyle.Fill;
            this.lsvItems.LabelEdit = true;
            this.lsvItems.LargeImageList = this.imlGlobalItems;
            this.lsvItems.Location = new System.Drawing.Point(0, 0);
            this.lsvItems.Name = "lsvItems";
            this.lsvItems.Size = new System.Drawing.Size(150, 120);
            this.lsvItems.Sorting = SortOrder.Ascending;
            this.lsvItems.TabIndex = 0;
            this.lsvItems.UseCompatibleStateImageBehavior = false;
            this.lsvItems.AfterLabelEdit += new LabelEditEventHandler(this.lsvItems_AfterLabelEdit);
            this.lsvItems.SelectedIndexChanged += new System.EventHandler(this.lsvItems_SelectedIndexChanged);
            this.lsvItems.DoubleClick += new System.EventHandler(this.lsvItems_DoubleClick);
            this.lsvItems.MouseDown += new MouseEventHandler(this.lsvItems_MouseDown);
            this.lsvItems.KeyUp += new KeyEventHandler(this.lsvItems_KeyUp);
            this.lsvItems.BeforeLabelEdit += new LabelEditEventHandler(this.lsvItems_BeforeLabelEdit);
            this.lsvItems.ItemDrag += new ItemDragEventHandler(this.lsvItems_ItemDrag);
            this.lsvItems.LostFocus += new System.EventHandler(this.lsvItems_LostFocus);
            // 
            // clmName
            // 
            this.clmName.Text = "Name";
            // 
            // ctmItem
            // 
            this.ctmItem.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctmItem.Items.AddRange(new ToolStripItem[] {
            this.mnuAddItem,
            this.toolStripMenuItem3,
            this.mnuItemCut,
            this.mnuItemCopy,
            this.mnuItemPaste,
            this.toolStripMenuItem1,
            this.mnuEditItem,
            this.mnuRenameItem,
            this.toolStripMenuItem2,
            this.mnuItemCreate,
            this.mnuDeleteItem});
            this.ctmItem.Name = "ctmItem";
            this.ctmItem.Size = new System.Drawing.Size(146, 198);
            this.ctmItem.Opened += new System.EventHandler(this.ctmItem_Opened);
            // 
            // mnuAddItem
            // 
            this.mnuAddItem.Enabled = false;
            this.mnuAddItem.Name = "mnuAddItem";
            this.mnuAddItem.Size = new System.Drawing.Size(145, 22);
            this.mnuAddItem.Text = "Add to List";
            this.mnuAddItem.MouseLeave += new System.EventHandler(this.mnuAddItem_MouseLeave);
            this.mnuAddItem.MouseEnter += new System.EventHandler(this.mnuAddItem_MouseEnter);
            this.mnuAddItem.Click += new System.EventHandler(this.mnuAddItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(142, 6);
            // 
            // mnuItemCut
            // 
            this.mnuItemCut.Enabled = false;
            this.mnuItemCut.Image = global::ShoppingApp.Properties.Resources.cut_16;
            this.mnuItemCut.Name = "mnuItemCut";
            this.mnuItemCut.ShortcutKeys = ((Keys)((Keys.Control | Keys.X)));
            this.mnuItemCut.Size = new System.Drawing.Size(145, 22);
            this.mnuItemCut.Text = "Cut";
            this.mnuItemCut.MouseLeave += new System.EventHandler(this.mnuItemCut_MouseLeave);
            this.mnuItemCut.MouseEnter += new System.EventHandler(this.mnuItemCut_MouseEnter);
            this.mnuItemCut.Click += new System.EventHandler(this.mnuItemCut_Click);
            // 
            // mnuItemCopy
            // 
            this.mnuItemCopy.Enabled = false;
            this.mnuItemCopy.Image = global::ShoppingApp.Properties.Resources.copy_16;
            this.mnuItemCopy.Name = "mnuItemCopy";
            this.mnuItemCopy.ShortcutKeys = ((Keys)((Keys.Control | Keys.C)));
            this.mnuItemCopy.Size = new System.Drawing.Size(145, 22);
            this.mnuItemCopy.Text = "Copy";
            this.mnuItemCopy.MouseLeave += new System.EventHandler(this.mnuItemCopy_MouseLeave);
            this.mnuItemCopy.MouseEnter += new System.EventHandler(this.mnuItemCopy_MouseEnter);
            this.mnuItemCopy.Click += new System.EventHandler(this.mnuItemCopy_Click);
            // 
            // mnuItemPaste
            // 
            this.mnuItemPaste.Enabled = false;
            this.mnuItemPaste.Image = global::ShoppingApp.Properties.Resources.paste_16;
            this.mnuItemPaste.Name = "mnuItemPaste";
            this.mnuItemPaste.ShortcutKeys = ((Keys)((Keys.Control | Keys.V)));
            this.mnuItemPaste.Size = new System.Drawing.Size(145, 22);
            this.mnuItemPaste.Text = "Paste";
            this.mnuItemPaste.MouseLeave += new System.EventHandler(this.mnuItemPaste_MouseLeave);
            this.mnuItemPaste.MouseEnter += new System.EventHandler(this.mnuItemPaste_MouseEnter);
            this.mnuItemPaste.Click += new System.EventHandler(this.mnuItemPaste_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(142, 6);
            // 
            // mnuEditItem
            // 
            this.mnuEditItem.Enabled = false;
            this.mnuEditItem.Name = "mnuEditItem";
            this.mnuEditItem.Size = new System.Drawing.Size(145, 22);
            this.mnuEditItem.Text = "Edit";
            this.mnuEditItem.MouseLeave += new System.EventHandler(this.mnuEditItem_MouseLeave);
            this.mnuEditItem.MouseEnter += new System.EventHandler(this.mnuEditItem_MouseEnter);
            this.mnuEditItem.Click += new System.EventHandler(this.mnuEditItem_Click);
            // 
            // mnuRenameItem
            // 
            this.mnuRenameItem.Enabled = false;
            this.mnuRenameItem.Name = "mnuRenameItem";
            this.mnuRenameItem.Size = new System.Drawing.Size(145, 22);
            this.mnuRenameItem.Text = "Rename";
            this.mnuRenameItem.MouseLeave += new System.EventHandler(this.mnuRenameItem_MouseLeave);
            this.mnuRenameItem.MouseEnter += new System.EventHandler(this.mnuRenameItem_MouseEnter);
            this.mnuRenameItem.Click += new System.EventHandler(this.mnuRenameItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(142, 6);
            // 
            // mnuItemCreate
            // 
            this.mnuItemCreate.Enabled = false;
            this.mnuItemCreate.Image = global::ShoppingApp.Properties.Resources.Item;
            this.mnuItemCreate.Name = "mnuItemCreate";
            this.mnuItemCreate.ShortcutKeys = ((Keys)((Keys.Control | Keys.I)));
            this.mnuItemCreate.Size = new System.Drawing.Size(145, 22);
            this.mnuItemCreate.Text = "Create";
            this.mnuItemCreate.MouseLeave += new System.EventHandler(this.mnuItemCreate_MouseLeave);
            this.mnuItemCreate.MouseEnter += new System.EventHandler(this.mnuItemCreate_MouseEnter);
            this.mnuItemCreate.Click += new System.EventHandler(this.mnuItemCreate_Click);
            // 
            // mnuDeleteItem
            // 
            this.mnuDeleteItem.Enabled = false;
            this.mnuDeleteItem.Image = global::ShoppingApp.Properties.Resources.delete_16;
            this.mnuDeleteItem.Name = "mnuDeleteItem";
            this.mnuDeleteItem.ShortcutKeys = ((Keys)((Keys.Delete)));
            this.mnuDeleteItem.Size = new System.Drawing.Size(145, 22);
            this.mnuDeleteItem.Text = "Delete";
            this.mnuDeleteItem.MouseLeave += new System.EventHandler(this.mnuDeleteItem_MouseLeave);
            this.mnuDeleteItem.MouseEnter += new System.EventHandler(this.mnuDeleteItem_MouseEnter);
            this.mnuDeleteItem.Click += new System.EventHandler(this.mnuDeleteItem_Click);
            // 
            // imlGlobalItems
            // 
            this.imlGlobalItems.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlGlobalItems.ImageStream"));
            this.imlGlobalItems.TransparentColor = System.Drawing.Color.Transparent;
            this.imlGlobalItems.Images.SetKeyName(0, "Item.png");
            // 
            // spltMain
            // 
            this.spltMain.Dock = DockStyle.Fill;
            this.spltMain.FixedPanel = FixedPanel.Panel1;
            this.spltMain.IsSplitterFixed = true;
            this.spltMain.Location = new System.Drawing.Point(0, 0);
            this.spltMain.Name = "spltMain";
            this.spltMain.Orientation = Orientation.Horizontal;
            // 
            // spltMain.Panel1
            // 
            this.spltMain.Panel1.Controls.Add(this.tblSearch);
            // 
            // spltMain.Panel2
            // 
            this.spltMain.Panel2.Controls.Add(this.lsvItems);
            this.spltMain.Size = new System.Drawing.Size(150, 150);
            this.spltMain.SplitterDistance = 26;
            this.spltMain.TabIndex = 1;
            // 
            // tblSearch
            // 
            this.tblSearch.ColumnCount = 4;
            this.tblSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.tblSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 62F));
            this.tblSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 29F));
            this.tblSearch.Controls.Add(this.btnClear, 3, 0);
            this.tblSearch.Controls.Add(this.txtQuery, 2, 0);
            this.tblSearch.Controls.Add(this.lblItemFilter, 1, 0);
            this.tblSearch.Controls.Add(this.pctSearch, 0, 0);
            this.tblSearch.Dock = DockStyle.Fill;
            this.tblSearch.Location = new System.Drawing.Point(0, 0);
            this.tblSearch.Name = "tblSearch";
            this.tblSearch.RowCount = 1;
            this.tblSearch.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblSearch.Size = new System.Drawing.Size(150, 26);
            this.tblSearch.TabIndex = 1;
            this.tblSearch.Paint += new PaintEventHandler(this.tblSearch_Paint);
            // 
            // btnClear
            // 
            this.btnClear.Dock = DockStyle.Fill;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatStyle = FlatStyle.Flat;
            this.btnClear.Image = global::ShoppingApp.Properties.Resources.delete_24;
            this.btnClear.Location = new System.Drawing.Point(124, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(23, 20);
            this.btnClear.TabIndex = 4;
            this.tltClear.SetToolTip(this.btnClear, "Clears the search field.");
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.Dock = DockStyle.Fill;
            this.txtQuery.Location = new System.Drawing.Point(93, 3);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(25, 20);
            this.txtQuery.TabIndex = 3;
            this.tltQuery.SetToolTip(this.txtQuery, "Enter item name or barcode to query item list.");
            this.txtQuery.TextChanged += new System.EventHandler(this.txtQuery_TextChanged);
            this.txtQuery.KeyUp += new KeyEventHandler(this.txtQuery_KeyUp);
            // 
            // lblItemFilter
            // 
            this.lblItemFilter.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lblItemFilter.AutoSize = true;
            this.lblItemFilter.Location = new System.Drawing.Point(31, 0);
            this.lblItemFilter.Name = "lblItemFilter";
            this.lblItemFilter.Size = new System.Drawing.Size(56, 26);
            this.lblItemFilter.TabIndex = 5;
            this.lblItemFilter.Text = "Item Filter:";
            this.lblItemFilter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pctSearch
            // 
            this.pctSearch.Image = global::ShoppingApp.Properties.Resources.Search;
            this.pctSearch.Location = new System.Drawing.Point(3, 3);
            this.pctSearch.Name = "pctSearch";
            this.pctSearch.Size = new System.Drawing.Size(22, 19);
            this.pctSearch.TabIndex = 6;
            this.pctSearch.TabStop = false;
            // 
            // tltQuery
            // 
            this.tltQuery.AutoPopDelay = 0;
            this.tltQuery.InitialDelay = 500;
            this.tltQuery.IsBalloon = true;
            this.tltQuery.ReshowDelay = 100;
            // 
            // GlobalItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.spltMain);
            this.Name = "GlobalItemView";
            this.ctmItem.ResumeLayout(false);
            this.spltMain.Panel1.ResumeLayout(false);
            this.spltMain.Panel2.ResumeLayout(false);
            this.spltMain.ResumeLayout(false);
            this.tblSearch.ResumeLayout(false);
            this.tblSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctSearch)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ListView lsvItems;
        private ImageList imlGlobalItems;
        private ContextMenuStrip ctmItem;
        private ToolStripMenuItem mnuAddItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuDeleteItem;
        private SplitContainer spltMain;
        private TextBox txtQuery;
        private TableLayoutPanel tblSearch;
        private Button btnClear;
        private ToolTip tltClear;
        private ColumnHeader clmName;
        private ToolTip tltQuery;
        private Label lblItemFilter;
        private ToolStripMenuItem mnuRenameItem;
        private ToolStripMenuItem mnuEditItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuItemCut;
        private ToolStripMenuItem mnuItemCopy;
        private ToolStripMenuItem mnuItemPaste;
        private PictureBox pctSearch;
        private ToolStripMenuItem mnuItemCreate;
    }
}
