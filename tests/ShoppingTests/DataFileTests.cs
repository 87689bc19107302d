/*
 * Covers the data file's life cycle. The base class has already pointed
 * GlobalSettings.DataFileLocation at a fresh path and opened the program's connection, so each
 * test starts on a newly created file. The tests check three things: reopening keeps a valid file
 * and its rows, an invalid file is moved aside under a numbered ".old" name, and the validator
 * rejects a missing file, a missing table or a reshaped table. Count and Execute open their own
 * SQLite connections on the file, separate from the program's connection, and close them before
 * returning.
 */
using System.IO;
using Mono.Data.Sqlite;
using Shopping.MiscUtils;
using Shopping.Settings;
using Xunit;

namespace ShoppingTests
{
    public class DataFileTests : ShoppingTest
    {
        [Fact]
        public void OpeningCreatesAValidDataFileAndKeepsIt()
        {
            string file = GlobalSettings.DataFileLocation;
            Assert.True(File.Exists(file));
            Assert.True(DataFileValidator.IsDataFileValid(file));

            // a valid file is kept, with what it holds
            new Shopping.Structures.AccessCategory("Kept");
            AccessConnection.CloseDatabaseConnection();
            AccessConnection.OpenDatabaseConnection();
            // No ".old" file means the reopen judged the file valid and left it where it was.
            Assert.False(File.Exists(file + ".old"));
            Assert.Equal(1, Count(file, "Category"));
        }

        [Fact]
        public void AnInvalidFileIsMovedAsideBeforeANewOneIsCreated()
        {
            // Close first so the program's connection lets go of the base class's file before
            // DataFileLocation is repointed.
            AccessConnection.CloseDatabaseConnection();
            string file = NewPath("shopping.dat");
            GlobalSettings.DataFileLocation = file;
            File.WriteAllText(file, "not a database");
            AccessConnection.OpenDatabaseConnection();
            Assert.Equal("not a database", File.ReadAllText(file + ".old"));
            Assert.True(DataFileValidator.IsDataFileValid(file));

            // the next invalid file does not overwrite the first
            AccessConnection.CloseDatabaseConnection();
            File.WriteAllText(file, "again");
            AccessConnection.OpenDatabaseConnection();
            Assert.Equal("not a database", File.ReadAllText(file + ".old"));
            // With ".old" already taken, the next name puts the number before ".old": for example
            // "x-shopping.dat" becomes "x-shopping.dat1.old".
            Assert.Equal("again", File.ReadAllText(file + "1.old"));
        }

        [Fact]
        public void AFileMissingATableOrWithAWrongColumnIsInvalid()
        {
            // A path that does not exist yields false rather than an exception.
            Assert.False(DataFileValidator.IsDataFileValid(NewPath("none.dat")));

            string file = NewPath("partial.dat");
            DataFileValidator.CreateDataFile(file);
            // Each case starts from a file CreateDataFile just made and breaks one thing, so the
            // false result comes from that change alone.
            Execute(file, "DROP TABLE ItemBarcode");
            Assert.False(DataFileValidator.IsDataFileValid(file));

            file = NewPath("lists.dat");
            DataFileValidator.CreateDataFile(file);
            Execute(file, "DROP TABLE RecurringShoppingList");
            Assert.False(DataFileValidator.IsDataFileValid(file));

            file = NewPath("column.dat");
            DataFileValidator.CreateDataFile(file);
            Execute(file, "DROP TABLE Item");
            // Item exists again with an ItemName and an ItemID column, so this case fails on the
            // columns themselves rather than on a missing table.
            Execute(file, "CREATE TABLE Item (ItemName VARCHAR(50), ItemID SMALLINT)");
            Assert.False(DataFileValidator.IsDataFileValid(file));
        }

        /// <summary>the data file is an SQLite database under the Jet stand-in</summary>
        internal static long Count(string file, string table)
        {
            // The table argument is pasted into the SQL, so callers can pass "Category WHERE ..."
            // as UndoTests does; the cast to long matches what SQLite returns for COUNT(*).
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + file))
            {
                conn.Open();
                return (long)new SqliteCommand("SELECT COUNT(*) FROM " + table, conn).ExecuteScalar();
            }
        }

        private static void Execute(string file, string sql)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + file))
            {
                conn.Open();
                // The statement runs on a connection that the using block closes, so the validator
                // sees the change in the file.
                new SqliteCommand(sql, conn).ExecuteNonQuery();
            }
        }
    }
}
