/*
 * Keeps an item and its barcodes in step with the Item and ItemBarcode tables through the shared
 * AccessConnection.Connection, alongside BaseItem's in-memory barcode list. The SQL runs first and
 * the base member is called afterwards, so the list changes only once the database call has
 * returned. CreateMe, DeleteMe and RecreateMe also pass the same call on to the attached
 * item_category when there is one. RecreateMe rebuilds the ItemBarcode rows from the barcode list
 * that DeleteMe leaves in memory.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;

using Shopping.MiscUtils;

namespace Shopping.Structures
{
    [Serializable]
    public class AccessItem : BaseItem
    {
        /// <summary>
        /// NonSerialized keeps the connection out of serialized copies, so OpenDatabaseConnection
        /// fetches it again before each query.
        /// </summary>
        [NonSerialized]
        private OleDbConnection conn = AccessConnection.Connection;

        public AccessItem(int i, string n) : base(i, n) { }

        public AccessItem(string n) : base(n) { }

        private void OpenDatabaseConnection()
        {
            // a copy read back from the clipboard comes without the connection field
            conn = AccessConnection.Connection;
        }

        private void CloseDatabaseConnection()
        {
        }

        /// <summary>
        /// The one-argument form always writes to the database.
        /// </summary>
        public override void AddBarcode(string barcode)
        {
            AddBarcode(barcode, true);
        }

        /// <summary>
        /// With execute false only the in-memory list changes and no SQL runs. In both modes, blank
        /// or whitespace-only barcodes are ignored.
        /// </summary>
        public void AddBarcode(string barcode, bool execute)
        {
            if (barcode.Trim().Length > 0)
            {
                if (execute)
                {
                    // Open db
                    OpenDatabaseConnection();

                    // Check if this barcode exists for the item
                    OleDbCommand check_cmd = new OleDbCommand("SELECT COUNT(*) AS BarcodeCount FROM ItemBarcode WHERE ItemID = " + ItemID +
                        " AND Barcode = ?", conn);
                    check_cmd.Parameters.AddWithValue("@Barcode", barcode);
                    OleDbDataAdapter adpt = new OleDbDataAdapter(check_cmd);
                    DataSet ds = new System.Data.DataSet();
                    adpt.Fill(ds);
                    int check_count = 0;
                    // COUNT(*) without GROUP BY returns exactly one row, so Rows[0] exists. If the
                    // barcode is already stored for this item, no second row is inserted.
                    Int32.TryParse(ds.Tables[0].Rows[0]["BarcodeCount"].ToString(), out check_count);
                    // The in-memory list is appended whether or not the row already existed.
                    if (check_count == 0)
                    {
                        // Add a barcode to the database
                        OleDbCommand add_cmd = new OleDbCommand("INSERT INTO ItemBarcode (ItemID, Barcode) VALUES (" + ItemID +
                            ", ?)", conn);
                        add_cmd.Parameters.AddWithValue("@Barcode", barcode);
                        add_cmd.ExecuteNonQuery();
                    }

                    // Close db
                    CloseDatabaseConnection();
                }
                // Do base
                base.AddBarcode(barcode);
            }
        }

        public override void RemoveBarcode(string barcode)
        {
            // Blank barcodes are skipped. The DELETE removes every matching row for this item,
            // while base.RemoveBarcode takes out only the first matching list entry.
            if (barcode.Trim().Length > 0)
            {
                // Open db
                OpenDatabaseConnection();

                // Remove a barcode from the database
                OleDbCommand cmd = new OleDbCommand("DELETE FROM ItemBarcode WHERE ItemID = " + ItemID +
                    " AND Barcode = ?", conn);
                cmd.Parameters.AddWithValue("@Barcode", barcode);
                cmd.ExecuteNonQuery();

                // Close db
                CloseDatabaseConnection();

                // Then do it to the list
                base.RemoveBarcode(barcode);
            }
        }

        public override void CreateMe()
        {
            OpenDatabaseConnection();

            // Getting the next available ID
            OleDbCommand id_cmd = new OleDbCommand("SELECT MAX(ItemID) AS MaxItemID FROM Item", conn);
            DataSet id_ds = new System.Data.DataSet();
            OleDbDataAdapter id_adpt = new OleDbDataAdapter(id_cmd);
            id_adpt.Fill(id_ds);

            // Same derivation as for categories: an empty table gives 0, and a maximum of 41 gives
            // 42.
            int next_id = 0;
            if (id_ds.Tables[0].Rows.Count == 1)
            {
                string max_id = id_ds.Tables[0].Rows[0]["MaxItemID"].ToString();
                if (Int32.TryParse(max_id, out next_id))
                {
                    next_id++;
                }
            }

            id = next_id;
            
            // Done, we can create this thing
            OleDbCommand cmd = new OleDbCommand("INSERT INTO Item (ItemID, ItemName) VALUES (" + ItemID + ", ?)", conn);
            cmd.Parameters.AddWithValue("@ItemName", Name ?? "");
            cmd.ExecuteNonQuery();

            // Also create our associated category and barcode thing
            if (item_category != null)
            {
                // This runs after id is assigned, so the item-category link is written with the
                // item's new ID.
                item_category.CreateMe();
            }

            CloseDatabaseConnection();
        }

        public override void DeleteMe()
        {
            if (id != -1)
            {
                OpenDatabaseConnection();

                // The Item row goes first, then the category link through item_category, then all
                // barcode rows. id and the barcode list stay in memory for RecreateMe.
                OleDbCommand cmd = new OleDbCommand("DELETE FROM Item WHERE ItemID = " + ItemID, conn);
                cmd.ExecuteNonQuery();
                if (item_category != null)
                {
                    item_category.DeleteMe();
                }

                OleDbCommand cmd1 = new OleDbCommand("DELETE FROM ItemBarcode WHERE ItemID = " + ItemID, conn);
                cmd1.ExecuteNonQuery();

                CloseDatabaseConnection();
            }
        }

        public override void RecreateMe()
        {
            if (id != -1)
            {
                OpenDatabaseConnection();

                OleDbCommand cmd = new OleDbCommand("INSERT INTO Item (ItemID, ItemName) VALUES (" + ItemID + ", ?)", conn);
                cmd.Parameters.AddWithValue("@ItemName", Name ?? "");
                cmd.ExecuteNonQuery();
                if (item_category != null)
                {
                    item_category.RecreateMe();
                }
                // Each barcode still held in memory is inserted again, with null entries stored as
                // empty strings.
                foreach (string s in barcodes)
                {
                    OleDbCommand cmd1 = new OleDbCommand("INSERT INTO ItemBarcode (ItemID, Barcode) VALUES (" + ItemID +
                        ", ?)", conn);
                    cmd1.Parameters.AddWithValue("@Barcode", s ?? "");
                    cmd1.ExecuteNonQuery();
                }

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
                    // A null name is ignored entirely: neither the Item row nor base.Name changes.
                    if (value != null)
                    {
                        cmd.CommandText = "UPDATE Item SET ItemName = ? WHERE ItemID = " + ItemID;
                        cmd.Parameters.AddWithValue("@ItemName", value);
                        cmd.ExecuteNonQuery();

                        CloseDatabaseConnection();

                        base.Name = value;
                    }
                }
            }
        }
    }
}
