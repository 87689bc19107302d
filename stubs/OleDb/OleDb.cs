/*
 * Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono does not implement.
 * Only the members the program calls are declared. The file named by "Data Source=" is an
 * SQLite database and the work is handed to Mono.Data.Sqlite. The Jet SQL of the callers stays
 * as written: "?" parameters are bound by position, and #date# literals become date parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { Date = 7 }

    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
        public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbConnection : IDisposable
    {
        private string data_source;
        private SqliteConnection sqlite;

        /// <summary>
        /// Only the Data Source entry is read; Provider and any other entries are ignored here,
        /// whereas System.Data.OleDb requires a Provider.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int index = part.IndexOf('=');
                if (index > 0 && part.Substring(0, index).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    data_source = part.Substring(index + 1).Trim();
            }
        }

        internal string DataSource
        {
            get { return data_source; }
        }

        internal SqliteConnection Sqlite
        {
            get
            {
                if (sqlite == null)
                    throw new InvalidOperationException("The connection is not open.");
                return sqlite;
            }
        }

        public void Open()
        {
            // like Jet, a missing file is an error rather than a new database
            sqlite = new SqliteConnection("Data Source=" + data_source + ";Version=3;FailIfMissing=True");
            sqlite.Open();
        }

        public void Close()
        {
            if (sqlite != null)
            {
                sqlite.Close();
                sqlite = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>Tables (restriction 3 is the table type) and Columns (restriction 2 is the table name).</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable table = new DataTable();
            // Tables gives only TABLE_NAME and TABLE_TYPE. It lists every table as TABLE whatever
            // the restrictions, whereas System.Data.OleDb returns more columns and filters by the
            // restrictions.
            if (schema == OleDbSchemaGuid.Tables)
            {
                table.Columns.Add("TABLE_NAME", typeof(string));
                table.Columns.Add("TABLE_TYPE", typeof(string));
                using (SqliteCommand cmd = new SqliteCommand("SELECT name FROM sqlite_master WHERE type = 'table'", Sqlite))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        table.Rows.Add(reader.GetString(0), "TABLE");
                }
            }
            else if (schema == OleDbSchemaGuid.Columns)
            {
                table.Columns.Add("TABLE_NAME", typeof(string));
                table.Columns.Add("COLUMN_NAME", typeof(string));
                table.Columns.Add("ORDINAL_POSITION", typeof(long));
                table.Columns.Add("DATA_TYPE", typeof(int));
                string table_name = (string)restrictions[2];
                using (SqliteCommand cmd = new SqliteCommand("PRAGMA table_info(\"" + table_name.Replace("\"", "\"\"") + "\")", Sqlite))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        table.Rows.Add(table_name, reader.GetString(1), Convert.ToInt64(reader.GetValue(0)) + 1, DataType(reader.GetString(2)));
                }
            }
            else
            {
                // Any other schema throws here, whereas the real class serves many more schemas.
                throw new NotSupportedException("Schema " + schema + " is not supported.");
            }
            return table;
        }

        /// <summary>The OLE DB type code of a declared column type.</summary>
        private static int DataType(string declared)
        {
            declared = declared.ToUpperInvariant();
            if (declared.StartsWith("SMALLINT"))
                return 2;
            if (declared.StartsWith("DATETIME"))
                return 7;
            return 130;
        }
    }

    public sealed class OleDbParameter
    {
        private object value;

        internal OleDbParameter(object v)
        {
            value = v;
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }

    public sealed class OleDbParameterCollection
    {
        private List<OleDbParameter> parameters = new List<OleDbParameter>();

        /// <summary>
        /// The name is dropped; as with "?" markers in System.Data.OleDb, only the order in which
        /// values are added decides which marker each fills.
        /// </summary>
        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter p = new OleDbParameter(value);
            parameters.Add(p);
            return p;
        }

        /// <summary>
        /// The OleDbType is ignored here and the value starts null, whereas System.Data.OleDb keeps
        /// the type on the parameter.
        /// </summary>
        public OleDbParameter Add(string parameterName, OleDbType type)
        {
            return AddWithValue(parameterName, null);
        }

        internal List<OleDbParameter> List
        {
            get { return parameters; }
        }
    }

    public sealed class OleDbCommand
    {
        private OleDbConnection connection;
        private OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection conn)
        {
            CommandText = cmdText;
            connection = conn;
        }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Translate())
                return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Builds the SQLite command: every "?" and every #date# literal outside quotes becomes a
        /// numbered parameter, in the order they stand in the text.
        /// </summary>
        internal SqliteCommand Translate()
        {
            SqliteCommand cmd = new SqliteCommand(connection.Sqlite);
            StringBuilder sql = new StringBuilder();
            int next = 0;
            bool quoted = false;
            string text = CommandText;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\'')
                    quoted = !quoted;
                if (!quoted && (c == '?' || c == '#'))
                {
                    object value;
                    if (c == '?')
                    {
                        if (next >= parameters.List.Count)
                            throw new InvalidOperationException("No value given for one or more required parameters.");
                        value = parameters.List[next++].Value;
                    }
                    else
                    {
                        int end = text.IndexOf('#', i + 1);
                        // Jet reads a date literal month first, whatever the machine's culture
                        value = DateTime.Parse(text.Substring(i + 1, end - i - 1), System.Globalization.CultureInfo.InvariantCulture);
                        i = end;
                    }
                    string name = "@p" + cmd.Parameters.Count;
                    cmd.Parameters.Add(new SqliteParameter(name, value ?? DBNull.Value));
                    sql.Append(name);
                }
                else
                {
                    sql.Append(c);
                }
            }
            cmd.CommandText = sql.ToString();
            return cmd;
        }
    }

    public sealed class OleDbDataAdapter
    {
        private OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            command = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            using (SqliteCommand cmd = command.Translate())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
                return adapter.Fill(dataSet);
        }
    }
}
