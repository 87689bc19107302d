using System;

namespace Shopping.Structures
{
	/// <summary>
	/// Holds information about a cateogry for items to be placed in.
	/// </summary>
	[Serializable]
	public class BaseCategory
	{
		#region Fields
		protected int id;
		protected string name;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor to create category from already existing data.
		/// </summary>
		/// <param name="i"></param>
		/// <param name="n"></param>
		public BaseCategory(int i, string n)
		{
			id = i;
			name = n;
		}

		/// <summary>
		/// Constructor to create new category and incoroporate it into the database/list.
		/// </summary>
		/// <param name="n"></param>
		public BaseCategory(string n)
		{
			id		= -1;
			name	= n;

			CreateMe();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create new category.
		/// </summary>
		public virtual void CreateMe()
		{
		}

		/// <summary>
		/// Delete category.
		/// </summary>
		public virtual void DeleteMe()
		{
		}

		/// <summary>
		/// Recreate category.
		/// </summary>
		public virtual void RecreateMe()
		{
		}

		/// <summary>
		/// The name of the category.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Name;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The ID of the category.
		/// </summary>
		public int CategoryID
		{
			get { return id; }
		}

		/// <summary>
		/// The name of the category.
		/// </summary>
		public virtual string Name
		{
			get { return name; }
			set { name = value; }
		}
		#endregion
	}
}
