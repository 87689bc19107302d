/*
 * Splits a product key into five boxes of five characters, separated by dash labels. Each box's
 * TextChanged handler moves focus to the next box once it holds five characters. It then passes
 * the box's text to HandleWholeKeyPaste, which can write every box at once. The enable_keypress
 * flag is cleared while that method writes, so its own writes do not re-enter the handlers.
 * ProductKey joins the trimmed boxes back together with dashes.
 */
using System;
using System.Windows.Forms;

namespace ShoppingControls {
    public class ProductKeyField : System.Windows.Forms.UserControl {
        /// <summary>
        /// Characters per group. It also sets the number of boxes in fields.
        /// </summary>
        private const int MAX_LENGTH = 5;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing ) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            this.txtGroup1 = new System.Windows.Forms.TextBox();
            this.lblMinus1 = new System.Windows.Forms.Label();
            this.txtGroup2 = new System.Windows.Forms.TextBox();
            this.lblMinus2 = new System.Windows.Forms.Label();
            this.txtGroup3 = new System.Windows.Forms.TextBox();
            this.lblMinus3 = new System.Windows.Forms.Label();
            this.txtGroup4 = new System.Windows.Forms.TextBox();
            this.lblMinus4 = new System.Windows.Forms.Label();
            this.txtGroup5 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtGroup1
            // 
            this.txtGroup1.Location = new System.Drawing.Point(7, 1);
            this.txtGroup1.MaxLength = 29;
            this.txtGroup1.Name = "txtGroup1";
            this.txtGroup1.Size = new System.Drawing.Size(65, 20);
            this.txtGroup1.TabIndex = 1;
            this.txtGroup1.TextChanged += new System.EventHandler(this.txtGroup1_TextChanged);
            // 
            // lblMinus1
            // 
            this.lblMinus1.AutoSize = true;
            this.lblMinus1.ForeColor = System.Drawing.Color.White;
            this.lblMinus1.Location = new System.Drawing.Point(75, 5);
            this.lblMinus1.Name = "lblMinus1";
            this.lblMinus1.Size = new System.Drawing.Size(10, 13);
            this.lblMinus1.TabIndex = 1;
            this.lblMinus1.Text = "-";
            this.lblMinus1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMinus1.Click += new System.EventHandler(this.lblMinus1_Click);
            // 
            // txtGroup2
            // 
            this.txtGroup2.Location = new System.Drawing.Point(86, 1);
            this.txtGroup2.MaxLength = 29;
            this.txtGroup2.Name = "txtGroup2";
            this.txtGroup2.Size = new System.Drawing.Size(65, 20);
            this.txtGroup2.TabIndex = 2;
            this.txtGroup2.TextChanged += new System.EventHandler(this.txtGroup2_TextChanged);
            // 
            // lblMinus2
            // 
            this.lblMinus2.AutoSize = true;
            this.lblMinus2.ForeColor = System.Drawing.Color.White;
            this.lblMinus2.Location = new System.Drawing.Point(153, 5);
            this.lblMinus2.Name = "lblMinus2";
            this.lblMinus2.Size = new System.Drawing.Size(10, 13);
            this.lblMinus2.TabIndex = 1;
            this.lblMinus2.Text = "-";
            this.lblMinus2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMinus2.Click += new System.EventHandler(this.lblMinus2_Click);
            // 
            // txtGroup3
            // 
            this.txtGroup3.Location = new System.Drawing.Point(167, 1);
            this.txtGroup3.MaxLength = 29;
            this.txtGroup3.Name = "txtGroup3";
            this.txtGroup3.Size = new System.Drawing.Size(65, 20);
            this.txtGroup3.TabIndex = 3;
            this.txtGroup3.TextChanged += new System.EventHandler(this.txtGroup3_TextChanged);
            // 
            // lblMinus3
            // 
            this.lblMinus3.AutoSize = true;
            this.lblMinus3.ForeColor = System.Drawing.Color.White;
            this.lblMinus3.Location = new System.Drawing.Point(234, 5);
            this.lblMinus3.Name = "lblMinus3";
            this.lblMinus3.Size = new System.Drawing.Size(10, 13);
            this.lblMinus3.TabIndex = 1;
            this.lblMinus3.Text = "-";
            this.lblMinus3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMinus3.Click += new System.EventHandler(this.lblMinus3_Click);
            // 
            // txtGroup4
            // 
            this.txtGroup4.Location = new System.Drawing.Point(247, 1);
            this.txtGroup4.MaxLength = 29;
            this.txtGroup4.Name = "txtGroup4";
            this.txtGroup4.Size = new System.Drawing.Size(65, 20);
            this.txtGroup4.TabIndex = 4;
            this.txtGroup4.TextChanged += new System.EventHandler(this.txtGroup4_TextChanged);
            // 
            // lblMinus4
            // 
            this.lblMinus4.AutoSize = true;
            this.lblMinus4.ForeColor = System.Drawing.Color.White;
            this.lblMinus4.Location = new System.Drawing.Point(314, 5);
            this.lblMinus4.Name = "lblMinus4";
            this.lblMinus4.Size = new System.Drawing.Size(10, 13);
            this.lblMinus4.TabIndex = 1;
            this.lblMinus4.Text = "-";
            this.lblMinus4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMinus4.Click += new System.EventHandler(this.lblMinus4_Click);
            // 
            // txtGroup5
            // 
            this.txtGroup5.Location = new System.Drawing.Point(328, 1);
            this.txtGroup5.MaxLength = 29;
            this.txtGroup5.Name = "txtGroup5";
            this.txtGroup5.Size = new System.Drawing.Size(65, 20);
            this.txtGroup5.TabIndex = 5;
            this.txtGroup5.TextChanged += new System.EventHandler(this.txtGroup5_TextChanged);
            // 
            // ProductKeyField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.lblMinus4 );
            this.Controls.Add( this.lblMinus3 );
            this.Controls.Add( this.lblMinus2 );
            this.Controls.Add( this.lblMinus1 );
            this.Controls.Add( this.txtGroup5 );
            this.Controls.Add( this.txtGroup4 );
            this.Controls.Add( this.txtGroup3 );
            this.Controls.Add( this.txtGroup2 );
            this.Controls.Add( this.txtGroup1 );
            this.MaximumSize = new System.Drawing.Size( 400, 25 );
            this.MinimumSize = new System.Drawing.Size( 300, 25 );
            this.Name = "ProductKeyField";
            this.Size = new System.Drawing.Size( 400, 25 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        /// <summary>
        /// Index order matches the tab order, so HandleWholeKeyPaste can fill boxes by position.
        /// The constructor fills it after InitializeComponent creates the boxes.
        /// </summary>
        private System.Windows.Forms.TextBox[] fields = new TextBox[MAX_LENGTH];
        

        private System.Windows.Forms.TextBox txtGroup1;
        private System.Windows.Forms.Label lblMinus1;
        private System.Windows.Forms.TextBox txtGroup2;
        private System.Windows.Forms.Label lblMinus2;
        private System.Windows.Forms.TextBox txtGroup3;
        private System.Windows.Forms.Label lblMinus3;
        private System.Windows.Forms.TextBox txtGroup4;
        private System.Windows.Forms.Label lblMinus4;
        private System.Windows.Forms.TextBox txtGroup5;

        public ProductKeyField() {
            InitializeComponent();
            fields[0] = txtGroup1;
            fields[1] = txtGroup2;
            fields[2] = txtGroup3;
            fields[3] = txtGroup4;
            fields[4] = txtGroup5;
            enable_keypress = true;
        }

        /// <summary>
        /// Walks the text and collects characters until a dash arrives after exactly five
        /// collected; that group goes to the next box and the dash is skipped. For example,
        /// "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY" fills boxes 0 to 3 inside the loop. The final "UVWXY" is
        /// completed by the last character and written by the check after the loop. Text with no
        /// such dash, such as five typed characters, writes nothing.
        /// </summary>
        private void HandleWholeKeyPaste( string key ) {
            // Writing a box's Text raises its TextChanged. This keeps those events from calling
            // back into this method.
            enable_keypress = false;
            int which_field = 0;
            string this_field = "";
            for (int i = 0; i < key.Length; i++) {
                char ch = key[i];
                if (ch == '-' || (i == key.Length-1)) {
                    if (this_field.Length == MAX_LENGTH) {
                        if (which_field >= fields.Length)
                            break;
                        fields[which_field].Text = this_field;
                        this_field = "";
                        which_field++;
                        continue;
                    }
                }
                this_field += ch;
            }
            // The last group has no trailing dash, so it is placed here only when exactly four
            // groups were already written.
            if (which_field == fields.Length - 1) {
                if (this_field.Length == 5) {
                    fields[fields.Length-1].Text = this_field;
                }
            }

            enable_keypress = true;
        }

        /// <summary>
        /// Selecting the next box's contents lets further typing replace them. Every change is also
        /// checked as a possible whole pasted key, which the boxes' MaxLength of 29 is large enough
        /// to hold.
        /// </summary>
        private void txtGroup1_TextChanged( object sender, EventArgs e ) {
            if (enable_keypress) {
                if (txtGroup1.Text.Length == 5) {
                    txtGroup2.Focus();
                    txtGroup2.SelectAll();
                }
                HandleWholeKeyPaste( txtGroup1.Text );
            }
        }

        private void txtGroup2_TextChanged( object sender, EventArgs e ) {
            if (enable_keypress) {
                if (txtGroup2.Text.Length == 5) {
                    txtGroup3.Focus();
                    txtGroup3.SelectAll();
                }
                HandleWholeKeyPaste( txtGroup2.Text );
            }
        }

        private void txtGroup3_TextChanged( object sender, EventArgs e ) {
            if (enable_keypress) {
             
                if (txtGroup3.Text.Length == 5) {
                    txtGroup4.Focus();
                    txtGroup4.SelectAll();
                }
                HandleWholeKeyPaste( txtGroup3.Text );
            }
        }

        private void txtGroup4_TextChanged( object sender, EventArgs e ) {
            if (enable_keypress) {
                if (txtGroup4.Text.Length == 5) {
                    txtGroup5.Focus();
                    txtGroup5.SelectAll();
                }
                HandleWholeKeyPaste( txtGroup4.Text );
            }
        }

        private bool enable_keypress;

        /// <summary>
        /// The last box has no box after it, so it only checks for a pasted key.
        /// </summary>
        private void txtGroup5_TextChanged( object sender, EventArgs e ) {
            if (enable_keypress)
                HandleWholeKeyPaste( txtGroup5.Text );
        }

        /// <summary>
        /// Empty boxes still give their dashes, so a blank field returns "----".
        /// </summary>
        public string ProductKey {
            get {
                string finalKey = txtGroup1.Text.Trim();
                finalKey += "-";
                finalKey += txtGroup2.Text.Trim();
                finalKey += "-";
                finalKey += txtGroup3.Text.Trim();
                finalKey += "-";
                finalKey += txtGroup4.Text.Trim();
                finalKey += "-";
                finalKey += txtGroup5.Text.Trim();

                return finalKey;
            }
        }

        private void lblMinus4_Click( object sender, EventArgs e ) {

        }

        private void lblMinus3_Click( object sender, EventArgs e ) {

        }

        private void lblMinus2_Click( object sender, EventArgs e ) {

        }

        private void lblMinus1_Click( object sender, EventArgs e ) {

        }
    }
}
