using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.OleDb;
using Shopping.MiscUtils;


namespace Shopping.Structures
{
	/// <summary>
	/// Stores information about and provides methods to manipulate a shopping list.
	/// </summary>
	[Serializable]
	public class BaseShoppingList : IEnumerable
	{
		#region Fields
		private bool						isDirty;
		protected int id;
		protected string name;
		protected DateTime date_created;
		private	BaseShoppingList parent_list;
		private List<BaseShoppingList> recurring_lists	= new List<BaseShoppingList>();
		private Hashtable	htRecurringLists		= new Hashtable();
		private List<BaseListItem> lstListItems = new List<BaseListItem>();
		protected List<BaseCategory> lstCategories = new List<BaseCategory>();
		#endregion

		#region Constructors
		/// <summary>
		/// Create a shopping list from already existing data.
		/// </summary>
		/// <param name="i"></param>
		/// <param name="n"></param>
		/// <param name="dc"></param>
		public BaseShoppingList(int i, string n, DateTime dc)
		{
			id					= i;
			name				= n;
			date_created		= dc;

			lstListItems = new List<BaseListItem>();
			
			isDirty				= false;
			parent_list			= null;
		}

		/// <summary>
		/// Creates a new shopping list and creates it in the database.
		/// </summary>
		/// <param name="n"></param>
		public BaseShoppingList(string n)
		{
			id				= -1;
			name			= n;
			date_created	= DateTime.Now;

			lstListItems = new List<BaseListItem>();

			isDirty			= true;
			parent_list		= null;

			CreateMe();
		}

