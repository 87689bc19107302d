/*
 * Stores a shopping list as a row of the RecurringShoppingList table in an Access database through
 * OleDb. CreateMe checks whether a row with the list's ID exists. If none does, it gives the list
 * the highest stored ID plus one and inserts its name and creation date. If one does, it clears
 * the list's RecurringListItem rows and asks each item to recreate itself. RecreateMe inserts the
 * row under the current ID or renames it, and DeleteMe removes the row and then each item; every
 * method refetches the shared connection before any query.
 */
using System;
using System.Data;
using System.Data.OleDb;

using Shopping.MiscUtils;

namespace Shopping.Structures
{
    [Serializable]
    public class RecurringShoppingList : BaseShoppingList
    {
        /// <summary>
        /// Not serialized, so the initializer's value is lost in a copy, and each database method
        /// reassigns the field before use.
        /// </summary>
        [NonSerialized]
        private OleDbConnection conn = AccessConnection.Connection;

        public RecurringShoppingList(int i, string n, DateTime dc)
            : base(i, n, dc) { }

        public RecurringShoppingList(string n)
            : base(n) { }

        public RecurringShoppingList(string n, DateTime dc)
            : base(n, dc) { }


        private void OpenDatabaseConnection()
        {
            // a copy read back from the clipboard comes without the connection field
            conn = AccessConnection.Connection;
        }

        private void CloseDatabaseConnection()
        {
        }

        public override void CreateMe()
        {
            OpenDatabaseConnection();

            OleDbCommand check_cmd = new OleDbCommand("SELECT COUNT(*) AS ListCount FROM RecurringShoppingList WHERE ListID = " + ListID, conn);
            DataSet check_ds = new System.Data.DataSet();
            OleDbDataAdapter check_adpt = new OleDbDataAdapter(check_cmd);
            check_adpt.Fill(check_ds);

            DataTable check_dt = check_ds.Tables[0];
            int list_count = 0;
            // If the count does not parse, list_count stays 0 and the insert branch is taken.
            Int32.TryParse(check_dt.Rows[0]["ListCount"].ToString(), out list_count);

            if (list_count == 0)
            {
                // Getting the next available ID
                OleDbCommand id_cmd = new OleDbCommand("SELECT MAX(ListID) AS MaxListID FROM RecurringShoppingList", conn);
                DataSet id_ds = new System.Data.DataSet();
                OleDbDataAdapter id_adpt = new OleDbDataAdapter(id_cmd);
                id_adpt.Fill(id_ds);

                int next_id = 0;
                // On an empty table MAX gives one row holding DBNull, whose text is empty, so
                // TryParse fails and the first list gets ID 0; a stored maximum of 7 gives 8.
                if (id_ds.Tables[0].Rows.Count == 1)
                {
                    string max_id = id_ds.Tables[0].Rows[0]["MaxListID"].ToString();
                    if (Int32.TryParse(max_id, out next_id))
                    {
                        next_id++;
                    }
                }

                // The new ID goes onto the list before the insert below.
                id = next_id;


                OleDbCommand cmd = new OleDbCommand("INSERT INTO RecurringShoppingList " + 
                    "(ListID, ListName, DateCreated) VALUES (" + ListID + ", ?, ?)", conn);
                // OleDb binds parameters by position, so they must be added in the order of the ?
                // marks: name first, then date. A null name is stored as an empty string.
                cmd.Parameters.AddWithValue("@ListName", Name ?? "");
                cmd.Parameters.Add("@DateCreated", OleDbType.Date).Value = DateCreated;
                cmd.ExecuteNonQuery();
            }
            else
            {
                // Remove all list items
                OleDbCommand delt_cmd = new OleDbCommand("DELETE FROM RecurringListItem WHERE ListID = " + ListID, conn);
                delt_cmd.ExecuteNonQuery();

                // The item rows were all deleted just above, so each item is written again from
                // what the list holds now.
                foreach (BaseListItem bli in this)
                {
                    bli.RecreateMe();
                }
            }

            CloseDatabaseConnection();
        }

        public override void DeleteMe()
        {
            // An ID of -1 means the list has no row to delete.
            if (id != -1)
            {
                OpenDatabaseConnection();

                // Delete the inserted shopping list and also delete all items associated with it
                OleDbCommand delt_cmd = new OleDbCommand("DELETE FROM RecurringShoppingList WHERE ListID = " + ListID, conn);
                delt_cmd.ExecuteNonQuery();
                
                CloseDatabaseConnection();

                // Items are deleted after the list row and after the connection step, each through
                // its own DeleteMe.
                foreach (BaseListItem bli in this)
                {
                    bli.DeleteMe();
                }
            }
        }

        public override void RecreateMe()
        {
            if (id != -1)
            {
                OpenDatabaseConnection();

                OleDbCommand check_cmd = new OleDbCommand("SELECT COUNT(*) AS ListCount FROM RecurringShoppingList WHERE ListID = " + ListID, conn);
                DataSet check_ds = new System.Data.DataSet();
                OleDbDataAdapter check_adpt = new OleDbDataAdapter(check_cmd);
                check_adpt.Fill(check_ds);

                DataTable check_dt = check_ds.Tables[0];
                int list_count = 0;
                Int32.TryParse(check_dt.Rows[0]["ListCount"].ToString(), out list_count);

                if (list_count == 0)
                {
                    OleDbCommand cmd = new OleDbCommand("INSERT INTO RecurringShoppingList " +
                        "(ListID, ListName, DateCreated) VALUES (" + ListID + ", ?, ?)", conn);
                    cmd.Parameters.AddWithValue("@ListName", Name ?? "");
                    cmd.Parameters.Add("@DateCreated", OleDbType.Date).Value = DateCreated;
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // An existing row only has its name changed; its creation date stays as
                    // stored.
                    OleDbCommand cmd = new OleDbCommand("UPDATE RecurringShoppingList SET ListName = ?" +
                        " WHERE ListID = " + ListID, conn);
                    cmd.Parameters.AddWithValue("@ListName", Name ?? "");
                    cmd.ExecuteNonQuery();
                }

                CloseDatabaseConnection();
            }
        }

        /// <summary>
        /// Wraps the item in a RecurringListItem tied to this list, adds it through the other
        /// overload and returns it.
        /// </summary>
        public override BaseListItem AddListItem(BaseItem bi, BaseCategory bc, string q, string n)
        {
            RecurringListItem abli = new RecurringListItem(this, bi, bc, q, n);
            AddListItem(abli);
            return abli;
        }
    }
}
