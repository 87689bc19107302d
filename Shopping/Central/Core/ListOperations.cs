/*
 * Holds the application's in-memory catalogues as process-wide static lists: recurring shopping
 * lists, items, categories and item-to-category links. Loaders and events add and remove entries
 * here and notify listeners themselves, because these classes send no notifications. Lookups are
 * linear scans that return the first match or null. Positional getters return null instead of
 * throwing when the index is out of range. Name matching differs from method to method, mostly
 * comparing lower-cased text. GlobalItemCategoryList keeps at most one link per item by replacing
 * any earlier link when a new one is added.
 */
using System;
using System.Collections.Generic;
using Shopping.Structures;
using Shopping.MiscUtils;
using System.Windows.Forms;

namespace Shopping.Central.Core
{
    //recurring lists
    public class GlobalRecurringListList
    {
        /// <summary>
        /// Shared by the whole process and kept in insertion order; AddRecurringList does not
        /// reject duplicates.
        /// </summary>
        private static List<BaseShoppingList> lstRecurringLists = new List<BaseShoppingList>();

        public static void AddRecurringList(BaseShoppingList recurring_list)
        {
            lstRecurringLists.Add(recurring_list);
        }

        public static void RemoveRecurringList(BaseShoppingList recurring_list)
        {
            // Removes only the first occurrence according to the list's equality; a list that is
            // not present is ignored.
            lstRecurringLists.Remove(recurring_list);
        }

        /// <summary>
        /// Any index outside zero to Count-1, including a negative one, yields null; for example,
        /// index 3 with three lists returns null.
        /// </summary>
        public static BaseShoppingList GetRecurringListAt(int index)
        {
            if (index >= 0 && index < lstRecurringLists.Count)
            {
                return lstRecurringLists[index];
            }
            return null;
        }