		/// <summary>
		/// Create a new shopping list and create it in the database, with a certain creation date.
		/// </summary>
		/// <param name="n"></param>
		/// <param name="dc"></param>
		public BaseShoppingList(string n, DateTime dc)
		{
			id = -1;
			name = n;
			date_created = dc;

			lstListItems = new List<BaseListItem>();

			isDirty = true;
			parent_list = null;

			CreateMe();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a new shopping list.
		/// </summary>
		public virtual void CreateMe()
		{
			if (parent_list != null)
				parent_list.CreateMe();
		}

		/// <summary>
		/// Delete a shopping list.
		/// </summary>
		public virtual void DeleteMe()
		{
			if (parent_list != null)
				parent_list.CreateMe();
		}

		/// <summary>
		/// Recreate a shopping list.
		/// </summary>
		public virtual void RecreateMe()
		{
			if (parent_list != null)
				parent_list.CreateMe();
		}

		/// <summary>
		/// Add a list item to the shopping list.
		/// </summary>
		/// <param name="bi"></param>
		/// <param name="bc"></param>
		/// <param name="q"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public virtual BaseListItem AddListItem(BaseItem bi, BaseCategory bc, string q, string n)
		{
			BaseListItem bli = new BaseListItem(this, bi, bc, q, n);
			lstListItems.Add(bli);
			CreateMe();

			return bli;
		}

		/// <summary>
		/// Add a list item to the shopping list.
		/// </summary>
		/// <param name="bli"></param>
		public void AddListItem(BaseListItem bli)
		{
			lstListItems.Add(bli);
			CreateMe();
		}

		/// <summary>
		/// Insert a list item into the shopping list at a specified index.
		/// </summary>
		/// <param name="bli"></param>
		/// <param name="index"></param>
		public void InsertListItem(BaseListItem bli, int index)
		{
			if (index >= 0 && index < lstListItems.Count)
				lstListItems.Insert(index, bli);
			else
				AddListItem(bli);
			CreateMe();
		}

		/// <summary>
		/// Remove a list item from the shopping list.
		/// </summary>
		/// <param name="bli"></param>
		public void RemoveListItem(BaseListItem bli)
		{
			if (bli != null)
			{
				bli.DeleteMe();

				lstListItems.Remove(bli);

				//Work out if any other items use this category
				bool canRemove = true;
				foreach (BaseListItem item in lstListItems)
				{
					if (item.Category != null && bli.Category != null && item.Category.Equals(bli.Category))
					{
						canRemove = false;
						break;
					}
				}

				if (canRemove)
					lstCategories.Remove(bli.Category);

				CreateMe();
			}
		}

		/// <summary>
		/// Remove a list item from the shopping list at a specified index.
		/// </summary>
		/// <param name="index"></param>
		public void RemoveListItemAt(int index)
		{
			BaseListItem bli = GetListItemAt(index);
			if (bli != null)
			{
				bli.DeleteMe();
				lstListItems.RemoveAt(index);
				CreateMe();
			}
		}

		/// <summary>
		/// The index of a specified list item.
		/// </summary>
		/// <param name="bli"></param>
		/// <returns></returns>
		public int IndexOf(BaseListItem bli)
		{
			return lstListItems.IndexOf(bli);
		}

		/// <summary>
		/// Get the list item at a certain index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public BaseListItem GetListItemAt(int index)
		{
			if (index >= 0 && index < lstListItems.Count)
				return lstListItems[index];
			return null;
		}

		/// <summary>
		/// The number of list items in the shopping list.
		/// </summary>
		public int ListItemCount
		{
			get { return lstListItems.Count; }
		}

		/// <summary>
		/// Add a recurring list as a recurring list of the shopping list.
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		public virtual BaseShoppingList AddRecurringList(BaseShoppingList list)
		{
			BaseShoppingList recurring_list;

			recurring_list = list.Clone(this);

			recurring_list.ParentList = this;
			recurring_lists.Add(recurring_list);
			htRecurringLists[list] = recurring_list;

			CreateMe();

			return recurring_list;
		}

		/// <summary>
		/// Add a recurring list to the shopping list as a recurring list.
		/// </summary>
		/// <param name="list"></param>
		/// <param name="recurring_list"></param>
		/// <returns></returns>
		public virtual BaseShoppingList AddRecurringList(BaseShoppingList list, BaseShoppingList recurring_list)
		{
			recurring_lists.Add(recurring_list);
			htRecurringLists[list] = recurring_list;

			CreateMe();

			return recurring_list;
		}

		/// <summary>
		/// Insert a recurring list to the shopping list at a specified index.
		/// </summary>
		/// <param name="list"></param>
		/// <param name="index"></param>
		public virtual void InsertRecurringList(BaseShoppingList list, int index)
		{
			recurring_lists.Insert(index, list);

			CreateMe();
		}

		/// <summary>
		/// Remove a recurring list from the shopping list.
		/// </summary>
		/// <param name="list"></param>
		public virtual void RemoveRecurringList(BaseShoppingList list)
		{
			BaseShoppingList recurring_list = htRecurringLists[list] as BaseShoppingList;
			recurring_lists.Remove(recurring_list);
			htRecurringLists.Remove(list);

			CreateMe();
		}

		/// <summary>
		/// Remove a recurring list from the shopping list at a specified index
		/// </summary>
		/// <param name="index"></param>
		public virtual void RemoveRecurringListAt(int index)
		{
			BaseShoppingList recurring_list = GetRecurringListAt(index);
			recurring_lists.RemoveAt(index);
			//Forget the list that the removed one represents
			object key = null;
			foreach (DictionaryEntry entry in htRecurringLists)
			{
				if (entry.Value == recurring_list)
					key = entry.Key;
			}
			if (key != null)
				htRecurringLists.Remove(key);

			CreateMe();
		}

		/// <summary>
		/// Get the recurring list at a certain index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public BaseShoppingList GetRecurringListAt(int index)
		{
			if (index >= 0 && index < recurring_lists.Count)
				return recurring_lists[index];
			return null;
		}

		/// <summary>
		/// A value inidicating if the shopping list contains a specified recurring list.
		/// </summary>
		/// <param name="recurring_list"></param>
		/// <returns></returns>
		public bool ContainsRecurringList(BaseShoppingList recurring_list)
		{
			return htRecurringLists.Contains(recurring_list);
		}

		/// <summary>
		/// Get the recurring list that represents the list passed in.
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		public BaseShoppingList GetRecurringList(BaseShoppingList list)
		{
			return htRecurringLists[list] as BaseShoppingList;
		}

		/// <summary>
		/// The number of recurring lists in the shopping list.
		/// </summary>
		public int RecurringListCount
		{
			get { return recurring_lists.Count; }
		}

		/// <summary>
		/// Clone the shopping list.
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		public BaseShoppingList Clone(BaseShoppingList parent)
		{
			BaseShoppingList bsl = new BaseShoppingList(this.ListID, this.Name, this.DateCreated);

			foreach (BaseListItem item in this)
			{
				XMLListItem xmlitem = new XMLListItem(-1, parent, item.Item, item.Category, item.Quantity, item.Notes, item.DateAdded);
				bsl.AddListItem(xmlitem);
			}

			return bsl;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// All the categories used by the shopping list.
		/// </summary>
		public BaseCategory[] Categories
		{
			get
			{
				List<BaseCategory> bc = new List<BaseCategory>();

				foreach (BaseListItem item in this)
				{
					if (item.Visible)
					{
						//Add the category to the list if it hasn't already been added
						if (!bc.Contains(item.Category))
						{
							bc.Add(item.Category);
						}
					}
				}

				foreach (BaseShoppingList bsl in recurring_lists)
				{
					foreach (BaseListItem bli in bsl)
					{
						if (bli.Visible)
						{
							//Add the category to the list if it hasn't already been added
							if (!bc.Contains(bli.Category))
							{
								bc.Add(bli.Category);
							}
						}
					}
				}

				return bc.ToArray();
			}
		}

		/// <summary>
		/// The ID of the shopping list.
		/// </summary>
		public int ListID
		{
			get { return id; }
		}

		/// <summary>
		/// The name of the shopping list.
		/// </summary>
		public virtual string Name
		{
			get { return name; }
			set
			{
				name = value;
				RecreateMe();
			}
		}

		/// <summary>
		/// The date when the shopping list was created.
		/// </summary>
		public DateTime DateCreated
		{
			get { return date_created; }
		}

		/// <summary>
		/// A value indicating if the shopping list requires updating/creating.
		/// </summary>
		public virtual bool IsDirty
		{
			get { return isDirty; }
			set { isDirty = value; }
		}

		/// <summary>
		/// The shopping list that was used to create this one.
		/// </summary>
		public BaseShoppingList ParentList
		{
			get { return parent_list; }
			set { parent_list = value; }
		}
		#endregion

		#region IEnumerable Members
		public IEnumerator GetEnumerator()
		{
			return new ListItemEnumerator(lstListItems);
		}
		#endregion
	}

	/// <summary>
	/// Subclass of regular shopping list to store within an access database.
	/// </summary>
	[Serializable]
	public class AccessShoppingList : BaseShoppingList
	{
		#region Fields
		[NonSerialized]
		private System.Data.OleDb.OleDbConnection conn = AccessConnection.Connection;
		#endregion

		#region Constructors
		/// <summary>
		/// Create new shopping list from already existing data.
		/// </summary>
		/// <param name="i"></param>
		/// <param name="n"></param>
		/// <param name="dc"></param>
		public AccessShoppingList(int i, string n, DateTime dc)
			: base(i, n, dc)
		{
		}

		/// <summary>
		/// Create new shopping list, and incorporate it in the database.
		/// </summary>
		/// <param name="n"></param>
		public AccessShoppingList(string n)
			: base(n)
		{
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Open a connection to the database.
		/// </summary>
		private void OpenDatabaseConnection()
		{
			// a copy read back from the clipboard comes without the connection field
			conn = AccessConnection.Connection;
		}

		/// <summary>
		/// Close a connection to the database.
		/// </summary>
		private void CloseDatabaseConnection()
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a new shopping list and store it in an access database. A list that has its
		/// row already keeps it, and its ID.
		/// </summary>
		public override void CreateMe()
		{
			if (id != -1)
				return;

			OpenDatabaseConnection();

			//Get the next value to use for list id
			OleDbCommand cmd = new OleDbCommand("SELECT MAX(ListID) AS MaxListID FROM List", conn);
			System.Data.DataSet ds = new System.Data.DataSet();
			OleDbDataAdapter da = new OleDbDataAdapter(cmd);
			da.Fill(ds);

			int last = 0;
			string temp;
			if (ds.Tables[0].Rows.Count == 1)
			{
				temp = ds.Tables[0].Rows[0]["MaxListID"].ToString();
				if (int.TryParse(temp, out last))
					last++;
			}

			id = last;

			//Create the new list
			OleDbCommand cmd2;
			string cmd2str = "INSERT INTO List (ListID, ListName, DateCreated) VALUES (" + ListID + ", ?, ?)";
			cmd2 = new OleDbCommand(cmd2str, conn);
			cmd2.Parameters.AddWithValue("@ListName", Name ?? "");
			cmd2.Parameters.Add("@DateCreated", OleDbType.Date).Value = DateCreated;
			cmd2.ExecuteNonQuery();
			CloseDatabaseConnection();
		}

		/// <summary>
		/// Delete a shopping list.
		/// </summary>
		public override void DeleteMe()
		{
			if (id != -1)
			{
				OpenDatabaseConnection();
				OleDbCommand cmd = new OleDbCommand("DELETE FROM List WHERE ListID = " +
					ListID, conn);
				cmd.ExecuteNonQuery();
				CloseDatabaseConnection();

				foreach (BaseListItem item in this)
				{
					item.DeleteMe();
				}
			}
		}

		/// <summary>
		/// Recreate a shopping list.
		/// </summary>
		public override void RecreateMe()
		{
			if (id != -1)
			{
				OpenDatabaseConnection();

				//Remove the old row, as after a rename, so the list keeps one
				OleDbCommand delt_cmd = new OleDbCommand("DELETE FROM List WHERE ListID = ?", conn);
				delt_cmd.Parameters.AddWithValue("@ListID", ListID);
				delt_cmd.ExecuteNonQuery();

				//Create the new list
				OleDbCommand cmd;
				string cmdstr = "INSERT INTO List (ListID, ListName, DateCreated) VALUES (" + ListID + ", ?, ?)";
				cmd = new OleDbCommand(cmdstr, conn);
				cmd.Parameters.AddWithValue("@ListName", Name ?? "");
				cmd.Parameters.Add("@DateCreated", OleDbType.Date).Value = DateCreated;
				cmd.ExecuteNonQuery();
				CloseDatabaseConnection();
			}
		}

		/// <summary>
		/// Add a list item to the shopping list.
		/// </summary>
		/// <param name="bi"></param>
		/// <param name="bc"></param>
		/// <param name="q"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public override BaseListItem AddListItem(BaseItem bi, BaseCategory bc, string q, string n)
		{
			AccessListItem ali = new AccessListItem(this, bi, bc, q, n);
			AddListItem(ali);
			return ali;
		}
		#endregion
	}
}
