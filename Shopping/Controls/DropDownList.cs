/*
 * A text box sits on top of a hidden list box, and showing or hiding the list changes the
 * control's own height. Typed text raises TextChanged, then looks for an item whose Name matches
 * so it can report SelectedItemChanged. Arrow keys, clicks and Return copy list entries into the
 * text box. While code does that, enable_text_change is cleared so the write does not also run the
 * name search. Return, Escape, double-click and leaving the control collapse the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Shopping.Structures;

namespace Shopping.Controls {
    public class DropDownList : System.Windows.Forms.UserControl {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing ) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            this.txtText = new System.Windows.Forms.TextBox();
            this.lstItems = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(44, 54);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(100, 20);
            this.txtText.TabIndex = 0;
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            this.txtText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtText_KeyUp);
            // 
            // lstItems
            // 
            this.lstItems.FormattingEnabled = true;
            this.lstItems.Location = new System.Drawing.Point(24, 114);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(120, 95);
            this.lstItems.TabIndex = 1;
            this.lstItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstItems_KeyUp);
            this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
            this.lstItems.Click += new System.EventHandler(this.lstItems_Click);
            this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
            // 
            // DropDownList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.txtText);
            this.Name = "DropDownList";
            this.ResumeLayout(false);
            this.PerformLayout();
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DropDownList_KeyUp);
            this.Leave += new EventHandler(DropDownList_Leave);
        }

        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.ListBox lstItems;
        

        /// <summary>
        /// Holds the last item reported through OnSelectedItemChanged or set by a list click, and
        /// is what SelectedItem returns. It can differ from the list box's own selection.
        /// </summary>
        private BaseItem selectedItem;

        public DropDownList() {
            InitializeComponent();
            Reset();
        }

        /// <summary>
        /// These hide the base events. Their sender is the inner text box or list box, not this
        /// control.
        /// </summary>
        public event OnTextChanged TextChanged;
        public event OnSelectedItemChanged SelectedItemChanged;

        // Called when text is changed in the field
        override protected void OnTextChanged( EventArgs e ) {
            // Runs from txtText_TextChanged once the user types.
            if (TextChanged != null)
                TextChanged( txtText, e );

            // The name search runs whether or not the list has a selection, so text written for a
            // selected entry reports that entry. Both sides are lowercased and trimmed, so text
            // "  Apple" matches an item named "apple". The first match wins, and anything not
            // matched reports null.
            for (int i = 0; i < lstItems.Items.Count; i++) {
                if (lstItems.Items[i] is BaseItem) {
                    BaseItem item = lstItems.Items[i] as BaseItem;
                    if (item.Name.ToLower().Trim().Equals( txtText.Text.ToLower().Trim() )) {
                        this.OnSelectedItemChanged(new ItemChangedEventArgs(item) );
                        return;
                    }
                }
            }
            this.OnSelectedItemChanged(new ItemChangedEventArgs(null) );
        }

        // Called when the selected item is changed from the drop down box
        protected void OnSelectedItemChanged(ItemChangedEventArgs e) {
            // The field is stored before the event is raised, so handlers that read SelectedItem
            // already see the new item.
            selectedItem = e.Item;
            if (SelectedItemChanged != null)
                SelectedItemChanged( lstItems, e );
        }

        // Resets the control to its original sizes
        private void Reset() {
            // The text box fills the top edge with the list directly under it. Assigning Height
            // goes through this class's Height setter, which sets the list's height to zero until
            // ShowList sizes it.
            txtText.Left = 0;
            txtText.Top = 0;
            txtText.Width = Width;
            Height = txtText.Height;
            lstItems.Left = 0;
            lstItems.Top = txtText.Height;
            lstItems.Width = txtText.Width;
            lstItems.Visible = false;
            drop_down_height = 100;
            selectedItem = null;
        }

        /// <summary>
        /// Cleared while this class writes txtText itself, so that write skips OnTextChanged and
        /// its events.
        /// </summary>
        private bool enable_text_change = true;

        // Called when the text has changed, OnTextChanged Handler
        private void txtText_TextChanged( object sender, EventArgs e ) {
            if (enable_text_change)
                this.OnTextChanged( e );
        }

        private void lstItems_SelectedIndexChanged( object sender, EventArgs e ) {

        }

        /// <summary>
        /// Sets selectedItem directly rather than through OnSelectedItemChanged, so no
        /// SelectedItemChanged is raised. An entry that is not a BaseItem leaves the text unchanged
        /// and selectedItem null.
        /// </summary>
        private void lstItems_Click( object sender, EventArgs e ) {
            if (lstItems.SelectedItem != null) {
                enable_text_change = false;
                selectedItem = lstItems.SelectedItem as BaseItem;
                if (selectedItem != null) {
                    txtText.Text = selectedItem.ToString();
                }
                enable_text_change = true;
            }
        }

        private void lstItems_DoubleClick( object sender, EventArgs e ) {
            HideList();
        }

        /// <summary>
        /// Keys are handled only while the list is visible. With no selection, Up and Down both
        /// pick the first entry. Up at index 0, or Down on the last entry, changes nothing: with
        /// three items, Down at index 2 stays there.
        /// </summary>
        private void HandleKeyUp( KeyEventArgs e ) {
            if (lstItems.Visible) {
                if (e.KeyCode == Keys.Up) {
                    if (lstItems.Items.Count > 0) {
                        if (lstItems.SelectedIndex == -1) {
                            lstItems.SelectedIndex = 0;
                            SelectItem();
                        } else {
                            if (lstItems.SelectedIndex > 0) {
                                lstItems.SelectedIndex--;
                                SelectItem();
                            }
                        }
                    }
                } else if (e.KeyCode == Keys.Down) {
                    if (lstItems.Items.Count > 0) {
                        if (lstItems.SelectedIndex == -1) {
                            lstItems.SelectedIndex = 0;
                            SelectItem();
                        } else {
                            if (lstItems.SelectedIndex < (lstItems.Items.Count - 1)) {
                                lstItems.SelectedIndex++;
                                SelectItem();
                            }
                        }
                    }
                } else if (e.KeyCode == Keys.Return) {
                    if (lstItems.SelectedItem != null) {
                        // Unlike SelectItem, this write leaves text events enabled, so TextChanged
                        // and the name search run.
                        txtText.Text = lstItems.SelectedItem.ToString();
                    }
                    HideList();
                } else if (e.KeyCode == Keys.Escape) {
                    HideList();
                } else if (e.KeyCode == Keys.Back) {
                    // This runs on key release, so the list hides once Backspace has emptied the
                    // box.
                    if (txtText.Text.Length == 0) {
                        HideList();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the entry's text with text events suppressed, then reports the entry itself. An
        /// entry that is not a BaseItem is reported as null.
        /// </summary>
        private void SelectItem() {
            if (lstItems.SelectedItem != null) {
                enable_text_change = false;
                txtText.Text = lstItems.SelectedItem.ToString();
                this.OnSelectedItemChanged(new ItemChangedEventArgs(lstItems.SelectedItem as BaseItem));
                enable_text_change = true;
            }
        }

        /// <summary>
        /// All three parts route KeyUp here, so keys work whichever part has focus; the list box
        /// itself handles Up and Down.
        /// </summary>
        private void DropDownList_KeyUp( object sender, KeyEventArgs e ) {
            HandleKeyUp( e );
        }

        private void lstItems_KeyUp( object sender, KeyEventArgs e ) {
            // The list box has already moved its own selection for Up and Down, so only the text
            // and the report follow it.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                SelectItem();
            else
                HandleKeyUp( e );
        }

        private void txtText_KeyUp( object sender, KeyEventArgs e ) {
            HandleKeyUp( e );
        }

        /// <summary>
        /// Entries are shown through ToString. Only BaseItem entries take part in the name match
        /// and selection reports.
        /// </summary>
        public void AddItem( object item ) {
            lstItems.Items.Add( item );
        }

        public void RemoveItem( object item ) {
            lstItems.Items.Remove( item );
        }

        public void ClearItems() {
            lstItems.Items.Clear();
        }

        /// <summary>
        /// With DropDownHeight 100 and a text box 20 high, the control grows to 120.
        /// </summary>
        public void ShowList() {
            lstItems.Height = DropDownHeight;
            Height = txtText.Height + lstItems.Height;

            lstItems.Visible = true;
        }

        public void HideList() {
            lstItems.Visible = false;
            Height = txtText.Height;
        }

        public void Focus() {
            txtText.Focus();
        }
        
        /// <summary>
        /// These hide the base members. Only calls made through a DropDownList reference reach them
        /// and resize the inner boxes.
        /// </summary>
        new public int Width {
            get {
                return base.Width;
            }

            set {
                base.Width = value;
                txtText.Width = this.Width;
                lstItems.Width = this.Width;
            }
        }

        /// <summary>
        /// The list is moved below the text box and gets whatever height is left.
        /// </summary>
        new public int Height {
            get {
                return base.Height;
            }

            set {
                base.Height = value;
                txtText.Height = this.Height;
                lstItems.Top = txtText.Height;
                lstItems.Height = this.Height-txtText.Height;
            }
        }

        /// <summary>
        /// The text box height and the list's Top stay as they were. Only the widths and the list
        /// height follow.
        /// </summary>
        new public System.Drawing.Size Size {
            get {
                return base.Size;
            }

            set {
                base.Size = value;
                txtText.Width = Size.Width;
                lstItems.Width = Size.Width;
                lstItems.Height = Size.Height - txtText.Height;
            }
        }

        private int drop_down_height;
        /// <summary>
        /// The list is resized at once, but the control only grows when DroppedDown is true.
        /// </summary>
        public int DropDownHeight {
            get {
                return drop_down_height;
            }

            set {
                drop_down_height = value;
                lstItems.Height = DropDownHeight;
                if (DroppedDown) {
                    Height = txtText.Height + lstItems.Height;
                }
            }
        }

        /// <summary>
        /// Setting this writes the inner text box with events enabled, so it raises TextChanged.
        /// </summary>
        public override string Text {
            get {
                return txtText.Text;
            }

            set {
                txtText.Text = value;
            }
        }

        private bool dropped_down;
        /// <summary>
        /// The flag changes only here. ShowList and HideList called from elsewhere leave it as it
        /// was.
        /// </summary>
        public bool DroppedDown {
            get {
                return dropped_down;
            }

            set {
                dropped_down = value;

                if (dropped_down) {
                    this.ShowList();
                } else {
                    this.HideList();
                }
            }
        }

        /// <summary>
        /// The setter selects the value in the list, or nothing if the value is absent. It then
        /// writes the text through Text, which runs the text-change path.
        /// </summary>
        public object SelectedItem {
            get {
                return selectedItem;
            }

            set {
                lstItems.SelectedItem = value;
                if (lstItems.SelectedItem == null) {
                    this.Text = "";
                } else {
                    this.Text = lstItems.SelectedItem.ToString();
                }
            }
        }
        private void DropDownList_Leave( object sender, EventArgs e ) {
            HideList();
        }
    }

    // Delegate for the OnTextChanged Event
    public delegate void OnTextChanged( object sender, EventArgs e );

    // Event args for the OnSelectedItemChanged delegate
    public class ItemChangedEventArgs : EventArgs {
        private BaseItem item;

        /// <summary>
        /// Item is null when no BaseItem matched.
        /// </summary>
        public ItemChangedEventArgs( BaseItem i ) {
            item = i;
        }

        public BaseItem Item {
            get {
                return item;
            }
        }
    }
    
    // Delegate for the OnSelectedItemChanged Event
    public delegate void OnSelectedItemChanged( object sender, ItemChangedEventArgs e );
}
