/*
 * Keeps the sink given at construction for subclasses; each load step here is a no-op until
 * overridden.
 */
using Shopping.Structures;
using Shopping.Central.Core;
namespace Shopping.DataAccess
{
	public class BaseDataLoader
	{
		/// <summary>
		/// Assigned only in the constructor; overrides load into it.
		/// </summary>
		protected ShoppingSink sink;

		public BaseDataLoader(ShoppingSink s) 
		{
			sink = s;
		}
		public virtual void LoadLists()
		{
			
		}

		public virtual void LoadListItems(BaseShoppingList sl)
		{
			
		}

		public virtual void LoadItems()
		{
			
		}

		public virtual void LoadCategories()
		{
			
		}

		public virtual void LoadItemCategories()
		{
			
		}

		public virtual void LoadRecurringLists()
		{
			
		}

	}
}
