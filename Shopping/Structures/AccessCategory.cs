/*
 * Keeps a category in step with the Category table of an OLE DB database, using the shared
 * AccessConnection.Connection. Each lifecycle call and each real name change runs its SQL before
 * the in-memory state held by BaseCategory changes. CreateMe picks an ID one above the current
 * maximum and inserts the row. DeleteMe removes the row and every ItemCategory link to it, and
 * RecreateMe inserts it again under the ID it still holds.
 */
using System;
using System.Data;
using System.Data.OleDb;

using Shopping.MiscUtils;

namespace Shopping.Structures
{
    [Serializable]
    public class AccessCategory : BaseCategory
    {
        /// <summary>
        /// NonSerialized keeps the connection out of serialized copies, so OpenDatabaseConnection
        /// fetches it again before every query.
        /// </summary>
        [NonSerialized]
        private OleDbConnection conn = AccessConnection.Connection;

        public AccessCategory(int i, string n)
            : base(i, n) { }

        public AccessCategory(string n)
            : base(n) { }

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

            // Getting the next available ID
            OleDbCommand id_cmd = new OleDbCommand("SELECT MAX(CategoryID) AS MaxCategoryID FROM Category", conn);
            DataSet id_ds = new System.Data.DataSet();
            OleDbDataAdapter id_adpt = new OleDbDataAdapter(id_cmd);
            id_adpt.Fill(id_ds);

            // If MAX gives no parseable number, TryParse leaves next_id at 0. On an empty table
            // MAX returns one row holding DBNull, whose text is empty, so the first category gets
            // ID 0. A maximum of 7 gives 8.
            int next_id = 0;
            if (id_ds.Tables[0].Rows.Count == 1)
            {
                string max_id = id_ds.Tables[0].Rows[0]["MaxCategoryID"].ToString();
                if (Int32.TryParse(max_id, out next_id))
                {
                    next_id++;
                }
            }

            // The ID has to be set before the INSERT below, which reads CategoryID.
            id = next_id;
            
            // Done, we can now create this category
            OleDbCommand cmd = new OleDbCommand("INSERT INTO Category (CategoryID, CategoryName) VALUES (" + CategoryID + ", ?)", conn);
            // A null name is stored as an empty string here, while the Name setter stores SQL NULL
            // for the same value.
            cmd.Parameters.AddWithValue("@CategoryName", Name ?? "");
            cmd.ExecuteNonQuery();

            CloseDatabaseConnection();
        }

        public override void DeleteMe()
        {
            // Nothing runs while id is -1. Otherwise the Category row goes first and then every
            // ItemCategory link naming this ID.
            if (id != -1)
            {
                OpenDatabaseConnection();

                OleDbCommand cmd = new OleDbCommand("DELETE FROM Category WHERE CategoryID = " +
                    CategoryID, conn);
                cmd.ExecuteNonQuery();

                OleDbCommand cmd1 = new OleDbCommand("DELETE FROM ItemCategory WHERE CategoryID = " +
                    CategoryID, conn);
                cmd1.ExecuteNonQuery();

                CloseDatabaseConnection();
            }
        }

        public override void RecreateMe()
        {
            // No new ID is chosen, unlike CreateMe. The row is written back under the ID that
            // DeleteMe left unchanged.
            if (id != -1)
            {
                OpenDatabaseConnection();

                OleDbCommand cmd = new OleDbCommand("INSERT INTO Category (CategoryID, CategoryName) VALUES (" +
                    CategoryID + ", ?)", conn);
                cmd.Parameters.AddWithValue("@CategoryName", Name ?? "");
                cmd.ExecuteNonQuery();

                CloseDatabaseConnection();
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
                // If the name is now different
                if (Utils.AreObjectsDifferent(base.Name, value))
                {
                    OpenDatabaseConnection();

                    OleDbCommand cmd = new OleDbCommand("", conn);
                    if (value == null)
                    {
                        cmd.CommandText = "UPDATE Category SET CategoryName = NULL WHERE CategoryID = " +
                            CategoryID;
                    }
                    else
                    {
                        cmd.CommandText = "UPDATE Category SET CategoryName = ? WHERE CategoryID = " +
                            CategoryID;
                        cmd.Parameters.AddWithValue("@CategoryName", value);
                    }
                    cmd.ExecuteNonQuery();

                    CloseDatabaseConnection();

                    base.Name = value;
                }
            }
        }
    }
}
