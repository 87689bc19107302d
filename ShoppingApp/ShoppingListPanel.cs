/*
 * Draws a shopping list: its name as a title, then its items grouped under category headings in
 * name order (items with no category last, under Miscellaneous), each row showing the item's name
 * and quantity with its notes wrapped beneath. The items of the list's recurring lists are shown
 * with a box that switches them on and off. The panel sizes itself to its content, and the view
 * around it scrolls by moving it. Rows are selected inside the panel by clicking (Ctrl adds) or by
 * dragging a rectangle around them. The same layout prints page by page, in columns if asked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Shopping.Central.Core;
using Shopping.MiscUtils;
using Shopping.Settings;
using Shopping.Structures;

namespace ShoppingApp
{
    public class ShoppingListPanel : Control
    {
        private const int MARGIN = 10;
        private const int INDENT = 20;
        private const int COLUMN_GAP = 20;

        /// <summary>
        /// One drawn line or block: the title, a category heading or an item row with its notes.
        /// </summary>
        private class Block
        {
            public string Text;
            public Font Font;
            public Color Color;
            public ShoppingListViewListItem Row;
            public string[] Notes = new string[0];
            public float X;
            public float Y;
            public float Width;
            public float Height;
        }

        private BaseShoppingList list;
        private List<Block> blocks = new List<Block>();
        private ShoppingSink sink;
        private bool read_only;
        private bool enable_drawing = true;
        private bool print_columns;
        private bool print_checkboxes;

        private Color title_color = GlobalSettings.DefaultTitleColor;
        private Color category_color = GlobalSettings.DefaultCategoryColor;
        private Color item_color = GlobalSettings.DefaultItemColor;
        private Color notes_color = GlobalSettings.DefaultNotesColor;
        private Font title_font = GlobalSettings.DefaultTitleFont;
        private Font category_font = GlobalSettings.DefaultCategoryFont;
        private Font item_font = GlobalSettings.DefaultItemFont;
        private Font notes_font = GlobalSettings.DefaultNotesFont;

        /// <summary>
        /// Where a mouse button went down and where the mouse is now, while the button is held.
        /// </summary>
        private bool selecting;
        private int selection_start_x;
        private int selection_start_y;
        private int selection_end_x;
        private int selection_end_y;

        private List<Block> print_blocks;
        private int print_index;
        private bool finished_printing;

        public ShoppingListPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = Color.White;
        }

        #region Layout and drawing

        /// <summary>
        /// Lays the list out again, resizes the panel to it and repaints. It may be called from any
        /// thread; with drawing disabled it waits for the next call.
        /// </summary>
        public void Redraw()
        {
            if (InvokeRequired)
            {
                Invoke(new RedrawDelegate(Redraw));
                return;
            }
            if (!enable_drawing)
                return;

            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                blocks = Layout(g, false, 0);
            }

            float width = 0;
            float height = 0;
            foreach (Block b in blocks)
            {
                width = Math.Max(width, b.X + b.Width + MARGIN);
                height = b.Y + b.Height + MARGIN;
            }
            Size size = new Size((int)width, (int)height);
            if (Parent != null)
                size = new Size(Math.Max(size.Width, Parent.ClientSize.Width), Math.Max(size.Height, Parent.ClientSize.Height));
            Size = size;
            Invalidate();
        }

        /// <summary>
        /// Builds the blocks of the list: for the screen, everything in one column with each row's
        /// box set for hit-testing; for printing, only visible items, with notes wrapped to the
        /// column width.
        /// </summary>
        private List<Block> Layout(Graphics g, bool printing, float width)
        {
            List<Block> result = new List<Block>();
            if (list == null)
                return result;

            Block title = new Block();
            title.Text = list.Name;
            title.Font = title_font;
            title.Color = title_color;
            SizeF title_size = g.MeasureString(title.Text, title_font);
            title.Width = title_size.Width;
            title.Height = title_size.Height + MARGIN;
            result.Add(title);

            List<ShoppingListViewListItem> rows = new List<ShoppingListViewListItem>();
            foreach (BaseListItem li in list)
            {
                if (!printing || li.Visible)
                    rows.Add(new ShoppingListViewListItem(li));
            }
            for (int i = 0; i < list.RecurringListCount; i++)
            {
                foreach (BaseListItem li in list.GetRecurringListAt(i))
                {
                    if (!printing || li.Visible)
                        rows.Add(new RecurringShoppingListViewItem(li));
                }
            }

            List<BaseCategory> categories = new List<BaseCategory>();
            foreach (ShoppingListViewListItem row in rows)
            {
                if (!categories.Contains(row.Category))
                    categories.Add(row.Category);
            }
            categories.Sort(CompareCategories);

            float box = item_font.GetHeight(g);
            foreach (BaseCategory category in categories)
            {
                Block heading = new Block();
                heading.Text = category == null ? GlobalSettings.MISC : category.Name;
                heading.Font = category_font;
                heading.Color = category_color;
                SizeF heading_size = g.MeasureString(heading.Text, category_font);
                heading.Width = heading_size.Width;
                heading.Height = heading_size.Height;
                result.Add(heading);

                foreach (ShoppingListViewListItem row in rows)
                {
                    if (row.Category != category)
                        continue;

                    Block item = new Block();
                    item.Row = row;
                    item.Text = row.Name + (String.IsNullOrEmpty(row.Quantity) ? "" : " - " + row.Quantity);
                    item.Font = item_font;
                    item.Color = item_color;
                    float text_width = g.MeasureString(item.Text, item_font).Width;
                    if (!String.IsNullOrEmpty(row.Notes))
                    {
                        // GetNotesLines measures in screen pixels, the print column is in points
                        int notes_width = printing ? (int)((width - INDENT - box) * 96 / 72) : (int)Math.Max(300, text_width);
                        item.Notes = Utils.GetNotesLines(row.Notes, notes_font, notes_width);
                    }
                    item.Height = item_font.GetHeight(g) + item.Notes.Length * notes_font.GetHeight(g);
                    foreach (string line in item.Notes)
                        text_width = Math.Max(text_width, g.MeasureString(line, notes_font).Width);
                    item.Width = text_width + (printing ? 0 : box);
                    row.Width = (int)item.Width;
                    row.Height = (int)item.Height;
                    result.Add(item);
                }
            }

            if (!printing)
            {
                float y = MARGIN;
                foreach (Block b in result)
                {
                    b.X = b.Row == null ? MARGIN : MARGIN + INDENT;
                    b.Y = y;
                    y += b.Height;
                    if (b.Row != null)
                    {
                        b.Row.Left = (int)b.X;
                        b.Row.Top = (int)b.Y;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Categories in name order, with no category (Miscellaneous) last.
        /// </summary>
        private static int CompareCategories(BaseCategory a, BaseCategory b)
        {
            if (a == b)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;
            return String.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// The panel covers at least its parent's client area, so a resized parent lays it out again.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
                Parent.Resize += delegate { Redraw(); };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            foreach (Block b in blocks)
            {
                float x = b.X;
                Color color = b.Color;
                Color notes = notes_color;
                if (b.Row != null)
                {
                    if (b.Row is RecurringShoppingListViewItem)
                    {
                        // the box that switches a recurring list's item on and off
                        DrawCheckbox(g, x, b.Y, b.Font, ((RecurringShoppingListViewItem)b.Row).Visible);
                        if (!((RecurringShoppingListViewItem)b.Row).Visible)
                            color = notes = SystemColors.GrayText;
                    }
                    x += b.Font.GetHeight(g);
                    if (b.Row.Selected)
                    {
                        g.FillRectangle(SystemBrushes.Highlight, x, b.Y, b.Row.Left + b.Row.Width - x, b.Height);
                        color = notes = SystemColors.HighlightText;
                    }
                }
                DrawBlock(g, b, x, b.Y, color, notes);
            }

            if (selecting)
            {
                using (Pen pen = new Pen(SystemColors.Highlight))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    g.DrawRectangle(pen, Math.Min(selection_start_x, selection_end_x), Math.Min(selection_start_y, selection_end_y),
                        Math.Abs(selection_end_x - selection_start_x), Math.Abs(selection_end_y - selection_start_y));
                }
            }
        }

        private void DrawBlock(Graphics g, Block b, float x, float y, Color color, Color notes)
        {
            using (Brush brush = new SolidBrush(color))
                g.DrawString(b.Text, b.Font, brush, x, y);
            y += b.Font.GetHeight(g);
            using (Brush brush = new SolidBrush(notes))
            {
                foreach (string line in b.Notes)
                {
                    g.DrawString(line, notes_font, brush, x, y);
                    y += notes_font.GetHeight(g);
                }
            }
        }

        private static void DrawCheckbox(Graphics g, float x, float y, Font font, bool check)
        {
            float size = font.GetHeight(g) * 0.7f;
            float top = y + (font.GetHeight(g) - size) / 2;
            using (Pen pen = new Pen(Color.Black))
            {
                g.DrawRectangle(pen, x, top, size, size);
                if (check)
                {
                    g.DrawLine(pen, x + 2, top + size / 2, x + size / 2, top + size - 2);
                    g.DrawLine(pen, x + size / 2, top + size - 2, x + size - 2, top + 2);
                }
            }
        }

        #endregion

        #region Selection

        /// <summary>
        /// The row under a point in panel coordinates, or null over empty space or with no list.
        /// </summary>
        public ShoppingListViewListItem GetListItemAt(int x, int y)
        {
            foreach (Block b in blocks)
            {
                ShoppingListViewListItem row = b.Row;
                if (row != null && x >= row.Left && x <= row.Left + row.Width && y >= row.Top && y <= row.Top + row.Height)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// A fresh list holding the selected items in the order they are drawn; never null.
        /// </summary>
        public BaseShoppingList SelectedItems
        {
            get
            {
                BaseShoppingList selected = new BaseShoppingList(list == null ? -1 : list.ListID, list == null ? "" : list.Name, DateTime.Now);
                foreach (Block b in blocks)
                {
                    if (b.Row != null && b.Row.Selected)
                        selected.AddListItem(b.Row.ListItem);
                }
                return selected;
            }
        }

        private void SelectOnly(ShoppingListViewListItem row)
        {
            foreach (Block b in blocks)
            {
                if (b.Row != null)
                    b.Row.Selected = b.Row == row;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (!read_only)
            {
                ShoppingListViewListItem row = GetListItemAt(e.X, e.Y);
                if (row is RecurringShoppingListViewItem && e.Button == MouseButtons.Left && e.X < row.Left + item_font.Height)
                {
                    RecurringShoppingListViewItem recurring = (RecurringShoppingListViewItem)row;
                    recurring.Visible = !recurring.Visible;
                    if (sink != null)
                        sink.ListItemVisibleChanged(recurring.ListItem, !recurring.Visible, recurring.Visible, null);
                    Redraw();
                }
                else if (e.Button == MouseButtons.Left)
                {
                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        if (row != null)
                            row.Selected = !row.Selected;
                    }
                    else
                    {
                        SelectOnly(row);
                    }
                    selecting = true;
                    selection_start_x = selection_end_x = e.X;
                    selection_start_y = selection_end_y = e.Y;
                    Invalidate();
                }
                else if (e.Button == MouseButtons.Right && (row == null || !row.Selected))
                {
                    SelectOnly(row);
                    Invalidate();
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (selecting)
            {
                selection_end_x = e.X;
                selection_end_y = e.Y;
                if (Math.Abs(selection_end_x - selection_start_x) > 3 || Math.Abs(selection_end_y - selection_start_y) > 3)
                {
                    foreach (Block b in blocks)
                    {
                        if (b.Row != null && ((ModifierKeys & Keys.Control) != Keys.Control || b.Row.IsWithinBounds(selection_start_x, selection_start_y, selection_end_x, selection_end_y)))
                            b.Row.Selected = b.Row.IsWithinBounds(selection_start_x, selection_start_y, selection_end_x, selection_end_y);
                    }
                }
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// The selection is final before the MouseUp event reaches the view, which reads it.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (selecting)
            {
                selecting = false;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        public int SelectionEndX
        {
            get { return selection_end_x; }
        }

        public int SelectionEndY
        {
            get { return selection_end_y; }
        }

        #endregion

        #region Printing

        /// <summary>
        /// The next print starts again at the first page.
        /// </summary>
        public void ResetPrintData()
        {
            print_blocks = null;
            print_index = 0;
            finished_printing = false;
        }

        /// <summary>
        /// Draws as much of the list as fits inside the bounds: the title on the first page, then
        /// headings and items, in two columns when PrintColumns is set and with a box before each
        /// item when PrintCheckboxes is set. A heading is never left alone at the foot of a column.
        /// </summary>
        public void NextPage(Graphics g, RectangleF bounds)
        {
            if (finished_printing)
                ResetPrintData();

            // The bounds come in hundredths of an inch. Drawing in points keeps text and lines in
            // step on every printer surface (Mono's places text wrongly in its default unit).
            g.PageUnit = GraphicsUnit.Point;
            bounds = new RectangleF(bounds.X * 0.72f, bounds.Y * 0.72f, bounds.Width * 0.72f, bounds.Height * 0.72f);

            int columns = print_columns ? 2 : 1;
            float column_width = (bounds.Width - (columns - 1) * COLUMN_GAP) / columns;
            if (print_blocks == null)
                print_blocks = Layout(g, true, column_width);

            float x = bounds.Left;
            float y = bounds.Top;
            int column = 0;
            while (print_index < print_blocks.Count)
            {
                Block b = print_blocks[print_index];
                float needed = b.Height;
                if (b.Row == null && print_index > 0 && print_index + 1 < print_blocks.Count)
                    needed += print_blocks[print_index + 1].Height;

                if (y + needed > bounds.Bottom && y > bounds.Top)
                {
                    if (++column >= columns)
                        break;
                    x += column_width + COLUMN_GAP;
                    y = bounds.Top;
                }

                float left = b.Row == null ? x : x + INDENT;
                if (b.Row != null && print_checkboxes)
                {
                    DrawCheckbox(g, left, y, b.Font, false);
                    left += b.Font.GetHeight(g);
                }
                DrawBlock(g, b, left, y, b.Color, notes_color);
                y += b.Height;
                print_index++;
            }
            finished_printing = print_index >= print_blocks.Count;
        }

        public bool FinishedPrinting
        {
            get { return finished_printing; }
        }

        public bool PrintColumns
        {
            get { return print_columns; }
            set { print_columns = value; }
        }

        public bool PrintCheckboxes
        {
            get { return print_checkboxes; }
            set { print_checkboxes = value; }
        }

        #endregion

        #region Properties

        public BaseShoppingList List
        {
            get { return list; }
            set { list = value; }
        }

        public ShoppingSink Sink
        {
            get { return sink; }
            set { sink = value; }
        }

        public bool ReadOnly
        {
            get { return read_only; }
            set { read_only = value; }
        }

        public bool EnableDrawing
        {
            get { return enable_drawing; }
            set { enable_drawing = value; }
        }

        public Color TitleColor
        {
            get { return title_color; }
            set { title_color = value; Redraw(); }
        }

        public Color CategoryColor
        {
            get { return category_color; }
            set { category_color = value; Redraw(); }
        }

        public Color ItemColor
        {
            get { return item_color; }
            set { item_color = value; Redraw(); }
        }

        public Color NotesColor
        {
            get { return notes_color; }
            set { notes_color = value; Redraw(); }
        }

        public Font TitleFont
        {
            get { return title_font; }
            set { title_font = value; Redraw(); }
        }

        public Font CategoryFont
        {
            get { return category_font; }
            set { category_font = value; Redraw(); }
        }

        public Font ItemFont
        {
            get { return item_font; }
            set { item_font = value; Redraw(); }
        }

        public Font NotesFont
        {
            get { return notes_font; }
            set { notes_font = value; Redraw(); }
        }

        #endregion
    }
}
