using System.Data.OleDb;
using System.IO;
using Shopping.Settings;

namespace Shopping.MiscUtils
{
	/// <summary>
	/// This class handles the opening/closing of the database
	/// </summary>
	public class AccessConnection
	{
		private static OleDbConnection conn;

		/// <summary>
		/// Opens a connection to the database
		/// </summary>
		public static void OpenDatabaseConnection()
		{
			// check validity of database file
			if (false == DataFileValidator.IsDataFileValid(GlobalSettings.DataFileLocation))
			{
				// move invalid file out of the way
				if (File.Exists(GlobalSettings.DataFileLocation))
				{
					// make sure that we don't get a filename collision
					string filename = GlobalSettings.DataFileLocation + ".old";
					filename = FileUtils.GetUniqueFilename(filename);
					File.Move(GlobalSettings.DataFileLocation, filename);
				}

				// create data file from scratch
				DataFileValidator.CreateDataFile(GlobalSettings.DataFileLocation);
			}

			// open the connection
			conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" +
									   "Data Source=" + GlobalSettings.DataFileLocation +
									   ";User Id=admin;Password=;");
			conn.Open();
		}

		public static void CloseDatabaseConnection()
		{
			if (null != conn)
			{
				conn.Close();
				conn.Dispose();
				conn = null;
			}
		}

		public static OleDbConnection Connection
		{
			get
			{
				return conn;
			}
		}
	}
}
