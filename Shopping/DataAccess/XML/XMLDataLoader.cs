/*
 * Reads a shopping list saved as an XML file into an XMLShoppingList and reconciles its contents
 * with the global item, category, item-category and recurring-list registries. LoadList clears the
 * sink's undo log and suspends it, and creates by name any items and categories it does not know.
 * It bundles the notifications for each list item into one event group on the sink. It then merges
 * recurring lists. Each recurring list in the file is matched against the composite list that the
 * new list returns. Matching entries take their visibility from the file, unmatched file entries
 * are added, and entries the file does not mention are hidden. The list is returned marked clean,
 * with the undo log enabled again. Any exception yields null. A sink is required, because LoadList
 * calls it before its try block.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Shopping.Structures;
using System.Windows.Forms;
using Shopping.Central.Core;
using Shopping.MiscUtils;
using Shopping.Settings;

namespace Shopping.DataAccess.XML
{
    public class XMLDataLoader
    {
        /// <summary>
        /// Path of the file most recently passed to LoadList; it is also handed to the list being
        /// built.
        /// </summary>
        private string filename;
        /// <summary>
        /// Reused across calls; each Load replaces whatever the previous file put in it.
        /// </summary>
        private XmlDocument doc;
        private ShoppingSink sink;

        public XMLDataLoader(ShoppingSink s)
        {
            sink = s;
            doc = new XmlDocument();
        }

        public XMLDataLoader()
        {
            sink = null;
            doc = new XmlDocument();
        }

        /// <summary>
        /// An empty barcode list counts as a match, so an item passes when there is nothing to
        /// filter by; otherwise any one shared barcode is enough.
        /// </summary>
        private bool ContainsBarcode(BaseItem item, List<string> barcodes)
        {
            if (barcodes.Count == 0)
            {
                return true;
            }

            for (int i = 0; i < barcodes.Count; i++)
            {
                if (item.ContainsBarcode(barcodes[i]))
                {
                    return true;
                }
            }

            return false;
        }

        public XMLShoppingList LoadList(String f)
        {
            // The previous undo history is discarded and logging stays off during the load, so
            // loading a file cannot be undone step by step.
            sink.ResetUndoLog();
            sink.DisableUndoLog();

            filename = f;
            try
            {
                // A null resolver stops the document from fetching external resources, such as
                // DTDs, that the file refers to.
                doc.XmlResolver = null;
                doc.Load(filename);

                // Only a root element named shoppingList is accepted; any other root falls through
                // to the null return at the end.
                XmlNodeList rootNodeList = doc.SelectNodes("shoppingList");
                if (rootNodeList.Count > 0)
                {
                    String listName = rootNodeList[0].Attributes["name"].Value;
                    // The name and date attributes on the root are required; if either is missing
                    // or the date does not parse, an exception is thrown and the catch turns it
                    // into a null result.
                    DateTime listDate = DateTime.Parse(rootNodeList[0].Attributes["date"].Value);

                    XMLShoppingList list = new XMLShoppingList(listName, listDate, filename);

                    XmlNodeList itemNodeList = rootNodeList[0].SelectNodes("listItem");
                    foreach (XmlElement itemNode in itemNodeList)
                    {
                        String itemName = itemNode.Attributes["name"].Value.Trim();
                        // Items with blank names are skipped completely and produce no event
                        // group.
                        if (itemName.Length > 0)
                        {
                            // The item, category, link and list-item notifications for one entry
                            // are grouped so that they form one unit, closed by StopEventGroup
                            // below.
                            sink.StartEventGroup("Item Addition");
                            DateTime itemDateAdded = DateTime.Parse(itemNode.Attributes["date"].Value);
                            String itemQuantity = "";
                            // Only the first child node of quantity is read; a missing or empty
                            // element leaves the quantity as the empty string, and notes follow
                            // the same rule.
                            if (itemNode["quantity"] != null && itemNode["quantity"].FirstChild != null)
                            {
                                itemQuantity = itemNode.SelectNodes("quantity")[0].FirstChild.InnerText;
                            }
                            String itemNotes = "";
                            if (itemNode["notes"] != null && itemNode["notes"].FirstChild != null)
                            {
                                itemNotes = itemNode.SelectNodes("notes")[0].FirstChild.InnerText;
                            }

                            bool itemAdded = false;
                            //get the item, if necessary create it
                            BaseItem item = GlobalItemList.GetItem(itemName);
                            // Items are matched by name ignoring case. An unknown name creates a
                            // new item, and itemAdded records this so that its category link is
                            // created instead of updated.
                            if (item == null)
                            {
                                itemAdded = true;
                                item = new AccessItem(itemName);
                                GlobalItemList.AddItem(item);
                            }

                            // The category attribute is required on each listItem; an empty value
                            // means no category.
                            string category_name = itemNode.Attributes["category"].Value.Trim();

                            BaseCategory category = GlobalCategoryList.GetCategory(category_name);
                            // A missing category is created, registered and announced only when a
                            // name was given; a blank name leaves the category null.
                            if (category == null && category_name.Length > 0)
                            {
                                category = new AccessCategory(category_name);
                                GlobalCategoryList.AddCategory(category);
                                sink.CategoryAdded(category, null);
                            }

                            //set the category... if necessary create the category
                            if (itemAdded)
                            {
                                AccessItemCategory ic = new AccessItemCategory(item, category);
                                GlobalItemCategoryList.AddItemCategory(ic);
                                sink.ItemAdded(item, null);
                            }
                            else
                            {
                                // For an existing item, the stored link is brought into line with
                                // the file. Example: if the link holds Dairy and the file says
                                // Bakery, the link is set to Bakery and ItemCategoryUpdated(item,
                                // Dairy, Bakery) is sent. If both hold the same category, or both
                                // are null, nothing changes and no notification is sent.
                                BaseItemCategory itemCategory = GlobalItemCategoryList.GetItemCategory(item);
                                if (itemCategory != null)
                                {
                                    BaseCategory oldCategory = itemCategory.Category;
                                    if (itemCategory.Category == null && category != null)
                                    {
                                        itemCategory.Category = category;
                                        sink.ItemCategoryUpdated(item, oldCategory, category, null);
                                    }
                                    else if (itemCategory.Category != null && category == null)
                                    {
                                        itemCategory.Category = category;
                                        sink.ItemCategoryUpdated(item, oldCategory, category, null);
                                    }
                                    else if (itemCategory.Category != null && !itemCategory.Category.Equals(category))
                                    {
                                        itemCategory.Category = category;
                                        sink.ItemCategoryUpdated(item, oldCategory, category, null);
                                    }
                                }
                                else
                                {
                                    // An existing item with no link gets one, reported as an
                                    // update from a null category.
                                    AccessItemCategory ic = new AccessItemCategory(item, category);
                                    GlobalItemCategoryList.AddItemCategory(ic);
                                    sink.ItemCategoryUpdated(item, null, category, null);
                                }
                            }

                            XMLListItem new_item = new XMLListItem(-1, list, item, category, itemQuantity, itemNotes, itemDateAdded);
                            list.AddListItem(new_item);
                            // The new item is passed with the list's count after the add, so the
                            // first item passes 1.
                            sink.ListItemAdded(new_item, list, list.ListItemCount, null);
                            // add the item to the list.
                            sink.StopEventGroup();
                        }
                    }

                    // load recurring lists
                    // In the xml structure, a recurring list contains all the items contained
                    // in a list with that name. Therefore, if you copy the recurring list
                    // into another file, little data will be lost
                    XmlNodeList recurringListNodeList = rootNodeList[0].SelectNodes("//recurringLists/recurringList");
                    // Because the path starts with //, the search covers the whole document, not
                    // only the root, for recurringList elements under recurringLists.
                    if (recurringListNodeList.Count > 0)
                    {
                        foreach (XmlNode xmlRecurringNode in recurringListNodeList)
                        {
                            String recurringListName = "";
                            XmlAttribute recurringNameAttrib = xmlRecurringNode.Attributes["name"];
                            if (recurringNameAttrib != null)
                            {
                                recurringListName = recurringNameAttrib.Value.Trim();
                            }
                            // A recurring list without a usable name is ignored, together with all
                            // of its items.
                            if (recurringListName.Length > 0)
                            {
                                DateTime recurringDate = DateTime.Now;
                                XmlAttribute recurringDateAttrib = xmlRecurringNode.Attributes["date"];
                                if (recurringDateAttrib != null)
                                {
                                    // A date that is missing or does not parse falls back to the
                                    // current time.
                                    if (!DateTime.TryParse(recurringDateAttrib.Value, out recurringDate))
                                    {
                                        recurringDate = DateTime.Now;
                                    }
                                }
                                // Looked up by exact, case-sensitive name; if none is found, a new
                                // recurring list is created, registered and announced.
                                BaseShoppingList recurring_list = GlobalRecurringListList.GetRecurringList(recurringListName);
                                if (recurring_list == null)
                                {
                                    recurring_list = new RecurringShoppingList(recurringListName, recurringDate);
                                    GlobalRecurringListList.AddRecurringList(recurring_list);
                                    sink.RecurringListAdded(recurring_list, null);
                                }
                                // The returned composite list is what the file's recurringListItem
                                // elements are matched against below.
                                BaseShoppingList composite_list = list.AddRecurringList(recurring_list);

                                // Composite entries already paired with a file element. This stops
                                // two identical file elements from pairing with the same entry,
                                // and it decides which entries are hidden at the end.
                                List<BaseListItem> listItemEncountered = new List<BaseListItem>();

                                // now fill it up
                                XmlNodeList recurringItemNodeList = xmlRecurringNode.SelectNodes(".//recurringListItem");
                                // The .// path finds recurringListItem elements at any depth below
                                // this recurring list.
                                foreach (XmlNode xmlRecurringItemNode in recurringItemNodeList)
                                {
                                    String recurringItemName = "";
                                    XmlAttribute recurringItemAttribName = xmlRecurringItemNode.Attributes["name"];
                                    if (recurringItemAttribName != null)
                                    {
                                        recurringItemName = recurringItemAttribName.Value.Trim();
                                    }

                                    String recurringCategoryName = "";
                                    XmlAttribute recurringItemAttribCategory = xmlRecurringItemNode.Attributes["category"];
                                    if (recurringItemAttribCategory != null)
                                    {
                                        recurringCategoryName = recurringItemAttribCategory.Value.Trim();
                                    }

                                    // Items without a name are skipped.
                                    if (recurringItemName.Length > 0)
                                    {
                                        // get the item, if necessary create it
                                        BaseItem item = GlobalItemList.GetItem(recurringItemName);
                                        // Unknown items and categories met here are created and
                                        // registered without sink notifications, unlike those for
                                        // the main list items above.
                                        if (item == null)
                                        {
                                            item = new AccessItem(recurringItemName);
                                            GlobalItemList.AddItem(item);
                                        }

                                        // get the category ...
                                        BaseCategory category = GlobalCategoryList.GetCategory(recurringCategoryName);
                                        if (category == null && recurringCategoryName.Length > 0)
                                        {
                                            category = new AccessCategory(recurringCategoryName);
                                            GlobalCategoryList.AddCategory(category);
                                        }

                                        DateTime dateAdded = DateTime.Now;
                                        XmlAttribute dateAddedAttrib = xmlRecurringItemNode.Attributes["date"];
                                        if (dateAddedAttrib != null)
                                        {
                                            if (!DateTime.TryParse(dateAddedAttrib.Value, out dateAdded))
                                            {
                                                dateAdded = DateTime.Now;
                                            }
                                        }
                                        // get the visible flag...
                                        bool visible = true;
                                        XmlAttribute visibleAttrib = xmlRecurringItemNode.Attributes["visible"];
                                        if (visibleAttrib != null)
                                        {
                                            // A visible flag that is missing or does not parse
                                            // defaults to true.
                                            if (!Boolean.TryParse(visibleAttrib.Value, out visible))
                                            {
                                                visible = true;
                                            }
                                        }

                                        String quantity = "";
                                        XmlElement quantityElem = xmlRecurringItemNode["quantity"];
                                        // Unlike the main list items, quantity and notes here take
                                        // the element's full InnerText.
                                        if (quantityElem != null)
                                        {
                                            quantity = quantityElem.InnerText;
                                        }

                                        String notes = "";
                                        XmlElement notesElem = xmlRecurringItemNode["notes"];
                                        if (notesElem != null)
                                        {
                                            notes = notesElem.InnerText;
                                        }

                                        // ...and create it
                                        if (recurring_list == null)
                                        {
                                            XMLListItem item_to_add = new XMLListItem(list, item, category, quantity, notes);
                                            item_to_add.Visible = true;
                                            list.AddListItem(item_to_add);
                                        }
                                        else
                                        {
                                            // First pass: look for an unpaired composite entry
                                            // whose name, quantity and notes all equal the file's
                                            // values, compared with case sensitivity.
                                            bool matchFound = false;
                                            foreach (BaseListItem itemToAdd in composite_list)
                                            {
                                                if (!listItemEncountered.Contains(itemToAdd))
                                                {
                                                    if (itemToAdd.Name.Equals(recurringItemName) && itemToAdd.Quantity.Equals(quantity) && itemToAdd.Notes.Equals(notes))
                                                    {
                                                        matchFound = true;
                                                        break;
                                                    }
                                                }
                                            }

                                            // With no unpaired match, a new visible item is added
                                            // to the list. Example: if the file has two identical
                                            // Milk 2L elements and the composite list has one such
                                            // entry, the first element pairs with it and the
                                            // second is added.
                                            if(!matchFound)
                                            {
                                                XMLListItem item_to_add = new XMLListItem(list, item, category, quantity, notes);
                                                item_to_add.Visible = true;
                                                list.AddListItem(item_to_add);
                                            }
                                            else
                                            {
                                                // if this list item is already associated with the recurring list, then copy over the visible flag.
                                                for (int i = 0; i < composite_list.ListItemCount; i++)
                                                {
                                                    BaseListItem listItem = composite_list.GetListItemAt(i);
                                                    // Second pass: finds the same first unpaired match
                                                    // by index, copies the file's visible flag onto it
                                                    // and records it as paired.
                                                    if (listItemEncountered.Contains(listItem))
                                                    {
                                                        continue;
                                                    }
                                                    if (listItem.Name.Equals(recurringItemName))
                                                    {
                                                        if (listItem.Quantity.Equals(quantity))
                                                        {
                                                            if (listItem.Notes.Equals(notes))
                                                            {
                                                                listItem.Visible = visible;
                                                                listItemEncountered.Add(listItem);
                                                                break;

                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // any list items in the composite list that are not in our list should be marked invisible
                                foreach (BaseListItem listItem in composite_list)
                                {
                                    // Example: if the composite list holds Milk, Bread and Eggs
                                    // and the file pairs only Milk and Bread, Eggs is set to
                                    // invisible.
                                    if (!listItemEncountered.Contains(listItem))
                                    {
                                        listItem.Visible = false;
                                    }
                                }
                            }
                        }
                    }

                    // the list is as its file holds it
                    list.IsDirty = false;
                    // The undo log is switched back on both here and on the null path below, after
                    // the clean flag is set.
                    sink.EnableUndoLog();
                    return list;
                }
            }
            catch
            {
            }
            // Reached when the root is not shoppingList or when any step throws; the catch
            // discards the exception and the caller gets null.
            sink.EnableUndoLog();
            return null;
        }

        /// <summary>
        /// Groups what one recurring list item carries: item, category, quantity, notes and
        /// visibility. Name comes from Item and is empty when no item is set.
        /// </summary>
        private struct RecurringListItemData
        {
            private BaseItem item;
            private BaseCategory category;
            private String quantity;
            private String notes;
            private Boolean visible;

            public BaseItem Item
            {
                get
                {
                    return item;
                }
                set
                {
                    item = value;
                }
            }

            public BaseCategory Category
            {
                get
                {
                    return category;
                }
                set
                {
                    category = value;
                }
            }

            public string Name
            {
                get
                {
                    if (Item != null)
                    {
                        return Item.Name;
                    }
                    return "";
                }
            }

            public string Quantity
            {
                get
                {
                    return quantity;
                }
                set
                {
                    quantity = value;
                }
            }

            public string Notes
            {
                get
                {
                    return notes;
                }
                set
                {
                    notes = value;
                }
            }

            public bool Visible
            {
                get
                {
                    return visible;
                }
                set
                {
                    visible = value;
                }
            }
        }
    }
}
