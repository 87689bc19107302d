/*
 * Holds an item's ID, name, barcode list and optional item-category link in memory. CreateMe,
 * DeleteMe and RecreateMe do nothing here and are overridden by storage-backed subclasses. The
 * name-only constructor sets id to -1 and calls CreateMe. The (id, name) constructor wraps an
 * existing record without creating it.
 */
using System;
using System.Collections.Generic;

namespace Shopping.Structures
{
    [Serializable]
    public class BaseItem
    {
        protected int id;
        protected string name;
        protected List<string> barcodes;
        protected BaseItemCategory item_category;

        public BaseItem(int i, string n)
        {
            id = i;
            name = n;
            barcodes = new List<string>();
            item_category = null;
        }

        public BaseItem(string n)
        {
            id = -1;
            name = n;
            barcodes = new List<string>();
            item_category = null;

            // CreateMe is virtual, so a subclass override runs before the subclass constructor
            // body. Subclass field initializers, such as AccessItem's conn, have already run by
            // then.
            CreateMe();
        }

        public virtual void SetItemCategory(BaseItemCategory ic)
        {
            item_category = ic;
        }
        
        public virtual void CreateMe()
        {
            // Overload this
        }

        public virtual void DeleteMe()
        {
            // Overload this
        }

        public virtual void RecreateMe()
        {
            // Overload this
        }

        #region Properties
        public int ItemID
        {
            get
            {
                return id;
            }
        }

        public virtual string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        #endregion Properties

        #region Methods

        public virtual void AddBarcode(string barcode)
        {
            barcodes.Add(barcode);
        }

        public virtual void RemoveBarcode(string barcode)
        {
            barcodes.Remove(barcode);
        }

        public string GetBarcodeAt(int index)
        {
            // An index outside 0 to Count-1 returns an empty string rather than throwing.
            if (index >= 0 && index < barcodes.Count)
            {
                return barcodes[index];
            }
            return "";
        }

        public bool ContainsBarcode(string barcode)
        {
            return barcodes.Contains(barcode);
        }

        public int BarcodeCount
        {
            get
            {
                return barcodes.Count;
            }
        }

        public override string ToString()
        {
            // Goes through the virtual Name, so subclass overrides apply when the item is
            // displayed.
            return Name;
        }
        #endregion Methods
    }    
}
