/*
 * Fills the global catalogues from an Access database over OLE DB, reading one table per loader
 * method. Each method switches off the sink's undo log and reads all rows into a DataSet. It then
 * builds Access-backed objects and registers them in the global lists. Unless event console mode
 * is on, it notifies the sink, and finally it switches the undo log back on. Items must be loaded
 * after categories and recurring lists after both, because rows are turned into objects through
 * global lookups by ID.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Shopping.Structures;
using Shopping.MiscUtils;
using Shopping.Central.Core;
using Shopping.Settings;
using System.Windows.Forms;

namespace Shopping.DataAccess.Access
{
    public class AccessDataLoader : BaseDataLoader
    {
        private OleDbConnection conn;

        public AccessDataLoader(ShoppingSink s)
            : base(s)
        {
            // Uses the connection exposed by AccessConnection; this class does not open or close
            // it.
            conn = AccessConnection.Connection;
        }

        public override void LoadItems()
        {
            // Undo logging is suspended so that loading from storage does not record undoable
            // events.
            sink.DisableUndoLog();
            string query_string = "SELECT * FROM Item";
            OleDbCommand queryCommand = new OleDbCommand(query_string, conn);
            OleDbDataAdapter adapter = new OleDbDataAdapter(queryCommand);
            DataSet ds = new DataSet();
            adapter.Fill(ds);

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                int item_id = Int32.Parse(row["ItemID"].ToString());
                string item_name = row["ItemName"].ToString();

                // Items already in the global list are skipped, so calling LoadItems twice does
                // not duplicate them.
                BaseItem new_item = GlobalItemList.GetItem(item_id);
                if (new_item == null)
                {
                    new_item = new AccessItem(item_id, item_name);

                    //see if the item has any barcodes
                    string barcode_query_string = "SELECT Barcode FROM ItemBarcode WHERE ItemID = " + item_id;
                    OleDbCommand barcodeQueryCommand = new OleDbCommand(barcode_query_string, conn);
                    OleDbDataAdapter barcodeAdapter = new OleDbDataAdapter(barcodeQueryCommand);
                    DataSet barcodeDs = new DataSet();
                    barcodeAdapter.Fill(barcodeDs);

                    for (int i = 0; i < barcodeDs.Tables[0].Rows.Count; i++)
                    {
                        string barcode = barcodeDs.Tables[0].Rows[i]["Barcode"].ToString();
                        ((AccessItem)new_item).AddBarcode(barcode, false);
                    }

                    // Barcodes are attached before the category link is built and before the item
                    // is registered globally.
                    string category_query_string = "SELECT CategoryID FROM ItemCategory WHERE ItemID = " + new_item.ItemID;
                    OleDbCommand categoryQueryCommand = new OleDbCommand(category_query_string, conn);
                    OleDbDataAdapter categoryAdapter = new OleDbDataAdapter(categoryQueryCommand);
                    DataSet categoryDs = new DataSet();
                    categoryAdapter.Fill(categoryDs);
                    DataTable table = categoryDs.Tables[0];
                    // Only the first category row is used; an item with several ItemCategory rows
                    // takes whichever row the query returns first.
                    if (table.Rows.Count > 0)
                    {
                        int category_id = -1;
                        // If parsing fails, TryParse sets category_id to 0, not -1, and
                        // GetCategory then returns null unless some category has ID 0.
                        Int32.TryParse(table.Rows[0]["CategoryID"].ToString(), out category_id);

                        BaseCategory category = GlobalCategoryList.GetCategory(category_id);
                        AccessItemCategory ic = new AccessItemCategory(new_item, category, true);
                        GlobalItemCategoryList.AddItemCategory(ic);
                    }
                    else
                    {
                        // An item with no category row still gets a link, with a null category, so
                        // every loaded item has an entry in GlobalItemCategoryList.
                        AccessItemCategory ic = new AccessItemCategory(new_item, null, true);
                        GlobalItemCategoryList.AddItemCategory(ic);
                    }

                    // The item is registered only after its category link exists, so listeners
                    // notified next see the item complete.
                    GlobalItemList.AddItem(new_item);
                    // In event console mode, objects are registered without ItemAdded
                    // notifications.
                    if (!GlobalSettings.EventConsoleMode)
                    {
                        sink.ItemAdded(new_item, null);
                    }
                }
            }
            sink.EnableUndoLog();
        }

        public override void LoadCategories()
        {
            sink.DisableUndoLog();
            string query_string = "SELECT * FROM Category";
            OleDbCommand queryCommand = new OleDbCommand(query_string, conn);
            OleDbDataAdapter adapter = new OleDbDataAdapter(queryCommand);
            DataSet ds = new DataSet();
            adapter.Fill(ds);

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Int32.Parse throws on a non-numeric CategoryID, whereas the recurring-list
                // loader parses its IDs with TryParse.
                int category_id = Int32.Parse(row["CategoryID"].ToString());
                string category_name = row["CategoryName"].ToString();
                AccessCategory category = new AccessCategory(category_id, category_name);
                GlobalCategoryList.AddCategory(category);
                if (!GlobalSettings.EventConsoleMode)
                {
                    sink.CategoryAdded(category, null);
                }
            }
            sink.EnableUndoLog();
        }

        public override void LoadRecurringLists()
        {
            sink.DisableUndoLog();
            string query_string = "SELECT * FROM RecurringShoppingList";
            OleDbCommand queryCommand = new OleDbCommand(query_string, conn);
            OleDbDataAdapter adapter = new OleDbDataAdapter(queryCommand);
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            DataTable lists_table = ds.Tables[0];

            foreach (DataRow row in lists_table.Rows)
            {
                int list_id = -1;
                Int32.TryParse(row["ListID"].ToString(), out list_id);
                string list_name = row["ListName"].ToString();
                // DateTime.Parse throws on an unreadable DateCreated, unlike DateAdded below,
                // which falls back to the current time.
                DateTime lastUpdate = DateTime.Parse(row["DateCreated"].ToString());

                if (list_id != -1)
                {
                    RecurringShoppingList recurring_list = new RecurringShoppingList(list_id, list_name, lastUpdate);

                    string item_query_string = "SELECT * FROM RecurringListItem WHERE ListID = " + list_id;
                    OleDbCommand itemQueryCommand = new OleDbCommand(item_query_string, conn);
                    OleDbDataAdapter itemAdapter = new OleDbDataAdapter(itemQueryCommand);
                    DataSet itemDs = new DataSet();
                    itemAdapter.Fill(itemDs);
                    DataTable itemTable = itemDs.Tables[0];

                    foreach (DataRow itemRow in itemTable.Rows)
                    {
                        int list_item_id = -1;
                        Int32.TryParse(itemRow["ListItemID"].ToString(), out list_item_id);
                        int item_id = -1;
                        Int32.TryParse(itemRow["ItemID"].ToString(), out item_id);
                        int category_id = -1;
                        Int32.TryParse(itemRow["CategoryID"].ToString(), out category_id);
                        string quantity = itemRow["Quantity"].ToString();
                        string notes = itemRow["Notes"].ToString();
                        DateTime dateAdded = DateTime.Now;
                        // An empty or unparseable DateAdded falls back to the current time.
                        if (!DateTime.TryParse(itemRow["DateAdded"].ToString(), out dateAdded))
                        {
                            dateAdded = DateTime.Now;
                        }

                        // Rows that refer to an item not in the global list are skipped, so items
                        // must be loaded first.
                        BaseItem item = GlobalItemList.GetItem(item_id);
                        if (item != null)
                        {
                            // The category is looked up by ID and is null when that ID is not in
                            // the global category list.
                            RecurringListItem recurring_item = new RecurringListItem(list_item_id, recurring_list, item, GlobalCategoryList.GetCategory(category_id), quantity, notes, dateAdded);
                            recurring_list.AddListItem(recurring_item);
                        }
                    }

                    // The list is registered and announced only after all its items have been
                    // attached.
                    GlobalRecurringListList.AddRecurringList(recurring_list);
                    if (!GlobalSettings.EventConsoleMode)
                    {
                        sink.RecurringListAdded(recurring_list, null);
                    }
                }
            }
            sink.EnableUndoLog();
        }

    }
}
