/*
 * Represents a user's selection as objects that can delete, cut, copy and paste themselves against
 * the global item, category and list collections. The public actions in the abstract base check
 * Confirm where needed and wrap the subclass's Remove or Insert in a named sink event group. Paste
 * also brackets that group with StartPaste and EndPaste. Copy puts the element itself on the
 * clipboard under a custom format, so subclasses are serializable and their fields are the copied
 * data. Insert looks up live objects by name through GetCategory and GetItem and creates them,
 * with sink notices, only when missing. A group applies each of its elements in turn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>
    /// What the user has selected in a view: it deletes, cuts, copies and pastes itself. Each
    /// action changes the model first and then reports the change through the sink, in one event
    /// group, so one action is one undo step.
    /// </summary>
    [Serializable]
    public abstract class SelectionElement
    {
        /// <summary>clipboard format that the views test for</summary>
        public const string CLIPBOARD_FORMAT = "SHOPPING_LIST_ITEMS";

        private SelectionElementType type;

        /// <summary>ask before deleting</summary>
        protected bool confirm;

        protected SelectionElement(SelectionElementType t, bool c)
        {
            type = t;
            confirm = c;
        }

        public SelectionElementType Type
        {
            get { return type; }
        }

        public bool ClipboardCapable
        {
            get { return true; }
        }

        public void Delete(ShoppingSink sink)
        {
            // Nothing is removed and no event group is opened when the user declines.
            if (Confirm())
            {
                sink.StartEventGroup("Delete");
                Remove(sink);
                sink.StopEventGroup();
            }
        }

        public void Cut(ShoppingSink sink)
        {
            // Copied before removal, so the clipboard holds the element as it was in the model.
            // Cut does not call Confirm, so it never asks.
            Copy();
            sink.StartEventGroup("Cut");
            Remove(sink);
            sink.StopEventGroup();
        }

        public void Copy()
        {
            // The element goes to the clipboard under the custom format, so fields marked
            // NonSerialized, such as an item element's list, are not carried into a later paste.
            Clipboard.SetData(CLIPBOARD_FORMAT, this);
        }

        public void Paste(ShoppingSink sink)
        {
            // The paste markers enclose the whole event group, so listeners see the paste start
            // before any change and end after all of them.
            sink.StartPaste(null);
            sink.StartEventGroup("Paste");
            Insert(sink);
            sink.StopEventGroup();
            sink.EndPaste(null);
        }

        protected internal virtual bool Confirm()
        {
            return true;
        }

        /// <summary>removes the element from the model and reports it</summary>
        protected internal abstract void Remove(ShoppingSink sink);

        /// <summary>adds a clipboard copy of the element to the model and reports it</summary>
        protected internal abstract void Insert(ShoppingSink sink);

        /// <summary>the live category named as the copy, created when there is none</summary>
        protected static BaseCategory GetCategory(ShoppingSink sink, BaseCategory copy)
        {
            // A null copy means no category, so the item or list item is pasted without one.
            if (copy == null)
            {
                return null;
            }
            // Lookup is by name only, so a category that already exists under that name is reused
            // and no notice is sent.
            BaseCategory category = GlobalCategoryList.GetCategory(copy.Name);
            if (category == null)
            {
                // Only the name is carried over from the copy.
                category = new AccessCategory(copy.Name);
                GlobalCategoryList.AddCategory(category);
                sink.CategoryAdded(category, null);
            }
            return category;
        }

        /// <summary>the live item named as the copy, created with its category and barcodes when there is none</summary>
        protected static BaseItem GetItem(ShoppingSink sink, BaseItem copy, BaseCategory category)
        {
            // An existing item with the same name is returned as is; its category and barcodes are
            // left unchanged.
            BaseItem item = GlobalItemList.GetItem(copy.Name);
            if (item == null)
            {
                item = new AccessItem(copy.Name);
                GlobalItemList.AddItem(item);
                // GetCategory is applied to the given category again, finding the live one by name
                // or creating it, and the link is made before the sink hears of the item.
                GlobalItemCategoryList.AddItemCategory(new AccessItemCategory(item, GetCategory(sink, category)));
                sink.ItemAdded(item, null);
                // Barcodes are copied one by one with one sink notice each; a copy with two
                // barcodes gives two ItemBarcodeAdded calls.
                for (int i = 0; i < copy.BarcodeCount; i++)
                {
                    item.AddBarcode(copy.GetBarcodeAt(i));
                    sink.ItemBarcodeAdded(item, copy.GetBarcodeAt(i), null);
                }
            }
            return item;
        }
    }

    [Serializable]
    public class SelectionElementGroup : SelectionElement
    {
        /// <summary>
        /// Members are applied in the order they were added.
        /// </summary>
        private List<SelectionElement> elements = new List<SelectionElement>();

        public SelectionElementGroup(SelectionElementType t)
            : base(t, true) { }

        public void AddSelectionElement(SelectionElement e)
        {
            elements.Add(e);
        }

        /// <summary>the group asks once, as its first element would</summary>
        protected internal override bool Confirm()
        {
            // An empty group deletes without asking; otherwise the first element decides, so a
            // group of item elements shows the item message once instead of once per item.
            return elements.Count == 0 || elements[0].Confirm();
        }

        protected internal override void Remove(ShoppingSink sink)
        {
            // No per-element confirmation here; Delete on the group has already asked once.
            foreach (SelectionElement e in elements)
            {
                e.Remove(sink);
            }
        }

        protected internal override void Insert(ShoppingSink sink)
        {
            foreach (SelectionElement e in elements)
            {
                e.Insert(sink);
            }
        }
    }

    [Serializable]
    public class ListItemSelectionElement : SelectionElement
    {
        private BaseListItem list_item;

        public ListItemSelectionElement(BaseListItem li)
            : this(li, true) { }

        public ListItemSelectionElement(BaseListItem li, bool c)
            : base(SelectionElementType.ListItem, c)
        {
            list_item = li;
        }

        protected internal override void Remove(ShoppingSink sink)
        {
            BaseShoppingList list = list_item.List;
            // The index is read before removal so the deletion notice carries the position the
            // entry held.
            int index = list.IndexOf(list_item);
            list.RemoveListItem(list_item);
            // Recurring lists are reported through their own sink call, which also names the list.
            if (list is RecurringShoppingList)
            {
                sink.RecurringListItemDeleted(list_item, list, index, null);
            }
            else
            {
                sink.ListItemDeleted(list_item, index, null);
            }
        }

        protected internal override void Insert(ShoppingSink sink)
        {
            BaseCategory category = GetCategory(sink, list_item.Category);
            BaseItem item = GetItem(sink, list_item.Item, category);
            // The copied list item itself is not inserted; a fresh one with the copy's quantity
            // and notes and the current time is passed to ListItemPaste.
            sink.ListItemPaste(new BaseListItem(-1, null, item, category, list_item.Quantity, list_item.Notes, DateTime.Now), null);
        }
    }

    [Serializable]
    public class ItemSelectionElement : SelectionElement
    {
        private BaseItem item;
        private BaseCategory category;
        /// <summary>
        /// Not serialized, so after a paste this element has no list, and its Remove would skip
        /// list entries.
        /// </summary>
        [NonSerialized]
        private BaseShoppingList list;

        public ItemSelectionElement(BaseItem i, BaseShoppingList l)
            : this(i, l, true) { }

        public ItemSelectionElement(BaseItem i, BaseShoppingList l, bool c)
            : base(SelectionElementType.Item, c)
        {
            item = i;
            list = l;
            // The category is captured when the element is built, so it is still known when a copy
            // is pasted after the item's link has changed.
            BaseItemCategory ic = GlobalItemCategoryList.GetItemCategory(i);
            if (ic != null)
            {
                category = ic.Category;
            }
        }

        protected internal override bool Confirm()
        {
            // With confirm false the deletion goes ahead without a message box.
            return !confirm || MessageBox.Show("Are you sure you would like to delete the selected items? All related items will be removed from their respective lists.", "Confirm Item Deletion", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        protected internal override void Remove(ShoppingSink sink)
        {
            if (list != null)
            {
                // Walks backwards so removing an entry does not shift the positions still to
                // visit, and each notice carries the index the entry had; entries matching at 0, 2
                // and 4 are removed as 4, 2, then 0.
                for (int i = list.ListItemCount - 1; i >= 0; i--)
                {
                    BaseListItem li = list.GetListItemAt(i);
                    if (li.Item == item)
                    {
                        list.RemoveListItem(li);
                        sink.ListItemDeleted(li, i, null);
                    }
                }
            }
            // List entries go first and the item after, so listeners hear about the entries before
            // the item they point to.
            GlobalItemList.RemoveItem(item);
            item.DeleteMe();
            sink.ItemDeleted(item, null);
        }

        protected internal override void Insert(ShoppingSink sink)
        {
            // Only the item is brought back, if missing by name; list entries removed with it are
            // not restored.
            GetItem(sink, item, category);
        }
    }

    [Serializable]
    public class CategorySelectionElement : SelectionElement
    {
        private BaseCategory category;

        public CategorySelectionElement(BaseCategory bc)
            : this(bc, true) { }

        public CategorySelectionElement(BaseCategory bc, bool c)
            : base(SelectionElementType.Category, c)
        {
            category = bc;
        }

        /// <summary>
        /// Its items keep their link with no category, as they come back from the file.
        /// </summary>
        protected internal override void Remove(ShoppingSink sink)
        {
            // Links are kept with a null category instead of being removed, and each change is
            // reported with its old category.
            for (int i = 0; i < GlobalItemCategoryList.ItemCategoryCount; i++)
            {
                BaseItemCategory ic = GlobalItemCategoryList.GetItemCategoryAt(i);
                if (ic.Category == category)
                {
                    ic.Category = null;
                    sink.ItemCategoryUpdated(ic.Item, category, null, null);
                }
            }
            // The category is removed only after no link points to it.
            GlobalCategoryList.RemoveCategory(category);
            category.DeleteMe();
            sink.CategoryDeleted(category, null);
        }

        protected internal override void Insert(ShoppingSink sink)
        {
            // A same-named category is reused if one exists, so pasting never adds a duplicate
            // name.
            GetCategory(sink, category);
        }
    }
}
