/*
 * Wraps a shopping list entry for display. Name, category, quantity, notes and selection are
 * passed through to the entry, while the on-screen box is stored here. All four sides of the box
 * start at -1 until the view sets Left, Top, Width and Height. IsWithinBounds then tests that box
 * against a dragged rectangle.
 */
using System;
using Shopping.Structures;

namespace ShoppingApp
{
    public class ShoppingListViewListItem
    {
        protected Shopping.Structures.BaseListItem list_item;

        private int left;
        private int top;
        private int width;
        private int height;


        public ShoppingListViewListItem(Shopping.Structures.BaseListItem bli)
        {
            list_item = bli;
            // -1 marks the box as not yet placed.
            left = -1;
            top = -1;
            width = -1;
            height = -1;
        }

        public bool IsWithinBounds(int x1, int y1, int x2, int y2)
        {
            int xmin = -1;
            int ymin = -1;
            int xmax = -1;
            int ymax = -1;
            // The corners may come in either order, so each axis is sorted into min and max. If
            // both values on an axis are equal, that axis's min and max stay at -1.
            if (x1 > x2)
            {
                xmin = x2;
                xmax = x1;
            }
            else if (x2 > x1)
            {
                xmin = x1;
                xmax = x2;
            }
            if (y1 > y2)
            {
                ymin = y2;
                ymax = y1;
            }
            else if (y2 > y1)
            {
                ymin = y1;
                ymax = y2;
            }

            // True only when the whole box lies inside the rectangle, not when it merely overlaps.
            // For example, corners (100,80) and (20,10) with Left 30, Width 50, Top 20 and Height
            // 40 give 30..80 within 20..100 and 20..60 within 10..80, so the result is true. A
            // drag with zero width or zero height always gives false.
            return (xmin != -1 && ymin != -1 && xmax != -1 && ymax != -1
                && (Left >= xmin && Left + Width <= xmax
                && Top >= ymin && Top + Height <= ymax));
        }



        public BaseListItem ListItem 
        {
            get { return list_item; }
        }

        public String Name
        {
            get { return list_item.Name; }
        }

        public BaseCategory Category
        {
            get { return list_item.Category; }
        }

        public String Quantity
        {
            get { return list_item.Quantity; }
        }

        public String Notes
        {
            get { return list_item.Notes; }
        }

        public int Left
        {
            get { return left; }
            set { left = value; }
        }

        public int Top
        {
            get { return top; }
            set { top = value; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        public bool Selected
        {
            get { return list_item.Selected; }
            // Writes straight through to the wrapped entry.
            set { list_item.Selected = value; }
        }
    }
}
