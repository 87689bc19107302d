/*
 * Builds a new list under the source list's name with the items reordered. Items with a category
 * come first, ordered by category name, and items without a category go last.
 */
using System;
using System.Collections.Generic;

namespace Shopping.Structures
{
    public class ShoppingListSorter
    {
        private BaseShoppingList list;

        public ShoppingListSorter(BaseShoppingList bsl)
        {
            list = bsl;
        }

        public BaseShoppingList Sort()
        {
            BaseShoppingList rtn_bsl = new BaseShoppingList(list.Name);

            List<BaseListItem> lstItems = new List<BaseListItem>();

            for (int i = 0; i < list.ListItemCount; i++)
            {
                lstItems.Add(list.GetListItemAt(i));
            }

            bool performed_sort = false;
            // A bubble sort repeated until a full pass makes no swap. Equal neighbours never swap,
            // so items keep their relative order within a category. Example: null, Dairy, Bakery
            // becomes Dairy, Bakery, null after the first pass. A second pass swaps the first two
            // when String.Compare("Dairy", "Bakery") returns 1.
            do
            {
                performed_sort = false;
                for (int i = 0; i < lstItems.Count - 1; i++)
                {
                    BaseListItem bli = lstItems[i];
                    BaseListItem nxt_bli = lstItems[i + 1];

                    if ((bli.Category == null) && (nxt_bli.Category != null))
                    {
                        lstItems[i] = nxt_bli;
                        lstItems[i + 1] = bli;
                        performed_sort = true;
                    }
                    else if ((bli.Category != null) && (nxt_bli != null) && (nxt_bli.Category != null) &&
                        String.Compare(bli.Category.Name, nxt_bli.Category.Name) == 1)
                    {
                        lstItems[i] = nxt_bli;
                        lstItems[i + 1] = bli;
                        performed_sort = true;
                    }
                }
            } while (performed_sort);

            foreach (BaseListItem bli in lstItems)
            {
                rtn_bsl.AddListItem(bli);
            }

            return rtn_bsl;
        }
    }
}
