/*
 * Display wrapper for recurring entries that adds a Visible flag, read from and written straight
 * to the wrapped entry.
 */
using Shopping.Structures;

namespace ShoppingApp
{
    public class RecurringShoppingListViewItem : ShoppingListViewListItem
    {

        public RecurringShoppingListViewItem(Shopping.Structures.BaseListItem bli)
            : base(bli)
        {
        }


        public bool Visible
        {
            get { return list_item.Visible; }
            set { list_item.Visible = value; }
        }
    }
}
