using System;
using System.Collections.Generic;
using Shopping.Settings;
using Shopping.MiscUtils;

namespace Shopping.Structures
{
	/// <summary>
	/// Class holding information about an individual item attached to a shopping list.
	/// </summary>
	[Serializable]
	public class BaseListItem
	{
		#region Fields
		private bool			isDirty;

		protected int id;
		protected BaseShoppingList list;
		protected BaseItem item;
		protected BaseCategory category;
		protected string quantity;
		protected string notes;
		protected DateTime date_added;
		private	bool	visible;
		private bool selected;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor to create list item from already existing data.
		/// </summary>
		/// <param name="i"></param>
		/// <param name="bsl"></param>
		/// <param name="bi"></param>
		/// <param name="bc"></param>
		/// <param name="q"></param>
		/// <param name="n"></param>
		/// <param name="da"></param>
		public BaseListItem(int i, BaseShoppingList bsl, BaseItem bi, BaseCategory bc, string q, string n, DateTime da)
		{
			id				= i;
			list		= bsl;
			item		= bi;
			category	= bc;
			quantity	= q;
			notes		= n;
			date_added	= da;
			visible		= true;

			isDirty		= false;
		}

		/// <summary>
		/// Constructor to create a new list item.
		/// </summary>
		/// <param name="bsl"></param>
		/// <param name="bi"></param>
		/// <param name="bc"></param>
		/// <param name="q"></param>
		/// <param name="n"></param>
		public BaseListItem(BaseShoppingList bsl, BaseItem bi, BaseCategory bc, string q, string n)
		{
			id					= -1;
			list				= bsl;
			item				= bi;
			category			= bc;
			quantity			= q;
			notes				= n;
			date_added			= DateTime.Now;
			visible				= true;
			
			isDirty				= true;

			CreateMe();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create the list item.
		/// </summary>
		public virtual void CreateMe()
		{
		}

		/// <summary>
		/// Delete the list item.
		/// </summary>
		public virtual void DeleteMe()
		{
		}

		/// <summary>
		/// Recreate the list item.
		/// </summary>
		public virtual void RecreateMe()
		{
		}

		/// <summary>
		/// Clone the list item.
		/// </summary>
		/// <returns></returns>
		public virtual BaseListItem Clone()
		{
			return null;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The ID of the list item.
		/// </summary>
		public int ListItemID
		{
			get { return id; }
		}

		/// <summary>
		/// The list that the item belongs to.
		/// </summary>
		public BaseShoppingList List
		{
			get { return list; }
			set { list = value; }
		}

		/// <summary>
		/// The ID of the list that the item belongs to.
		/// </summary>
		public int ListID
		{
			get { return list.ListID; }
		}

		/// <summary>
		/// The list item.
		/// </summary>
		public BaseItem Item
		{
			get { return item; }
			set { item = value; }
		}

		/// <summary>
		/// The ID of the list item.
		/// </summary>
		public int ItemID
		{
			get { return item.ItemID; }
		}

		/// <summary>
		/// The text for the list item.
		/// </summary>
		public string Name
		{
			get { return item.Name; }
		}

		/// <summary>
		/// The category that the item has been placed under.
		/// </summary>
		public virtual BaseCategory Category
		{
			get { return category; }
			set { category = value; }
		}

		/// <summary>
		/// The name of the category that teh item has been placed under, or 'Miscellaneous' if none.
		/// </summary>
		public string CategoryName
		{
			get
			{
				if (category == null)
					return GlobalSettings.MISC;
				return category.Name;
			}
		}

		/// <summary>
		/// The quantity of the item to get.
		/// </summary>
		public virtual string Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}

		/// <summary>
		/// The notes for the item.
		/// </summary>
		public virtual string Notes
		{
			get { return notes; }
			set { notes = value; }
		}

		/// <summary>
		/// The date the item was added to the list.
		/// </summary>
		public DateTime DateAdded
		{
			get { return date_added; }
		}

		/// <summary>
		/// A value indicating if the list item requires updating/creating.
		/// </summary>
		public virtual bool IsDirty
		{
			get { return isDirty; }
			set { isDirty = value; }
		}

		/// <summary>
		/// A value indicating if the list item has been selected
		/// </summary>
		public bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}

