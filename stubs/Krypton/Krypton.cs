/*
 * Stand-in for the third-party Krypton Toolkit (ComponentFactory.Krypton.Toolkit), which no
 * registry here serves. Only the types and members the program uses are declared, built on plain
 * WinForms controls: a split container, a header group with a content panel, a label, a button,
 * a check box and a colour button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum SeparatorStyle { HighProfile }

    public enum LabelStyle { NormalPanel }

    public class ColorEventArgs : EventArgs
    {
        private Color color;

        public ColorEventArgs(Color c)
        {
            color = c;
        }

        public Color Color
        {
            get { return color; }
        }
    }

    /// <summary>images shown for the checked states of a button</summary>
    public class ImageStates
    {
        public Image ImageCheckedNormal { get; set; }
        public Image ImageCheckedPressed { get; set; }
        public Image ImageCheckedTracking { get; set; }
    }

    /// <summary>the text and image of a label or button; Text is the control's own text</summary>
    public class ContentValues
    {
        private Control owner;
        private Image image;
        private ImageStates image_states = new ImageStates();

        public ContentValues(Control c)
        {
            owner = c;
            ExtraText = "";
        }

        public string Text
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        /// <summary>
        /// ExtraText is kept here but never drawn. The toolkit's label shows it beside Text.
        /// </summary>
        public string ExtraText { get; set; }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                if (owner is Label)
                    ((Label)owner).Image = value;
                else if (owner is ButtonBase)
                    ((ButtonBase)owner).Image = value;
            }
        }

        /// <summary>
        /// These checked-state images are stored but never shown in this stub. The toolkit's button
        /// uses them when it is checked.
        /// </summary>
        public ImageStates ImageStates
        {
            get { return image_states; }
        }
    }

    public class KryptonLabel : Label
    {
        private ContentValues values;
        private LabelState state_normal = new LabelState();

        public KryptonLabel()
        {
            values = new ContentValues(this);
            AutoSize = true;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleLeft;
        }

        public ContentValues Values
        {
            get { return values; }
        }

        /// <summary>
        /// LabelStyle is only stored in this stub and does not change the look. In the toolkit, it
        /// picks the label's palette style.
        /// </summary>
        public LabelStyle LabelStyle { get; set; }

        public LabelState StateNormal
        {
            get { return state_normal; }
        }

        public class LabelState
        {
            private TextState long_text = new TextState();

            /// <summary>the look of ExtraText</summary>
            public TextState LongText
            {
                get { return long_text; }
            }
        }

        public class TextState
        {
            /// <summary>
            /// This font is stored but not applied to any text here. In the toolkit, it sets the
            /// font of the label's ExtraText.
            /// </summary>
            public Font Font { get; set; }
        }
    }

    public class KryptonButton : Button
    {
        private ContentValues values;

        public KryptonButton()
        {
            values = new ContentValues(this);
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public ContentValues Values
        {
            get { return values; }
        }
    }

    public class KryptonCheckBox : CheckBox
    {
        private ContentValues values;

        public KryptonCheckBox()
        {
            values = new ContentValues(this);
            AutoSize = true;
        }

        public ContentValues Values
        {
            get { return values; }
        }
    }

    /// <summary>a button showing its colour under the image; a click lets the user pick another</summary>
    public class KryptonColorButton : KryptonButton
    {
        private Color selected_color = Color.Red;

        public event EventHandler<ColorEventArgs> SelectedColorChanged;

        public Color SelectedColor
        {
            get { return selected_color; }
            set
            {
                if (selected_color != value)
                {
                    selected_color = value;
                    Invalidate();
                    if (SelectedColorChanged != null)
                        SelectedColorChanged(this, new ColorEventArgs(value));
                }
            }
        }

        /// <summary>
        /// A click here opens the standard colour dialog at once. The toolkit's colour button first
        /// drops down a menu of colours, from which that dialog can be opened.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = SelectedColor;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SelectedColor = dialog.Color;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush brush = new SolidBrush(selected_color))
                e.Graphics.FillRectangle(brush, 5, Height - 9, Width - 10, 4);
        }
    }

    public class KryptonSplitterPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>a split container whose two panels can be initialised like the toolkit's</summary>
    public class KryptonSplitContainer : SplitContainer
    {
        private KryptonSplitterPanel panel1 = new KryptonSplitterPanel();
        private KryptonSplitterPanel panel2 = new KryptonSplitterPanel();

        public KryptonSplitContainer()
        {
            panel1.Dock = DockStyle.Fill;
            panel2.Dock = DockStyle.Fill;
            base.Panel1.Controls.Add(panel1);
            base.Panel2.Controls.Add(panel2);
        }

        public new KryptonSplitterPanel Panel1
        {
            get { return panel1; }
        }

        public new KryptonSplitterPanel Panel2
        {
            get { return panel2; }
        }

        /// <summary>
        /// SeparatorStyle is only stored in this stub and does not change how the splitter is
        /// drawn, unlike the toolkit.
        /// </summary>
        public SeparatorStyle SeparatorStyle { get; set; }
    }

    /// <summary>the heading, description and image of one header of a header group</summary>
    public class HeaderValues
    {
        private Control header;
        private string heading = "";
        private string description = "";
        private Image image;

        public HeaderValues(Control h)
        {
            header = h;
        }

        public string Heading
        {
            get { return heading; }
            set { heading = value ?? ""; Changed(); }
        }

        public string Description
        {
            get { return description; }
            set { description = value ?? ""; Changed(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Changed(); }
        }

        private void Changed()
        {
            header.Visible = heading.Length > 0 || description.Length > 0 || image != null;
            header.Invalidate();
        }
    }

    /// <summary>a content panel between a primary header at the top and a secondary one at the bottom</summary>
    public class KryptonHeaderGroup : Panel, ISupportInitialize
    {
        private HeaderBar primary;
        private HeaderBar secondary;
        private KryptonSplitterPanel panel = new KryptonSplitterPanel();

        public KryptonHeaderGroup()
        {
            primary = new HeaderBar(true);
            secondary = new HeaderBar(false);
            panel.Dock = DockStyle.Fill;
            primary.Dock = DockStyle.Top;
            secondary.Dock = DockStyle.Bottom;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(panel);
            Controls.Add(primary);
            Controls.Add(secondary);
        }

        public Panel Panel
        {
            get { return panel; }
        }

        public HeaderValues ValuesPrimary
        {
            get { return primary.Values; }
        }

        public HeaderValues ValuesSecondary
        {
            get { return secondary.Values; }
        }

        public void BeginInit() { }
        public void EndInit() { }

        private class HeaderBar : Control
        {
            private bool is_primary;
            private HeaderValues values;

            public HeaderBar(bool p)
            {
                is_primary = p;
                values = new HeaderValues(this);
                Height = p ? 28 : 22;
                Visible = false;
                DoubleBuffered = true;
            }

            public HeaderValues Values
            {
                get { return values; }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.Clear(is_primary ? Color.FromArgb(214, 226, 244) : Color.FromArgb(234, 240, 250));
                int x = 4;
                if (values.Image != null)
                {
                    g.DrawImage(values.Image, x, (Height - 16) / 2, 16, 16);
                    x += 20;
                }
                using (Font bold = new Font(Font, is_primary ? FontStyle.Bold : FontStyle.Regular))
                {
                    TextRenderer.DrawText(g, values.Heading, bold, new Point(x, (Height - bold.Height) / 2), ForeColor);
                    x += TextRenderer.MeasureText(values.Heading, bold).Width;
                }
                TextRenderer.DrawText(g, values.Description, Font, new Point(x, (Height - Font.Height) / 2), ForeColor);
            }
        }
    }
}