        public static BaseShoppingList GetRecurringList(int id)
        {
            foreach (BaseShoppingList list in lstRecurringLists)
            {
                if (list.ListID == id)
                {
                    return list;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares the Name exactly and with case sensitivity, unlike Contains below, so "Weekly"
        /// does not find a list named "weekly".
        /// </summary>
        public static BaseShoppingList GetRecurringList(string name)
        {
            foreach (BaseShoppingList list in lstRecurringLists)
            {
                if (list.Name.Equals(name))
                {
                    return list;
                }
            }
            return null;
        }

        public static bool Contains(string name)
        {
            // Both sides are trimmed and lower-cased, so " Weekly " matches a list named "weekly".
            name = name.Trim().ToLower();
            foreach (BaseShoppingList recurring_list in lstRecurringLists)
            {
                if (recurring_list.Name.Trim().ToLower().Equals(name))
                {
                    return true;
                }
            }
            return false;
        }

        public static int RecurringListCount
        {
            get { return lstRecurringLists.Count; }
        }
    }

    //items

    public class GlobalItemList
    {
        /// <summary>
        /// Global item catalogue, in insertion order, shared by the whole process.
        /// </summary>
        private static List<BaseItem> lstItems = new List<BaseItem>();

        private GlobalItemList()
        {
            //private constructor, disable instantiation
        }

        /// <summary>
        /// Only the argument is trimmed; the stored name is lower-cased but not trimmed, so an item
        /// stored as "milk " is not found by "milk".
        /// </summary>
        public static bool Contains(string name)
        {
            foreach (BaseItem item in lstItems)
            {
                if (item.Name.ToLower().Equals(name.ToLower().Trim()))
                {
                    return true;
                }
            }
            return false;
        }

        public static void AddItem(BaseItem i)
        {
            lstItems.Add(i);
        }

        public static void RemoveItem(BaseItem i)
        {
            lstItems.Remove(i);
        }

        /// <summary>
        /// Does nothing when the index is out of range.
        /// </summary>
        public static void RemoveItemAt(int index)
        {
            if (index >= 0 && index < lstItems.Count)
            {
                lstItems.RemoveAt(index);
            }
        }

        public static BaseItem GetItemAt(int index)
        {
            if (index >= 0 && index < lstItems.Count)
            {
                return lstItems[index];
            }
            return null;
        }

        public static BaseItem GetItem(int id)
        {
            foreach (BaseItem item in lstItems)
            {
                if (item.ItemID == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks every barcode of every item in turn and returns the first item that owns a match;
        /// the comparison ignores case, and only the argument is trimmed.
        /// </summary>
        public static BaseItem GetItemFromBarcode(string barcode)
        {
            for (int i = 0; i < lstItems.Count; i++)
            {
                BaseItem item = lstItems[i];
                for (int k = 0; k < item.BarcodeCount; k++)
                {
                    string b = item.GetBarcodeAt(k);
                    if (b.ToLower().Equals(barcode.ToLower().Trim()))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same rule as Contains: the argument is trimmed and lower-cased, while the stored name is
        /// only lower-cased.
        /// </summary>
        public static BaseItem GetItem(string name)
        {
            String itemName = name.Trim().ToLower();
            foreach (BaseItem item in lstItems)
            {
                if (item.Name.ToLower().Equals(itemName))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses substring matching, so "ilk" returns both "Milk" and "Silk"; an empty or all-blank
        /// argument matches every item.
        /// </summary>
        public static List<BaseItem> GetMatchingItemsFromName(string name)
        {
            List<BaseItem> matchingItems = new List<BaseItem>();
            for (int i = 0; i < lstItems.Count; i++)
            {
                BaseItem item = lstItems[i];
                if (item.Name.ToLower().Contains(name.ToLower().Trim()))
                {
                    matchingItems.Add(item);
                }
            }
            return matchingItems;
        }

        /// <summary>
        /// An item is added once for each matching barcode, so an item that carries the same
        /// barcode twice appears twice in the result.
        /// </summary>
        public static List<BaseItem> GetMatchingItemsFromBarcode(string barcode)
        {
            List<BaseItem> matchingItems = new List<BaseItem>();
            for (int i = 0; i < lstItems.Count; i++)
            {
                BaseItem item = lstItems[i];
                for (int k = 0; k < item.BarcodeCount; k++)
                {
                    string b = item.GetBarcodeAt(k);
                    if (b.ToLower().Equals(barcode.ToLower().Trim()))
                    {
                        matchingItems.Add(item);
                    }
                }
            }
            return matchingItems;
        }

        public static int ItemCount
        {
            get { return lstItems.Count; }
        }
    }

    //categories
    public class GlobalCategoryList
    {
        private static List<BaseCategory> lstCategories = new List<BaseCategory>();

        private GlobalCategoryList()
        {
            //private constructor, disable instantiation
        }

        public static void AddCategory(BaseCategory c)
        {
            lstCategories.Add(c);
        }

        public static void RemoveCategory(BaseCategory c)
        {
            lstCategories.Remove(c);
        }

        public static BaseCategory GetCategoryAt(int index)
        {
            if (index >= 0 && index < lstCategories.Count)
            {
                return lstCategories[index];
            }
            return null;
        }

        public static BaseCategory GetCategory(int id)
        {
            foreach (BaseCategory category in lstCategories)
            {
                if (category.CategoryID == id)
                {
                    return category;
                }
            }
            return null;
        }

        /// <summary>
        /// A blank or whitespace-only name returns null before any scan, so Contains("") is false
        /// and a blank category name is treated as no category.
        /// </summary>
        public static BaseCategory GetCategory(string name)
        {
            String categoryName = name.Trim().ToLower();
            if (categoryName.Length == 0)
            {
                return null;
            }
            foreach (BaseCategory category in lstCategories)
            {
                if (category.Name.Trim().ToLower().Equals(categoryName))
                {
                    return category;
                }
            }
            return null;
        }

        public static bool Contains(string name)
        {
            return GetCategory(name) != null;
        }

        public static int CategoryCount
        {
            get { return lstCategories.Count; }
        }
    }

    //item categories
    public class GlobalItemCategoryList
    {
        private static List<BaseItemCategory> lstItemCategories = new List<BaseItemCategory>();

        private GlobalItemCategoryList()
        {
            //private constructor, disable instantiation
        }

        /// <summary>
        /// Removes any existing link for the same item before appending, so each item keeps one
        /// link. The i-- re-checks the position that the removal shifted the next link into.
        /// ic.Item must not be null, because Equals is called on it.
        /// </summary>
        public static void AddItemCategory(BaseItemCategory ic)
        {
            for (int i = 0; i < lstItemCategories.Count; i++)
            {
                BaseItemCategory cat = lstItemCategories[i];
                if (ic.Item.Equals(cat.Item))
                {
                    lstItemCategories.Remove(cat);
                    i--;
                }
            }
            lstItemCategories.Add(ic);
        }

        /// <summary>
        /// Returns the first link for the category; several items can share one category, so this
        /// is not a unique lookup.
        /// </summary>
        public static BaseItemCategory GetItemCategory(BaseCategory category)
        {
            foreach (BaseItemCategory itemCategory in lstItemCategories)
            {
                if (itemCategory.Category.Equals(category))
                {
                    return itemCategory;
                }
            }
            return null;
        }

        public static BaseItemCategory GetItemCategory(BaseItem item)
        {
            foreach (BaseItemCategory itemCategory in lstItemCategories)
            {
                if (itemCategory.Item.Equals(item))
                {
                    return itemCategory;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls DeleteMe on the link before removing it, whereas RemoveItemCategoryAt only removes
        /// it from the list.
        /// </summary>
        public static void RemoveItemCategory(BaseItemCategory ic)
        {
            ic.DeleteMe();
            lstItemCategories.Remove(ic);
        }

        public static BaseItemCategory GetItemCategoryAt(int index)
        {
            if (index >= 0 && index < lstItemCategories.Count)
            {
                return lstItemCategories[index];
            }

            return null;
        }

        public static void RemoveItemCategoryAt(int index)
        {
            if (index >= 0 && index < lstItemCategories.Count)
            {
                lstItemCategories.RemoveAt(index);
            }
        }

        public static int ItemCategoryCount
        {
            get
            {
                return lstItemCategories.Count;
            }
        }
    }
}
