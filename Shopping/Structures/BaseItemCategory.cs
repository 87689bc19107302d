using System;

namespace Shopping.Structures
{
    /// <summary>
    /// Class used to create a link between a list item and a category, and save the item in this state for future list items
    /// </summary>
	[Serializable]
    public class BaseItemCategory
    {
        protected BaseItem item;
        protected BaseCategory category;

        /// <summary>
        /// Constructor to create the item category from predefined values
        /// </summary>
        public BaseItemCategory()
        {
        }

        /// <summary>
        /// Constructor to create and incorporate new item category in database or file
        /// </summary>
        /// <param name="i"></param>
        /// <param name="c"></param>
        public BaseItemCategory(BaseItem i, BaseCategory c)
        {
            item = i;
            category = c;

            CreateMe();
        }

        #region Public Methods
        /// <summary>
        /// Create new item category
        /// </summary>
        public virtual void CreateMe()
        {
        }

        /// <summary>
        /// Recreate item category
        /// </summary>
        public virtual void RecreateMe()
        {
        }

        /// <summary>
        /// Delete item category
        /// </summary>
        public virtual void DeleteMe()
        {
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The item
        /// </summary>
        public virtual BaseItem Item
        {
            get { return item; }
            set { item = value; }
        }

        /// <summary>
        /// The category that the item is placed in
        /// </summary>
        public virtual BaseCategory Category
        {
            get { return category; }
            set { category = value; }
        }
        #endregion
    }
}
