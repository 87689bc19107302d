/*
 * Saves a shopping list, its items and its recurring lists as one XML file, rebuilt in full by the
 * XML property on every save. Changes mark the list dirty. When GlobalSettings.AutoSave is on,
 * CreateMe writes the whole file through Save, so the mutating overrides end by calling CreateMe
 * or the new item's CreateMe. Dirty state is split between the base flag and each list item's own
 * flag. Building the XML clears the item flags and Save clears the base flag, and together these
 * make IsDirty read false.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Shopping.MiscUtils;
using Shopping.Settings;

namespace Shopping.Structures
{
    [Serializable]
    public class XMLShoppingList : BaseShoppingList
    {
        /// <summary>
        /// Written into the root's version attribute, where concatenation with "" turns 1.0 into
        /// "1".
        /// </summary>
        public const double VERSION = 1.0;

        #region Private Members
        private string filename;
        #endregion Private Members

        /// <summary>
        /// Wraps an already stored list: the base gets ID 0 and the given creation date. No
        /// CreateMe runs, so nothing is saved or marked dirty here.
        /// </summary>
        public XMLShoppingList(string n, DateTime dc, string f)
            : base(0, n, dc)
        {
            filename = f;
        }

        public XMLShoppingList(string n, string f)
            : base(n)
        {
            // The filename is stored before CreateMe, so an auto-save has a target.
            filename = f;

            CreateMe();
        }

        /// <summary>
        /// With no filename, Save does nothing until Filename is set.
        /// </summary>
        public XMLShoppingList(string n)
            : base(n) { }

        /// <summary>
        /// Without AutoSave this only marks the list dirty, and the file waits for an explicit
        /// Save.
        /// </summary>
        public override void CreateMe()
        {
            // The list has changed
            IsDirty = true;

            // Save the document
            if (GlobalSettings.AutoSave)
            {
                Save();
            }
        }
        
        public void Save()
        {
            // Without a filename nothing happens and the dirty state stays as it was. Otherwise
            // the base flag is cleared before the document is built and written.
            if (!String.IsNullOrEmpty(filename))
            {
                // We've saved!
                IsDirty = false;

                // Save the Document
                XML.Save(filename);
            }
        }

        #region XML Methods
        /// <summary>
        /// Each read builds a new document. As a side effect it clears IsDirty on every main-list
        /// item, but not on recurring-list items.
        /// </summary>
        public XmlDocument XML
        {
            get
            {
                XmlDocument rtn_xmldoc = new XmlDocument();

                XmlElement root = rtn_xmldoc.CreateElement("shoppingList");

                XmlAttribute name_att = rtn_xmldoc.CreateAttribute("name");
                name_att.Value = Name;
                root.Attributes.Append(name_att);

                XmlAttribute date_att = rtn_xmldoc.CreateAttribute("date");
                // DateTime.ToString uses the current culture's format, so the text depends on the
                // machine's settings.
                date_att.Value = DateCreated.ToString();
                root.Attributes.Append(date_att);

                XmlAttribute version_att = rtn_xmldoc.CreateAttribute("version");
                version_att.Value = "" + VERSION;
                root.Attributes.Append(version_att);

                rtn_xmldoc.AppendChild(root);

                List<BaseItem> lstItems = new List<BaseItem>();

                foreach (BaseListItem bli in this)
                {
                    XmlElement list_item_element = rtn_xmldoc.CreateElement("listItem");

                    XmlAttribute list_item_name = rtn_xmldoc.CreateAttribute("name");
                    list_item_name.Value = bli.Name;
                    list_item_element.Attributes.Append(list_item_name);

                    // The category attribute is always written, left empty when there is no
                    // category, so every listItem carries the same attributes.
                    XmlAttribute cat_name = rtn_xmldoc.CreateAttribute("category");
                    if (bli.Category != null)
                    {
                        cat_name.Value = bli.Category.Name;
                    }
                    list_item_element.Attributes.Append(cat_name);

                    XmlAttribute date_add = rtn_xmldoc.CreateAttribute("date");
                    date_add.Value = bli.DateAdded.ToString();
                    list_item_element.Attributes.Append(date_add);

                    XmlElement quantity_element = rtn_xmldoc.CreateElement("quantity");
                    XmlText quantity_text = rtn_xmldoc.CreateTextNode(bli.Quantity);
                    quantity_element.AppendChild(quantity_text);
                    list_item_element.AppendChild(quantity_element);

                    XmlElement notes_element = rtn_xmldoc.CreateElement("notes");
                    XmlText notes_text = rtn_xmldoc.CreateTextNode(bli.Notes);
                    notes_element.AppendChild(notes_text);
                    list_item_element.AppendChild(notes_element);

                    root.AppendChild(list_item_element);

                    if (!lstItems.Contains(bli.Item))
                    {
                        lstItems.Add(bli.Item);
                    }

                    // This reset is what lets ChildrenDirty report false after a save.
                    bli.IsDirty = false;
                }

                // Save the recurring lists
                if (RecurringListCount > 0)
                {
                    XmlElement recurring_lists_element = rtn_xmldoc.CreateElement("recurringLists");
                    for (int i = 0; i < RecurringListCount; i++)
                    {
                        BaseShoppingList bsl = GetRecurringListAt(i);

                        XmlElement recurring_list_element = rtn_xmldoc.CreateElement("recurringList");
                        XmlAttribute recurring_list_name = rtn_xmldoc.CreateAttribute("name");
                        recurring_list_name.Value = bsl.Name;
                        recurring_list_element.Attributes.Append(recurring_list_name);

                        XmlAttribute recurring_list_date = rtn_xmldoc.CreateAttribute("date");
                        recurring_list_date.Value = bsl.DateCreated.ToString();
                        recurring_list_element.Attributes.Append(recurring_list_date);

                        foreach (BaseListItem bli in bsl)
                        {
                            XmlElement recurring_list_item_element = rtn_xmldoc.CreateElement("recurringListItem");

                            XmlAttribute recurring_list_item_name = rtn_xmldoc.CreateAttribute("name");
                            recurring_list_item_name.Value = bli.Name;
                            recurring_list_item_element.Attributes.Append(recurring_list_item_name);

                            XmlAttribute recurring_cat_name = rtn_xmldoc.CreateAttribute("category");
                            if (bli.Category != null)
                            {
                                recurring_cat_name.Value = bli.Category.Name;
                            }
                            recurring_list_item_element.Attributes.Append(recurring_cat_name);

                            XmlAttribute recurring_date_add = rtn_xmldoc.CreateAttribute("date");
                            recurring_date_add.Value = bli.DateAdded.ToString();
                            recurring_list_item_element.Attributes.Append(recurring_date_add);

                            XmlAttribute recurring_visible = rtn_xmldoc.CreateAttribute("visible");
                            recurring_visible.Value = "" + bli.Visible;
                            recurring_list_item_element.Attributes.Append(recurring_visible);

                            XmlElement quantity_element = rtn_xmldoc.CreateElement("quantity");
                            XmlText quantity_text = rtn_xmldoc.CreateTextNode(bli.Quantity);
                            quantity_element.AppendChild(quantity_text);
                            recurring_list_item_element.AppendChild(quantity_element);

                            XmlElement notes_element = rtn_xmldoc.CreateElement("notes");
                            XmlText notes_text = rtn_xmldoc.CreateTextNode(bli.Notes);
                            notes_element.AppendChild(notes_text);
                            recurring_list_item_element.AppendChild(notes_element);

                            recurring_list_element.AppendChild(recurring_list_item_element);
                        }

                        recurring_lists_element.AppendChild(recurring_list_element);
                    }

                    root.AppendChild(recurring_lists_element);
                }

                return rtn_xmldoc;
            }
        }
        #endregion XML Methods

        public override BaseListItem AddListItem(BaseItem bi, BaseCategory bc, string q, string n)
        {
            // The item joins the list before its own CreateMe runs under AutoSave. Without
            // AutoSave, this method itself marks nothing dirty.
            XMLListItem xmlli = new XMLListItem(this, bi, bc, q, n);
            AddListItem(xmlli);

            if (GlobalSettings.AutoSave)
            {
                xmlli.CreateMe();
            }

            return xmlli;
        }

        public override BaseShoppingList AddRecurringList(BaseShoppingList list)
        {
            // The recurring-list overrides call CreateMe only under AutoSave. Without it they set
            // no dirty flag of their own, and the change waits for an explicit Save.
            BaseShoppingList rtn_bsl = base.AddRecurringList(list);

            if (GlobalSettings.AutoSave)
            {
                CreateMe();
            }

            return rtn_bsl;
        }

        public override BaseShoppingList AddRecurringList(BaseShoppingList list, BaseShoppingList recurring_list)
        {
            BaseShoppingList rtn_bsl = base.AddRecurringList(list, recurring_list);

            if (GlobalSettings.AutoSave)
            {
                CreateMe();
            }

            return rtn_bsl;
        }

        public override void InsertRecurringList(BaseShoppingList list, int index)
        {
            base.InsertRecurringList(list, index);

            if (GlobalSettings.AutoSave)
            {
                CreateMe();
            }
        }

        public override void RemoveRecurringList(BaseShoppingList list)
        {
            base.RemoveRecurringList(list);

            if (GlobalSettings.AutoSave)
            {
                CreateMe();
            }
        }

        public override void RemoveRecurringListAt(int index)
        {
            base.RemoveRecurringListAt(index);

            if (GlobalSettings.AutoSave)
            {
                CreateMe();
            }
        }

        #region Properties

        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }

        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // A real rename marks the list dirty even without AutoSave, unlike the
                // recurring-list methods.
                if (Utils.AreObjectsDifferent(base.Name, value))
                {
                    base.Name = value;

                    IsDirty = true;
                    // Recreate this item in the file, which will recreate the correct name
                    if (GlobalSettings.AutoSave)
                    {
                        CreateMe();
                    }
                }
            }
        }

        /// <summary>
        /// Checks only main-list items, the same flags that the XML property clears.
        /// </summary>
        private bool ChildrenDirty
        {
            get
            {
                foreach (BaseListItem bli in this)
                {
                    if (bli.IsDirty)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || ChildrenDirty;
            }
            // Only the base flag is set, so assigning false still reads true while any list item
            // is dirty.
            set
            {
                base.IsDirty = value;
            }
        }
        #endregion Properties
    }
}
