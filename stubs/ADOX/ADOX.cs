/*
 * Stand-in for the ADOX catalog (Microsoft ADO Ext.), used by DataFileValidator.CreateDataFile to
 * create the data file and its tables. Only the members the program calls are declared. The file
 * is an SQLite database, created through the same engine as the OleDb stand-in; a failure comes
 * back as a COMException, as it does from the real catalog.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using Mono.Data.Sqlite;

namespace ADOX
{
    public enum DataTypeEnum { adSmallInt = 2, adDate = 7, adVarWChar = 202, adLongVarWChar = 203 }

    public enum KeyTypeEnum { adKeyPrimary = 1 }

    public interface Catalog
    {
        Tables Tables { get; }
        object Create(string ConnectString);
    }

    public class CatalogClass : Catalog
    {
        private Tables tables = new Tables();

        public Tables Tables
        {
            get { return tables; }
        }

        public object Create(string ConnectString)
        {
            OleDbConnection conn = new OleDbConnection(ConnectString);
            try
            {
                SqliteConnection.CreateFile(conn.DataSource);
            }
            catch (Exception e)
            {
                throw new COMException(e.Message);
            }
            tables.Connection = conn;
            return conn;
        }
    }

    public interface Table
    {
        string Name { get; set; }
        Columns Columns { get; }
        Keys Keys { get; }
    }

    public class TableClass : Table
    {
        private Columns columns = new Columns();
        private Keys keys = new Keys();

        public string Name { get; set; }

        public Columns Columns
        {
            get { return columns; }
        }

        public Keys Keys
        {
            get { return keys; }
        }
    }

    public class Columns
    {
        internal List<string> Definitions = new List<string>();

        public void Append(object Item, DataTypeEnum Type, int DefinedSize)
        {
            string type;
            switch (Type)
            {
                case DataTypeEnum.adSmallInt: type = "SMALLINT"; break;
                case DataTypeEnum.adDate: type = "DATETIME"; break;
                case DataTypeEnum.adVarWChar: type = "VARCHAR(" + DefinedSize + ")"; break;
                default: type = "TEXT"; break;
            }
            Definitions.Add("[" + Item + "] " + type);
        }
    }

    public class Keys
    {
        internal List<string> Definitions = new List<string>();

        /// <summary>
        /// Type, RelatedTable and RelatedColumn are ignored in this stub, so every key becomes a
        /// primary key on Column. In ADOX, the key type can also make a foreign or unique key.
        /// </summary>
        public void Append(object Key, KeyTypeEnum Type, object Column, string RelatedTable, string RelatedColumn)
        {
            Definitions.Add("CONSTRAINT [" + Key + "] PRIMARY KEY ([" + Column + "])");
        }
    }

    public class Tables
    {
        internal OleDbConnection Connection;

        /// <summary>Creates the table in the catalog's file at once.</summary>
        public void Append(object Item)
        {
            Table table = (Table)Item;
            List<string> definitions = new List<string>(table.Columns.Definitions);
            definitions.AddRange(table.Keys.Definitions);
            try
            {
                Connection.Open();
                try
                {
                    new OleDbCommand("CREATE TABLE [" + table.Name + "] (" + string.Join(", ", definitions) + ")", Connection).ExecuteNonQuery();
                }
                finally
                {
                    Connection.Close();
                }
            }
            catch (SqliteException e)
            {
                throw new COMException(e.Message);
            }
        }
    }
}
