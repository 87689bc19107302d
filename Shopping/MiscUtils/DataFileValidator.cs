/*
 * Checks whether an Access database file has the tables and columns the shopping data needs, and
 * can build a new file with that layout through ADOX. IsDataFileValid builds a list of
 * ExpectedTable objects, each holding ExpectedColumn entries that map schema field names to
 * expected string values. It then opens the file over Jet OLE DB and matches those entries against
 * the table and column schema rowsets. CreateDataFile appends tables whose names, column order and
 * types are what the validator looks for, so a change to one method needs the same change in the
 * other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.OleDb;
using System.Data;
using ADOX;
using System.Windows.Forms;
using System.Collections;

namespace Shopping.MiscUtils
{
	public class DataFileValidator
	{
		// data length for various items
		public const int ITEM_NAME_SIZE = 50;
		public const int CATEGORY_NAME_SIZE = 50;
		public const int BARCODE_SIZE = 50;
		public const int LIST_NAME_SIZE = 50;
		public const int LIST_ITEM_QUANTITY_SIZE = 50;

		/// <summary>
		/// Returns false when the file is missing, when any expected table is absent, when any
		/// expected column is absent or reports a different position or type, or when opening or
		/// reading the schema throws. Tables and columns that are not expected are never looked at,
		/// so a file with extra ones still passes.
		/// </summary>
		public static bool IsDataFileValid(string filename)
		{
			if (false == File.Exists(filename))
			{
				return false;
			}

			// set up a data structure that contains all the necessary tables (with
			// the appropriate columns)
			List<ExpectedTable> expectedTables = new List<ExpectedTable>();

			// Expected values are kept as strings because the check compares them with ToString()
			// of the schema row fields; for example CategoryName passes only if its row reports
			// ORDINAL_POSITION "2" and the same DATA_TYPE text given here.
			ExpectedTable ecategory = new ExpectedTable("Category");
			ExpectedColumn ecCategoryID = new ExpectedColumn("CategoryID");
			ecCategoryID.AddColumnData("ORDINAL_POSITION", "1");
			ecCategoryID.AddColumnData("DATA_TYPE", "2");
			ecategory.AddColumn(ecCategoryID);

			ExpectedColumn ecCategoryName = new ExpectedColumn("CategoryName");
			ecCategoryName.AddColumnData("ORDINAL_POSITION", "2");
			ecCategoryName.AddColumnData("DATA_TYPE", "130");
			ecategory.AddColumn(ecCategoryName);

			expectedTables.Add(ecategory);

			ExpectedTable eitem = new ExpectedTable("Item");
			ExpectedColumn ecItemID = new ExpectedColumn("ItemID");
			ecItemID.AddColumnData("ORDINAL_POSITION", "1");
			ecItemID.AddColumnData("DATA_TYPE", "2");
			eitem.AddColumn(ecItemID);

			ExpectedColumn ecItemName = new ExpectedColumn("ItemName");
			ecItemName.AddColumnData("ORDINAL_POSITION", "2");
			ecItemName.AddColumnData("DATA_TYPE", "130");
			eitem.AddColumn(ecItemName);
			
			expectedTables.Add(eitem);

			ExpectedTable ebarcode = new ExpectedTable("ItemBarcode");
			ExpectedColumn ecBarcodeItemID = new ExpectedColumn("ItemID");
			ecBarcodeItemID.AddColumnData("ORDINAL_POSITION", "1");
			ecBarcodeItemID.AddColumnData("DATA_TYPE", "2");
			ebarcode.AddColumn(ecBarcodeItemID);

			ExpectedColumn ecBarcode = new ExpectedColumn("Barcode");
			ecBarcode.AddColumnData("ORDINAL_POSITION", "2");
			ecBarcode.AddColumnData("DATA_TYPE", "130");
			ebarcode.AddColumn(ecBarcode);

			expectedTables.Add(ebarcode);

			ExpectedTable eitemCategory = new ExpectedTable("ItemCategory");
			ExpectedColumn ecItemCategoryItemID = new ExpectedColumn("ItemID");
			ecItemCategoryItemID.AddColumnData("ORDINAL_POSITION", "1");
			ecItemCategoryItemID.AddColumnData("DATA_TYPE", "2");
			eitemCategory.AddColumn(ecItemCategoryItemID);

			ExpectedColumn ecItemCategoryCategoryID = new ExpectedColumn("CategoryID");
			ecItemCategoryCategoryID.AddColumnData("ORDINAL_POSITION", "2");
			ecItemCategoryCategoryID.AddColumnData("DATA_TYPE", "2");
			eitemCategory.AddColumn(ecItemCategoryCategoryID);

			expectedTables.Add(eitemCategory);

			// RecurringListItem expects seven columns at positions 1 through 7, the same order in
			// which CreateDataFile appends them, since ordinal position is part of each match.
			ExpectedTable erecurlistitem = new ExpectedTable("RecurringListItem");
			ExpectedColumn ecListItemID = new ExpectedColumn("ListItemID");
			ecListItemID.AddColumnData("ORDINAL_POSITION", "1");
			ecListItemID.AddColumnData("DATA_TYPE", "2");
			erecurlistitem.AddColumn(ecListItemID);

			ExpectedColumn ecRecurringListID = new ExpectedColumn("ListID");
			ecRecurringListID.AddColumnData("ORDINAL_POSITION", "2");
			ecRecurringListID.AddColumnData("DATA_TYPE", "2");
			erecurlistitem.AddColumn(ecRecurringListID);

			ExpectedColumn ecRecurringListItemItemID = new ExpectedColumn("ItemID");
			ecRecurringListItemItemID.AddColumnData("ORDINAL_POSITION", "3");
			ecRecurringListItemItemID.AddColumnData("DATA_TYPE", "2");
			erecurlistitem.AddColumn(ecRecurringListItemItemID);

			ExpectedColumn ecRecurringListItemCategoryID = new ExpectedColumn("CategoryID");
			ecRecurringListItemCategoryID.AddColumnData("ORDINAL_POSITION", "4");
			ecRecurringListItemCategoryID.AddColumnData("DATA_TYPE", "2");
			erecurlistitem.AddColumn(ecRecurringListItemCategoryID);

			ExpectedColumn ecQuantity = new ExpectedColumn("Quantity");
			ecQuantity.AddColumnData("ORDINAL_POSITION", "5");
			ecQuantity.AddColumnData("DATA_TYPE", "130");
			erecurlistitem.AddColumn(ecQuantity);

			ExpectedColumn ecNotes = new ExpectedColumn("Notes");
			ecNotes.AddColumnData("ORDINAL_POSITION", "6");
			ecNotes.AddColumnData("DATA_TYPE", "130");
			erecurlistitem.AddColumn(ecNotes);

			ExpectedColumn ecDateAdded = new ExpectedColumn("DateAdded");
			ecDateAdded.AddColumnData("ORDINAL_POSITION", "7");
			ecDateAdded.AddColumnData("DATA_TYPE", "7");
			erecurlistitem.AddColumn(ecDateAdded);

			expectedTables.Add(erecurlistitem);

			ExpectedTable ecurlist = new ExpectedTable("RecurringShoppingList");
			ExpectedColumn eclListID = new ExpectedColumn("ListID");
			eclListID.AddColumnData("ORDINAL_POSITION", "1");
			eclListID.AddColumnData("DATA_TYPE", "2");
			ecurlist.AddColumn(eclListID);

			ExpectedColumn eclListName = new ExpectedColumn("ListName");
			eclListName.AddColumnData("ORDINAL_POSITION", "2");
			eclListName.AddColumnData("DATA_TYPE", "130");
			ecurlist.AddColumn(eclListName);

			// this is the DateTime column
			ExpectedColumn eclListDateCreated = new ExpectedColumn("DateCreated");
			eclListDateCreated.AddColumnData("ORDINAL_POSITION", "3");
			eclListDateCreated.AddColumnData("DATA_TYPE", "7");
			ecurlist.AddColumn(eclListDateCreated);

			expectedTables.Add(ecurlist);

			// look at db structure
			OleDbConnection conn = null;
			// This connection is local to the check and separate from the one AccessConnection
			// keeps; it is closed on each return path below.
			try
			{
				conn =
					new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" +
								   "Data Source=" + filename +
								   ";User Id=admin;Password=;");
				conn.Open();

				// read the tables in the database
				System.Data.DataTable schema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
				// Tables are checked one at a time, and the method returns false at the first one
				// that is missing or has a bad column, so later tables are not examined.
				foreach (ExpectedTable et in expectedTables)
				{
					// find this expected table
					bool bFoundTable = false;
					foreach (System.Data.DataRow drow in schema.Rows)
					{
						// Names are compared with string.Equals, which is case-sensitive, so a
						// table named "item" would not satisfy "Item".
						string sTableName = drow["TABLE_NAME"].ToString();

						// look for table name
						if (et.Name.Equals(sTableName))
						{
							// found table
							bFoundTable = true;

							// set columns for this table
							System.Data.DataTable columns = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns,
																							new object[] { null, null, sTableName, null });

							// for each column in this table, look for evidence of it
							// in the database
							for (int i = 0; i < et.ColumnCount; i++)
							{
								ExpectedColumn ec = et.GetColumn(i);
								bool bFoundColumn = false;

								// The column rowset was fetched with this table name as its
								// restriction, so only this table's columns are scanned; the scan
								// stops at the first row that matches on name, position and type.
								foreach (System.Data.DataRow drCol in columns.Rows)
								{
									string sColName = drCol["COLUMN_NAME"].ToString();

									if (ec.Name.Equals(sColName))
									{
										string sColPosition = drCol["ORDINAL_POSITION"].ToString();
										string sDataType = drCol["DATA_TYPE"].ToString();

										// A row with the right name but a different position or
										// type does not count; if no other row matches, the column
										// is treated as missing. Example: ItemName reported at
										// position "3" fails against the expected "2".
										if (ec.GetColumnData("ORDINAL_POSITION").Equals(sColPosition) &&
											ec.GetColumnData("DATA_TYPE").Equals(sDataType))
										{
											bFoundColumn = true;
											break;
										}
									}
								}

								// if we didn't find the column, set our table found value
								// to false; we just need once failure
								if (false == bFoundColumn)
								{
									// Once false, bFoundTable is never set back to true for this
									// table, so one failed column fails the whole table even
									// though the remaining columns are still checked.
									bFoundTable = false;
								}
							}

							// leave loop since we found this table already
							break;
						}
					}

					// if didn't find table, fail everything
					if (false == bFoundTable)
					{
						// The connection is closed here because there is no finally block to close
						// it on the early return.
						conn.Close();
						return false;
					}
				}

				conn.Close();
			}
			catch
			{
				// Any exception, such as a file Jet cannot open as a database, makes the file
				// count as invalid; conn is still null here if construction threw.
				if (conn != null)
					conn.Close();
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Creates a new database at filename with an ADOX catalog and appends the six tables
		/// IsDataFileValid expects. Returns true on success; a COMException shows a message box and
		/// returns false, while other exception types reach the caller. AccessConnection moves an
		/// existing invalid file aside before calling this.
		/// </summary>
		public static bool CreateDataFile(string filename)
		{
			try
			{
				Catalog cat = new CatalogClass();

				string conn = "Provider=Microsoft.Jet.OLEDB.4.0;";
				conn += "Data Source=" + filename + ";Jet OLEDB:Engine Type=5";

				cat.Create(conn);

				// create tables
				Table teItem = new ADOX.TableClass();
				teItem.Name = "Item";
				// Append order sets each column's ordinal position, which the validator checks, so
				// reordering these calls breaks validation of new files. Item, Category and both
				// list tables get a primary key on their first column.
				teItem.Columns.Append("ItemID", DataTypeEnum.adSmallInt, 4);
				teItem.Columns.Append("ItemName", DataTypeEnum.adVarWChar, ITEM_NAME_SIZE);
				teItem.Keys.Append("PK_ItemID", KeyTypeEnum.adKeyPrimary, "ItemID", "Item", "ItemID");
				cat.Tables.Append(teItem);

				Table teCategory = new ADOX.TableClass();
				teCategory.Name = "Category";
				teCategory.Columns.Append("CategoryID", DataTypeEnum.adSmallInt, 4);
				teCategory.Columns.Append("CategoryName", DataTypeEnum.adVarWChar, CATEGORY_NAME_SIZE);
				teCategory.Keys.Append("PK_CategoryID", KeyTypeEnum.adKeyPrimary, "CategoryID", "Category", "CategoryID");
				cat.Tables.Append(teCategory);

				Table teCategoryItem = new ADOX.TableClass();
				teCategoryItem.Name = "ItemCategory";
				// ItemCategory and ItemBarcode get no key, so nothing at this level stops one
				// ItemID from appearing in several rows.
				teCategoryItem.Columns.Append("ItemID", DataTypeEnum.adSmallInt, 4);
				teCategoryItem.Columns.Append("CategoryID", DataTypeEnum.adSmallInt, 4);
				cat.Tables.Append(teCategoryItem);

				Table teBarcode = new ADOX.TableClass();
				teBarcode.Name = "ItemBarcode";
				teBarcode.Columns.Append("ItemID", DataTypeEnum.adSmallInt, 4);
				teBarcode.Columns.Append("Barcode", DataTypeEnum.adVarWChar, BARCODE_SIZE);
				cat.Tables.Append(teBarcode);

				// this table stores a single recurring shopping list
				// there is no recurring trip; this table stores what will be the
				// basis for each individual trip as the user goes out shopping
				// with the idea that you would likely have a shopping list for a
				// store like Lucky, QFC, Zupans, etc.
				Table teReList = new ADOX.TableClass();
				teReList.Name = "RecurringShoppingList";
				teReList.Columns.Append("ListID", DataTypeEnum.adSmallInt, 4);
				teReList.Columns.Append("ListName", DataTypeEnum.adVarWChar, LIST_NAME_SIZE);
				teReList.Columns.Append("DateCreated", DataTypeEnum.adDate, 8);
				teReList.Keys.Append("PK_ListID", KeyTypeEnum.adKeyPrimary, "ListID", "RecurringShoppingList", "ListID");
				cat.Tables.Append(teReList);

				Table teReListItem = new ADOX.TableClass();
				teReListItem.Name = "RecurringListItem";
				teReListItem.Columns.Append("ListItemID", DataTypeEnum.adSmallInt, 4);
				teReListItem.Columns.Append("ListID", DataTypeEnum.adSmallInt, 4);
				teReListItem.Columns.Append("ItemID", DataTypeEnum.adSmallInt, 4);
				teReListItem.Columns.Append("CategoryID", DataTypeEnum.adSmallInt, 4);
				teReListItem.Columns.Append("Quantity", DataTypeEnum.adVarWChar, LIST_ITEM_QUANTITY_SIZE);
				// Notes is a long text column, so it takes size 0 instead of one of the width
				// constants.
				teReListItem.Columns.Append("Notes", DataTypeEnum.adLongVarWChar, 0);
				teReListItem.Columns.Append("DateAdded", DataTypeEnum.adDate, 8);
				teReListItem.Keys.Append("PK_ListItemID", KeyTypeEnum.adKeyPrimary, "ListItemID", "RecurringListItem", "ListItemID");
				cat.Tables.Append(teReListItem);
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				// Any COMException from creating the catalog or appending a table lands here, is
				// reported with this message, and makes the method return false.
				MessageBox.Show("Invalid permissions to create file '" + filename + "'.",
					"Invalid Permission", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Represents table in the database
		/// </summary>
		private class ExpectedTable
		{
			private string name;
			/// <summary>
			/// Columns stay in insertion order, so GetColumn(i) returns them in the order they were
			/// added.
			/// </summary>
			private List<ExpectedColumn> columns;

			public ExpectedTable(string n)
			{
				name = n;
				columns = new List<ExpectedColumn>();
			}

			public void AddColumn(ExpectedColumn ec)
			{
				columns.Add(ec);
			}

			/// <summary>
			/// Returns null for an index outside 0 to ColumnCount - 1; IsDataFileValid asks only
			/// for indexes below ColumnCount.
			/// </summary>
			public ExpectedColumn GetColumn(int index)
			{
				if (index >= 0 && index < columns.Count)
				{
					return columns[index];
				}

				return null;
			}

			public int ColumnCount
			{
				get
				{
					return columns.Count;
				}
			}

			public string Name
			{
				get
				{
					return name;
				}
			}
		}

		/// <summary>
		/// Represents a single column in the database
		/// </summary>
		private class ExpectedColumn
		{
			private string name;
			/// <summary>
			/// Maps a schema field name such as ORDINAL_POSITION to its expected value as a string.
			/// </summary>
			private Hashtable htColumnData;

			public ExpectedColumn(string n)
			{
				name = n;

				htColumnData = new Hashtable();
			}

			/// <summary>
			/// Adding the same key twice overwrites the earlier value instead of throwing.
			/// </summary>
			public void AddColumnData(string key, string data)
			{
				htColumnData[key] = data;
			}

			/// <summary>
			/// A key that was never added yields an empty string, so the comparison in
			/// IsDataFileValid then fails unless the schema value also prints as empty.
			/// </summary>
			public string GetColumnData(string key)
			{
				if (htColumnData.Contains(key))
				{
					return htColumnData[key] as string;
				}
				else
				{
					return "";
				}
			}

			public string Name
			{
				get
				{
					return name;
				}
			}
		}
	}
}
