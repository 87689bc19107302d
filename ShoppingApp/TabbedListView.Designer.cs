using System.Collections;
using Shopping.Central.Core;

namespace ShoppingApp {
	partial class TabbedListView {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabbedListView));
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tbpMain = new System.Windows.Forms.TabPage();
            this.tbpRecurringLists = new System.Windows.Forms.TabPage();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.sptMain = new System.Windows.Forms.SplitContainer();
            this.tblRecurringLists = new System.Windows.Forms.TableLayoutPanel();
            this.trvLists = new System.Windows.Forms.TreeView();
            this.imlRecurringLists = new System.Windows.Forms.ImageList(this.components);
            this.tlsRecurringLists = new System.Windows.Forms.ToolStrip();
            this.flpHeader = new System.Windows.Forms.FlowLayoutPanel();
            this.lblRecurringLists = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tsbCreateList = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteList = new System.Windows.Forms.ToolStripButton();
            this.shopping_list_view = new ShoppingApp.ShoppingListView();
            this.recurring_list_view = new ShoppingApp.RecurringShoppingListView();
            this.imlMain = new System.Windows.Forms.ImageList(this.components);
            this.tabMain.SuspendLayout();
            this.tbpMain.SuspendLayout();
            this.tbpRecurringLists.SuspendLayout();
            this.tblMain.SuspendLayout();
            this.sptMain.Panel1.SuspendLayout();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            this.tblRecurringLists.SuspendLayout();
            this.tlsRecurringLists.SuspendLayout();
            this.flpHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabMain.Controls.Add(this.tbpMain);
            this.tabMain.Controls.Add(this.tbpRecurringLists);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.ImageList = this.imlMain;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(605, 375);
            this.tabMain.TabIndex = 0;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tbpMain
            // 
            this.tbpMain.Controls.Add(this.shopping_list_view);
            this.tbpMain.ImageIndex = 0;
            this.tbpMain.Location = new System.Drawing.Point(4, 4);
            this.tbpMain.Name = "tbpMain";
            this.tbpMain.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMain.Size = new System.Drawing.Size(597, 348);
            this.tbpMain.TabIndex = 2;
            this.tbpMain.Text = "Shopping List";
            this.tbpMain.UseVisualStyleBackColor = true;
            // 
            // tbpRecurringLists
            // 
            this.tbpRecurringLists.Controls.Add(this.tblMain);
            this.tbpRecurringLists.ImageIndex = 1;
            this.tbpRecurringLists.Location = new System.Drawing.Point(4, 4);
            this.tbpRecurringLists.Name = "tbpRecurringLists";
            this.tbpRecurringLists.Padding = new System.Windows.Forms.Padding(3);
            this.tbpRecurringLists.Size = new System.Drawing.Size(597, 348);
            this.tbpRecurringLists.TabIndex = 1;
            this.tbpRecurringLists.Text = "Recurring Lists";
            this.tbpRecurringLists.UseVisualStyleBackColor = true;
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.sptMain, 0, 1);
            this.tblMain.Controls.Add(this.flpHeader, 0, 0);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(3, 3);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(591, 342);
            this.tblMain.TabIndex = 1;
            // 
            // sptMain
            // 
            this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMain.Location = new System.Drawing.Point(3, 38);
            this.sptMain.Name = "sptMain";
            // 
            // sptMain.Panel1
            // 
            this.sptMain.Panel1.Controls.Add(this.tblRecurringLists);
            // 
            // sptMain.Panel2
            // 
            this.sptMain.Panel2.Controls.Add(this.recurring_list_view);
            this.sptMain.Size = new System.Drawing.Size(585, 301);
            this.sptMain.SplitterDistance = 161;
            this.sptMain.TabIndex = 1;
            // 
            // tblRecurringLists
            // 
            this.tblRecurringLists.ColumnCount = 1;
            this.tblRecurringLists.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRecurringLists.Controls.Add(this.trvLists, 0, 1);
            this.tblRecurringLists.Controls.Add(this.tlsRecurringLists, 0, 0);
            this.tblRecurringLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblRecurringLists.Location = new System.Drawing.Point(0, 0);
            this.tblRecurringLists.Name = "tblRecurringLists";
            this.tblRecurringLists.RowCount = 2;
            this.tblRecurringLists.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tblRecurringLists.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRecurringLists.Size = new System.Drawing.Size(161, 301);
            this.tblRecurringLists.TabIndex = 1;
            // 
            // trvLists
            // 
            this.trvLists.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.trvLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvLists.ImageIndex = 0;
            this.trvLists.ImageList = this.imlRecurringLists;
            this.trvLists.LabelEdit = true;
            this.trvLists.Location = new System.Drawing.Point(3, 27);
            this.trvLists.Name = "trvLists";
            this.trvLists.SelectedImageIndex = 0;
            this.trvLists.Size = new System.Drawing.Size(155, 271);
            this.trvLists.TabIndex = 0;
            this.trvLists.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.trvLists_AfterLabelEdit);
            this.trvLists.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvLists_AfterSelect);
            this.trvLists.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trvLists_KeyUp);
            // 
            // imlRecurringLists
            // 
            this.imlRecurringLists.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlRecurringLists.ImageStream")));
            this.imlRecurringLists.TransparentColor = System.Drawing.Color.Transparent;
            this.imlRecurringLists.Images.SetKeyName(0, "List.png");
            // 
            // tlsRecurringLists
            // 
            this.tlsRecurringLists.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tlsRecurringLists.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCreateList,
            this.tsbDeleteList});
            this.tlsRecurringLists.Location = new System.Drawing.Point(0, 0);
            this.tlsRecurringLists.Name = "tlsRecurringLists";
            this.tlsRecurringLists.Size = new System.Drawing.Size(161, 24);
            this.tlsRecurringLists.TabIndex = 1;
            this.tlsRecurringLists.Text = "toolStrip1";
            // 
            // flpHeader
            // 
            this.flpHeader.Controls.Add(this.lblRecurringLists);
            this.flpHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpHeader.Location = new System.Drawing.Point(3, 3);
            this.flpHeader.Name = "flpHeader";
            this.flpHeader.Size = new System.Drawing.Size(585, 29);
            this.flpHeader.TabIndex = 2;
            // 
            // lblRecurringLists
            // 
            this.lblRecurringLists.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.lblRecurringLists.Location = new System.Drawing.Point(3, 3);
            this.lblRecurringLists.Name = "lblRecurringLists";
            this.lblRecurringLists.Size = new System.Drawing.Size(141, 29);
            this.lblRecurringLists.StateNormal.LongText.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecurringLists.TabIndex = 1;
            this.lblRecurringLists.Text = "Recurring Lists";
            this.lblRecurringLists.Values.ExtraText = "";
            this.lblRecurringLists.Values.Image = null;
            this.lblRecurringLists.Values.Text = "Recurring Lists";
            // 
            // tsbCreateList
            // 
            this.tsbCreateList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCreateList.Image = ((System.Drawing.Image)(resources.GetObject("tsbCreateList.Image")));
            this.tsbCreateList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCreateList.Name = "tsbCreateList";
            this.tsbCreateList.Size = new System.Drawing.Size(66, 21);
            this.tsbCreateList.Text = "Create List";
            this.tsbCreateList.MouseLeave += new System.EventHandler(this.tsbCreateList_MouseLeave);
            this.tsbCreateList.MouseEnter += new System.EventHandler(this.tsbCreateList_MouseEnter);
            this.tsbCreateList.Click += new System.EventHandler(this.tsbCreateList_Click);
            // 
            // tsbDeleteList
            // 
            this.tsbDeleteList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbDeleteList.Enabled = false;
            this.tsbDeleteList.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeleteList.Image")));
            this.tsbDeleteList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteList.Name = "tsbDeleteList";
            this.tsbDeleteList.Size = new System.Drawing.Size(65, 21);
            this.tsbDeleteList.Text = "Delete List";
            this.tsbDeleteList.MouseLeave += new System.EventHandler(this.tsbDeleteList_MouseLeave);
            this.tsbDeleteList.MouseEnter += new System.EventHandler(this.tsbDeleteList_MouseEnter);
            this.tsbDeleteList.Click += new System.EventHandler(this.tsbDeleteList_Click);
            // 
            // shopping_list_view
            // 
            this.shopping_list_view.AllowDrop = true;
            this.shopping_list_view.BackColor = System.Drawing.Color.White;
            this.shopping_list_view.CategoryColor = System.Drawing.Color.DarkBlue;
            this.shopping_list_view.CategoryFont = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.shopping_list_view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shopping_list_view.ItemColor = System.Drawing.Color.Black;
            this.shopping_list_view.ItemFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.shopping_list_view.Location = new System.Drawing.Point(3, 3);
            this.shopping_list_view.Name = "shopping_list_view";
            this.shopping_list_view.NotesColor = System.Drawing.Color.Gray;
            this.shopping_list_view.NotesFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.shopping_list_view.PrintCheckboxes = false;
            this.shopping_list_view.PrintColumns = false;
            this.shopping_list_view.ReadOnly = false;
            this.shopping_list_view.Size = new System.Drawing.Size(591, 342);
            this.shopping_list_view.TabIndex = 0;
            this.shopping_list_view.TitleColor = System.Drawing.Color.DarkBlue;
            this.shopping_list_view.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Underline);
            // 
            // recurring_list_view
            // 
            this.recurring_list_view.AllowDrop = true;
            this.recurring_list_view.BackColor = System.Drawing.Color.White;
            this.recurring_list_view.CategoryColor = System.Drawing.Color.DarkBlue;
            this.recurring_list_view.CategoryFont = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.recurring_list_view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recurring_list_view.ItemColor = System.Drawing.Color.Black;
            this.recurring_list_view.ItemFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.recurring_list_view.Location = new System.Drawing.Point(0, 0);
            this.recurring_list_view.Name = "recurring_list_view";
            this.recurring_list_view.NotesColor = System.Drawing.Color.Gray;
            this.recurring_list_view.NotesFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.recurring_list_view.PrintCheckboxes = false;
            this.recurring_list_view.PrintColumns = false;
            this.recurring_list_view.ReadOnly = false;
            this.recurring_list_view.Size = new System.Drawing.Size(420, 301);
            this.recurring_list_view.TabIndex = 0;
            this.recurring_list_view.TitleColor = System.Drawing.Color.DarkBlue;
            this.recurring_list_view.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Underline);
            // 
            // imlMain
            // 
            this.imlMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlMain.ImageStream")));
            this.imlMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imlMain.Images.SetKeyName(0, "ShoppingList.png");
            this.imlMain.Images.SetKeyName(1, "RecurringLists.png");
            // 
            // TabbedListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMain);
            this.Name = "TabbedListView";
            this.Size = new System.Drawing.Size(605, 375);
            this.tabMain.ResumeLayout(false);
            this.tbpMain.ResumeLayout(false);
            this.tbpRecurringLists.ResumeLayout(false);
            this.tblMain.ResumeLayout(false);
            this.sptMain.Panel1.ResumeLayout(false);
            this.sptMain.Panel2.ResumeLayout(false);
            this.sptMain.ResumeLayout(false);
            this.tblRecurringLists.ResumeLayout(false);
            this.tblRecurringLists.PerformLayout();
            this.tlsRecurringLists.ResumeLayout(false);
            this.tlsRecurringLists.PerformLayout();
            this.flpHeader.ResumeLayout(false);
            this.flpHeader.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tbpRecurringLists;
		private System.Windows.Forms.TableLayoutPanel tblMain;
		private System.Windows.Forms.SplitContainer sptMain;
		private System.Windows.Forms.TreeView trvLists;
		private RecurringShoppingListView recurring_list_view;
		private System.Windows.Forms.ImageList imlRecurringLists;
		private System.Windows.Forms.FlowLayoutPanel flpHeader;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lblRecurringLists;
		private System.Windows.Forms.TableLayoutPanel tblRecurringLists;
		private System.Windows.Forms.ToolStrip tlsRecurringLists;
		private System.Windows.Forms.ToolStripButton tsbCreateList;
		private System.Windows.Forms.ToolStripButton tsbDeleteList;
		private System.Windows.Forms.TabPage tbpMain;
		private ShoppingListView shopping_list_view;
		private System.Windows.Forms.ImageList imlMain;
		private ShoppingHost host;
		private ShoppingSink sink;
		private Hashtable htListViews;
		private ShoppingListView selected_list_view;
		private Hashtable htLists;
		private Hashtable htNodes;
		private PrintManager print_manager;
		private ListTab selected_tab;
		private StatusTextStore status_text_store;
	}
}
