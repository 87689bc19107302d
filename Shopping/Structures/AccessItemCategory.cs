/*
 * Keeps one ItemCategory row per item in step with the item and category pair held by
 * BaseItemCategory. CreateMe works as an upsert keyed by the item's ID. It inserts a row when none
 * exists, and otherwise rewrites the stored CategoryID, using -1 when the category is null.
 * Setting Item or Category to a different object reruns CreateMe, so the table follows each
 * change. RecreateMe is the same operation, and DeleteMe drops every row for the item.
 */
using System;
using System.Data;
using System.Data.OleDb;

using Shopping.MiscUtils;

namespace Shopping.Structures
{
    [Serializable]
    public class AccessItemCategory : BaseItemCategory
    {
        [NonSerialized]
        private OleDbConnection conn = AccessConnection.Connection;

        public AccessItemCategory(BaseItem i, BaseCategory c) 
            : base(i, c) { }

        /// <summary>
        /// The fields are assigned directly rather than through the Item and Category setters,
        /// which would call CreateMe. No SQL runs unless create is true.
        /// </summary>
        public AccessItemCategory(BaseItem i, BaseCategory c, bool create)
        {
            item = i;
            category = c;

            if (create)
            {
                CreateMe();
            }
        }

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
            // Without an item there is no key, so nothing is written.
            if (item != null)
            {
                OpenDatabaseConnection();

                // Check if this relationship has been set already
                OleDbCommand check_cmd = new OleDbCommand("SELECT CategoryID FROM ItemCategory WHERE ItemID = " + Item.ItemID, conn);
                OleDbDataAdapter adpt = new OleDbDataAdapter(check_cmd);
                DataSet ds = new System.Data.DataSet();
                adpt.Fill(ds);

                DataTable tmp = ds.Tables[0];
                // When no row exists yet, one is inserted only if there is a category. A null
                // category leaves the item without a row.
                if (tmp.Rows.Count == 0)
                {
                    // The data doesn't exit, so create it
                    if (Category != null)
                    {
                        OleDbCommand cmd = new OleDbCommand("INSERT INTO ItemCategory (ItemID, CategoryID) VALUES (" + 
                            Item.ItemID + ", " + Category.CategoryID + ")", conn);
                        cmd.ExecuteNonQuery();
                    }
                }
                else
                {
                    // Only the first row found is compared, and an unparseable value leaves
                    // curr_cat_id at 0. Example: a stored 3 with Category.CategoryID 5 is updated
                    // to 5, while a stored 5 is left alone.
                    int curr_cat_id = -1;
                    Int32.TryParse(tmp.Rows[0]["CategoryID"].ToString(), out curr_cat_id);

                    // Check if the current data needs to be deleted
                    if (Category == null)
                    {
                        // The row is kept and marked with CategoryID -1 rather than deleted.
                        OleDbCommand cmd = new OleDbCommand("UPDATE ItemCategory SET CategoryID = -1 WHERE ItemID = " + Item.ItemID, conn);
                        cmd.ExecuteNonQuery();
                    }
                    else if (curr_cat_id != Category.CategoryID)
                    {
                        OleDbCommand cmd = new OleDbCommand("UPDATE ItemCategory SET CategoryID = " + Category.CategoryID + " WHERE ItemID = " + 
                            Item.ItemID, conn);
                        cmd.ExecuteNonQuery();
                    }
                }

                CloseDatabaseConnection();
            }
        }

        public override void RecreateMe()
        {
            // This is the same as CreateMe
            CreateMe();
        }

        public override void DeleteMe()
        {
            if (Item != null)
            {
                // Remove the association if it exists
                OpenDatabaseConnection();

                // Removes every link row for the item, not only the first.
                OleDbCommand cmd = new OleDbCommand("DELETE FROM ItemCategory WHERE ItemID = " + Item.ItemID, conn);
                cmd.ExecuteNonQuery();

                CloseDatabaseConnection();
            }
        }

        public override BaseItem Item
        {
            get
            {
                return base.Item;
            }
            set
            {
                // The field is assigned before CreateMe because CreateMe reads it. Setting Item to
                // null makes CreateMe write nothing.
                if (Utils.AreObjectsDifferent(base.Item, value))
                {
                    base.Item = value;
                    CreateMe();
                }
            }
        }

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
                    CreateMe();
                }
            }
        }
    }
}