		/// <summary>
		/// A value indicating if the list item is visible.
		/// </summary>
		public virtual bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}
		#endregion
	}

	/// <summary>
	/// Subclass of regular list item to store information when in XML list mode.
	/// </summary>
	[Serializable]
	public class XMLListItem : BaseListItem
	{
		#region Constructors
		/// <summary>
		/// Creates list item from already existing data.
		/// </summary>
		/// <param name="i"></param>
		/// <param name="bsl"></param>
		/// <param name="bi"></param>
		/// <param name="bc"></param>
		/// <param name="q"></param>
		/// <param name="n"></param>
		/// <param name="da"></param>
		public XMLListItem(int i, BaseShoppingList bsl, BaseItem bi, BaseCategory bc, string q, string n, DateTime da)
			: base(i, bsl, bi, bc, q, n, da)
		{
		}

		/// <summary>
		/// Creates new list item, and adds to teh shopping list.
		/// </summary>
		/// <param name="bsl"></param>
		/// <param name="bi"></param>
		/// <param name="bc"></param>
		/// <param name="q"></param>
		/// <param name="n"></param>
		public XMLListItem(BaseShoppingList bsl, BaseItem bi, BaseCategory bc, string q, string n)
			: base(bsl, bi, bc, q, n)
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a new list item.
		/// </summary>
		public override void CreateMe()
		{
			List.CreateMe();
		}

		/// <summary>
		/// Delete the list item.
		/// </summary>
		public override void DeleteMe()
		{
			List.CreateMe();
		}

		/// <summary>
		/// Recreate the list item.
		/// </summary>
		public override void RecreateMe()
		{
			List.CreateMe();
		}

		/// <summary>
		/// Clone the list item.
		/// </summary>
		/// <returns></returns>
		public override BaseListItem Clone()
		{
			return new BaseListItem(null, Item, Category, quantity, notes);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The category that the item is placed under.
		/// </summary>
		public override BaseCategory Category
		{
			get
			{
				return base.Category;
			}
			set
			{
				if (Utils.AreObjectsDifferent(base.Category, value))
				{
					base.Category = value;
					IsDirty = true;
					if (GlobalSettings.AutoSave)
						list.CreateMe();
				}
			}
		}

		/// <summary>
		/// The quantity item to get.
		/// </summary>
		public override string Quantity
		{
			get
			{
				return base.Quantity;
			}
			set
			{
				if (Utils.AreObjectsDifferent(base.Quantity, value))
				{
					base.Quantity = value;
					IsDirty = true;
					if (GlobalSettings.AutoSave)
						list.CreateMe();
				}
			}
		}

		/// <summary>
		/// Notes for the list item.
		/// </summary>
		public override string Notes
		{
			get
			{
				return base.Notes;
			}
			set
			{
				if (Utils.AreObjectsDifferent(base.Notes, value))
				{
					base.Notes = value;
					IsDirty = true;

					if (GlobalSettings.AutoSave)
						list.CreateMe();
				}
			}
		}

		/// <summary>
		/// A value indicating if the item is visible or not.
		/// </summary>
		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				if (Utils.AreObjectsDifferent(base.Visible, value))
				{
					base.Visible = value;
					IsDirty = true;
					// a recurring row lies outside the rows that mark the list changed
					list.CreateMe();
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Subclass of regular list item to store list item within an access database.
	/// </summary>
	[Serializable]
	public class AccessListItem : BaseListItem
	{
		[NonSerialized]
		private System.Data.OleDb.OleDbConnection conn = AccessConnection.Connection;

		/// <summary>
		/// Creates new list item from already existing data
		/// </summary>
		/// <param name="i"></param>
		/// <param name="bsl"></param>
		/// <param name="bi"></param>
		/// <param name="bc"></param>
		/// <param name="q"></param>
		/// <param name="n"></param>
		/// <param name="da"></param>
		public AccessListItem(int i, BaseShoppingList bsl, BaseItem bi, BaseCategory bc, string q, string n, DateTime da)
			: base(i, bsl, bi, bc, q, n, da)
		{
		}

		/// <summary>
		/// Creates new list item, and incorporates it into the database.
		/// </summary>
		/// <param name="bsl"></param>
		/// <param name="bi"></param>
		/// <param name="bc"></param>
		/// <param name="q"></param>
		/// <param name="n"></param>
		public AccessListItem(BaseShoppingList bsl, BaseItem bi, BaseCategory bc, string q, string n)
			: base(bsl, bi, bc, q, n)
		{
		}

		/// <summary>
		/// Opens a connection to the database.
		/// </summary>
		private void OpenDatabaseConnection()
		{
			// a copy read back from the clipboard comes without the connection field
			conn = AccessConnection.Connection;
		}

		/// <summary>
		/// Closes a connection to the database.
		/// </summary>
		private void CloseDatabaseConnection()
		{
		}

		/// <summary>
		/// Create a new list item.
		/// </summary>
		public override void CreateMe()
		{
			OpenDatabaseConnection();

			//Get the next value to use for the list item id
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("SELECT MAX(ListItemID) AS MaxListItemID FROM ListItem", conn);
			System.Data.DataSet ds = new System.Data.DataSet();
			System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(cmd);
			da.Fill(ds);

			int last = 0;
			string temp;
			if (ds.Tables[0].Rows.Count == 1)
			{
				temp = ds.Tables[0].Rows[0]["MaxListItemID"].ToString();
				if (int.TryParse(temp, out last))
					last++;
			}

			id = last;

			//Work out if this item has a category
			if (Category == null)
			{
				//Create the new list item
				System.Data.OleDb.OleDbCommand cmd2;
				string cmd2str = "INSERT INTO ListItem (ListItemID, ListID, ItemID, Quantity, Notes, DateAdded) VALUES ("
					+ ListItemID + ", " + ListID + ", " + ItemID + ", ?, ?, ?)";
				cmd2 = new System.Data.OleDb.OleDbCommand(cmd2str, conn);
				cmd2.Parameters.AddWithValue("@Quantity", Quantity ?? "");
				cmd2.Parameters.AddWithValue("@Notes", Notes ?? "");
				cmd2.Parameters.Add("@DateAdded", System.Data.OleDb.OleDbType.Date).Value = DateAdded;
				cmd2.ExecuteNonQuery();
			}
			else
			{
				//Create the new list item
				System.Data.OleDb.OleDbCommand cmd2;
				string cmd2str = "INSERT INTO ListItem (ListItemID, ListID, ItemID, CategoryID, Quantity, Notes, DateAdded) VALUES ("
					+ ListItemID + ", " + ListID + ", " + ItemID + ", " + Category.CategoryID + ", ?, ?, ?)";
				cmd2 = new System.Data.OleDb.OleDbCommand(cmd2str, conn);
				cmd2.Parameters.AddWithValue("@Quantity", Quantity ?? "");
				cmd2.Parameters.AddWithValue("@Notes", Notes ?? "");
				cmd2.Parameters.Add("@DateAdded", System.Data.OleDb.OleDbType.Date).Value = DateAdded;
				cmd2.ExecuteNonQuery();
			}

			CloseDatabaseConnection();
		}

		/// <summary>
		/// Delete the list item.
		/// </summary>
		public override void DeleteMe()
		{
			if (id != -1)
			{
				OpenDatabaseConnection();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("DELETE FROM ListItem WHERE ListItemID = " +
					ListItemID, conn);
				cmd.ExecuteNonQuery();
				CloseDatabaseConnection();
			}
		}

		/// <summary>
		/// Recreate the list item.
		/// </summary>
		public override void RecreateMe()
		{
			if (id != -1)
			{
				OpenDatabaseConnection();

				//Create the new list item
				//Work out if this item has a category
				if (Category == null)
				{
					//Create the new list item
					System.Data.OleDb.OleDbCommand cmd;
					string cmdstr = "INSERT INTO ListItem (ListItemID, ListID, ItemID, Quantity, Notes, DateAdded) VALUES ("
						+ ListItemID + ", " + ListID + ", " + ItemID + ", ?, ?, ?)";
					cmd = new System.Data.OleDb.OleDbCommand(cmdstr, conn);
					cmd.Parameters.AddWithValue("@Quantity", Quantity ?? "");
					cmd.Parameters.AddWithValue("@Notes", Notes ?? "");
					cmd.Parameters.Add("@DateAdded", System.Data.OleDb.OleDbType.Date).Value = DateAdded;
					cmd.ExecuteNonQuery();
				}
				else
				{
					//Create the new list item
					System.Data.OleDb.OleDbCommand cmd;
					string cmdstr = "INSERT INTO ListItem (ListItemID, ListID, ItemID, CategoryID, Quantity, Notes, DateAdded) VALUES ("
						+ ListItemID + ", " + ListID + ", " + ItemID + ", " + Category.CategoryID + ", ?, ?, ?)";
					cmd = new System.Data.OleDb.OleDbCommand(cmdstr, conn);
					cmd.Parameters.AddWithValue("@Quantity", Quantity ?? "");
					cmd.Parameters.AddWithValue("@Notes", Notes ?? "");
					cmd.Parameters.Add("@DateAdded", System.Data.OleDb.OleDbType.Date).Value = DateAdded;
					cmd.ExecuteNonQuery();
				}

				CloseDatabaseConnection();
			}
		}

		/// <summary>
		/// The category that the list item is placed under.
		/// </summary>
		public override BaseCategory Category
		{
			get
			{
				return base.Category;
			}
			set
			{
				bool bDirty = (Category != null || value != null || (Category != null && !Category.Equals(value)));

				base.Category = value;

				if (bDirty)
				{
					OpenDatabaseConnection();
					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("", conn);
					if (value == null)
						cmd.CommandText = "UPDATE ListItem SET CategoryID = -1 WHERE ListItemID = " + ListItemID;
					else
						cmd.CommandText = "UPDATE ListItem SET CategoryID = " + value.CategoryID + " WHERE ListItemID = " + ListItemID;
	
					cmd.ExecuteNonQuery();
					CloseDatabaseConnection();
				}
			}
		}

		/// <summary>
		/// The quantity of the list item to get.
		/// </summary>
		public override string Quantity
		{
			get
			{
				return base.Quantity;
			}
			set
			{
				bool bDirty = (Quantity != null || value != null || (Quantity != null && !Quantity.Equals(value)));

				base.Quantity = value;

				if (bDirty)
				{
					OpenDatabaseConnection();
					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("", conn);
					if (value == null)
						cmd.CommandText = "UPDATE ListItem SET Quantity = '' WHERE ListItemID = " + ListItemID;
					else
					{
						cmd.CommandText = "UPDATE ListItem SET Quantity = ? WHERE ListItemID = " + ListItemID;
						cmd.Parameters.AddWithValue("@Quantity", value);
					}
					
					cmd.ExecuteNonQuery();
					CloseDatabaseConnection();
				}
			}
		}
	}

	/// <summary>
	/// Subclass of regular list item to store recurring list item within an access database.
	/// </summary>
	[Serializable]
	public class RecurringListItem : BaseListItem
	{
		#region Fields
		[NonSerialized]
		private System.Data.OleDb.OleDbConnection conn = AccessConnection.Connection;
		#endregion

		#region Constructors
		/// <summary>
		/// Create recurring list item based on already existing data.
		/// </summary>
		/// <param name="i"></param>
		/// <param name="bsl"></param>
		/// <param name="bi"></param>
		/// <param name="bc"></param>
		/// <param name="q"></param>
		/// <param name="n"></param>
		/// <param name="da"></param>
		public RecurringListItem(int i, BaseShoppingList bsl, BaseItem bi, BaseCategory bc, string q, string n, DateTime da)
			: base(i, bsl, bi, bc, q, n, da)
		{
		}

		/// <summary>
		/// Create new recurring list item, and incorporate it into the database.
		/// </summary>
		/// <param name="bsl"></param>
		/// <param name="bi"></param>
		/// <param name="bc"></param>
		/// <param name="q"></param>
		/// <param name="n"></param>
		public RecurringListItem(BaseShoppingList bsl, BaseItem bi, BaseCategory bc, string q, string n)
			: base(bsl, bi, bc, q, n)
		{
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Opens a connection to the database.
		/// </summary>
		private void OpenDatabaseConnection()
		{
			// a copy read back from the clipboard comes without the connection field
			conn = AccessConnection.Connection;
		}

		/// <summary>
		/// Closes a connection to the database.
		/// </summary>
		private void CloseDatabaseConnection()
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a new recurring list item.
		/// </summary>
		public override void CreateMe()
		{
			OpenDatabaseConnection();

			//Check that this list item does not already exist in the shopping list database
			System.Data.OleDb.OleDbCommand countCmd = new System.Data.OleDb.OleDbCommand("SELECT COUNT(*) AS ListItemCount FROM RecurringListItem WHERE ListID = " + List.ListID + " AND ListItemID = " + ListItemID, conn);
			System.Data.OleDb.OleDbDataAdapter countDa = new System.Data.OleDb.OleDbDataAdapter(countCmd);
			System.Data.DataSet countDs = new System.Data.DataSet();
			countDa.Fill(countDs);
			System.Data.DataTable dt = countDs.Tables[0];
			int iCount = 0;
			int.TryParse(dt.Rows[0]["ListItemCount"].ToString(), out iCount);

			if (iCount == 0)
			{
				//Get the next value to use for the list item id
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("SELECT MAX(ListItemID) AS MaxListItemID FROM RecurringListItem", conn);
				System.Data.DataSet ds = new System.Data.DataSet();
				System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(cmd);
				da.Fill(ds);

				int last = 0;
				if (ds.Tables[0].Rows.Count == 1)
				{
					string temp = ds.Tables[0].Rows[0]["MaxListItemID"].ToString();
					if (int.TryParse(temp, out last))
						last++;
				}

				id = last;

				//Work out if this item has a category
				if (Category == null)
				{
					//Create the new list item
					System.Data.OleDb.OleDbCommand cmd2;
					string cmd2str = "INSERT INTO RecurringListItem (ListItemID, ListID, ItemID, CategoryID, Quantity, Notes, DateAdded) VALUES ("
						+ ListItemID + ", " + ListID + ", " + ItemID + ", -1, ?, ?, ?)";
					cmd2 = new System.Data.OleDb.OleDbCommand(cmd2str, conn);
					cmd2.Parameters.AddWithValue("@Quantity", Quantity ?? "");
					cmd2.Parameters.AddWithValue("@Notes", Notes ?? "");
					cmd2.Parameters.Add("@DateAdded", System.Data.OleDb.OleDbType.Date).Value = DateAdded;
					cmd2.ExecuteNonQuery();
				}
				else
				{
					//Create the new list item
					System.Data.OleDb.OleDbCommand cmd2;
					string cmd2str = "INSERT INTO RecurringListItem (ListItemID, ListID, ItemID, CategoryID, Quantity, Notes, DateAdded) VALUES ("
						+ ListItemID + ", " + ListID + ", " + ItemID + ", " + Category.CategoryID + ", ?, ?, ?)";
					cmd2 = new System.Data.OleDb.OleDbCommand(cmd2str, conn);
					cmd2.Parameters.AddWithValue("@Quantity", Quantity ?? "");
					cmd2.Parameters.AddWithValue("@Notes", Notes ?? "");
					cmd2.Parameters.Add("@DateAdded", System.Data.OleDb.OleDbType.Date).Value = DateAdded;
					cmd2.ExecuteNonQuery();
				}
			}

			CloseDatabaseConnection();
		}

		/// <summary>
		/// Delete a recurring list item.
		/// </summary>
		public override void DeleteMe()
		{
			if (id != -1)
			{
				OpenDatabaseConnection();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("DELETE FROM RecurringListItem WHERE ListItemID = " +
					ListItemID, conn);
				cmd.ExecuteNonQuery();
				CloseDatabaseConnection();
			}
		}

		/// <summary>
		/// Recreate a recurring list item.
		/// </summary>
		public override void RecreateMe()
		{
			if (id != -1)
			{
				OpenDatabaseConnection();
				System.Data.OleDb.OleDbCommand countCmd = new System.Data.OleDb.OleDbCommand("SELECT COUNT(*) AS RecurringListItemCount FROM RecurringListItem WHERE ListItemID = " + ListItemID, conn);
				System.Data.OleDb.OleDbDataAdapter countDa = new System.Data.OleDb.OleDbDataAdapter(countCmd);
				System.Data.DataSet countDs = new System.Data.DataSet();
				countDa.Fill(countDs);

				int count = 0;
				int.TryParse(countDs.Tables[0].Rows[0]["RecurringListItemCount"].ToString(), out count);

				if (count == 0)
				{

					//Work out if this item has a category
					if (Category == null)
					{
						//Create the new list item
						System.Data.OleDb.OleDbCommand cmd;
						string cmdstr = "INSERT INTO RecurringListItem (ListItemID, ListID, ItemID, CategoryID, Quantity, Notes, DateAdded) VALUES ("
							+ ListItemID + ", " + ListID + ", " + ItemID + ", -1, ?, ?, ?)";
						cmd = new System.Data.OleDb.OleDbCommand(cmdstr, conn);
						cmd.Parameters.AddWithValue("@Quantity", Quantity ?? "");
						cmd.Parameters.AddWithValue("@Notes", Notes ?? "");
						cmd.Parameters.Add("@DateAdded", System.Data.OleDb.OleDbType.Date).Value = DateAdded;
						cmd.ExecuteNonQuery();
					}
					else
					{
						//Create the new list item
						System.Data.OleDb.OleDbCommand cmd;
						string cmdstr = "INSERT INTO RecurringListItem (ListItemID, ListID, ItemID, CategoryID, Quantity, Notes, DateAdded) VALUES ("
							+ ListItemID + ", " + ListID + ", " + ItemID + ", " + Category.CategoryID + ", ?, ?, ?)";
						cmd = new System.Data.OleDb.OleDbCommand(cmdstr, conn);
						cmd.Parameters.AddWithValue("@Quantity", Quantity ?? "");
						cmd.Parameters.AddWithValue("@Notes", Notes ?? "");
						cmd.Parameters.Add("@DateAdded", System.Data.OleDb.OleDbType.Date).Value = DateAdded;
						cmd.ExecuteNonQuery();
					}
				}

				CloseDatabaseConnection();
			}
		}
		
		/// <summary>
		/// Clone the recurring list item.
		/// </summary>
		/// <returns></returns>
		public override BaseListItem Clone()
		{
			return new BaseListItem(null, Item, Category, quantity, notes);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The category that the recurring list item is placed under.
		/// </summary>
		public override BaseCategory Category
		{
			get
			{
				return base.Category;
			}
			set
			{
				bool bDirty = (Category != null || value != null || (Category != null && !Category.Equals(value)));

				base.Category = value;

				if (bDirty)
				{
					OpenDatabaseConnection();
					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("", conn);
					if (value == null)
						cmd.CommandText = "UPDATE RecurringListItem SET CategoryID = -1 WHERE ListItemID = " + ListItemID;
					else
						cmd.CommandText = "UPDATE RecurringListItem SET CategoryID = " + value.CategoryID + " WHERE ListItemID = " + ListItemID;

					cmd.ExecuteNonQuery();
					CloseDatabaseConnection();
				}
			}
		}

		/// <summary>
		/// The quantity of the item to get.
		/// </summary>
		public override string Quantity
		{
			get
			{
				return base.Quantity;
			}
			set
			{
				bool bDirty = Utils.AreObjectsDifferent(Quantity, value);

				base.Quantity = value;

				if (bDirty)
				{
					OpenDatabaseConnection();
					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("", conn);
					if (value == null)
						cmd.CommandText = "UPDATE RecurringListItem SET Quantity = '' WHERE ListItemID = " + ListItemID;
					else
					{
						cmd.CommandText = "UPDATE RecurringListItem SET Quantity = ? WHERE ListItemID = " + ListItemID;
						cmd.Parameters.AddWithValue("@Quantity", value);
					}

					cmd.ExecuteNonQuery();
					CloseDatabaseConnection();
				}
			}
		}

		/// <summary>
		/// Notes for the item.
		/// </summary>
		public override string Notes
		{
			get
			{
				return base.Notes;
			}
			set
			{
				bool bDirty = (Utils.AreObjectsDifferent(Notes, value));

				base.Notes = value;

				if (bDirty)
				{
					OpenDatabaseConnection();
					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("", conn);
					if (value == null)
						cmd.CommandText = "UPDATE RecurringListItem SET Notes = '' WHERE ListItemID = " + ListItemID;
					else
					{
						cmd.CommandText = "UPDATE RecurringListItem SET Notes = ? WHERE ListItemID = " + ListItemID;
						cmd.Parameters.AddWithValue("@Notes", value);
					}

					cmd.ExecuteNonQuery();
					CloseDatabaseConnection();
				}
			}
		}
		#endregion
	}
}
