using System;
using System.IO;
using System.Windows.Forms;
using Shopping.Central.Core;
using Shopping.MiscUtils;
using Shopping.Settings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShoppingTests
{
    /// <summary>
    /// Points the profile at a fresh folder before the first use of the settings (their statics
    /// read it once). Each test starts with empty global lists, a new data file opened as the
    /// program's connection and a sink of its own.
    /// </summary>
    public abstract class ShoppingTest
    {
        protected static readonly string Folder;

        protected readonly ShoppingSink sink;

        static ShoppingTest()
        {
            Folder = Path.Combine(Path.GetTempPath(), "shopping-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("HOME", Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, ".config"));
        }

        protected ShoppingTest()
        {
            ClearGlobalLists();

            AccessConnection.CloseDatabaseConnection();
            GlobalSettings.DataFileLocation = NewPath("shopping.dat");
            AccessConnection.OpenDatabaseConnection();

            sink = new ShoppingSink();
            sink.SetMainGraphicsThreadControl(new Control());
            sink.EnableUndoLog();
        }

        protected static void ClearGlobalLists()
        {
            while (GlobalItemList.ItemCount > 0)
                GlobalItemList.RemoveItemAt(0);
            while (GlobalItemCategoryList.ItemCategoryCount > 0)
                GlobalItemCategoryList.RemoveItemCategoryAt(0);
            while (GlobalCategoryList.CategoryCount > 0)
                GlobalCategoryList.RemoveCategory(GlobalCategoryList.GetCategoryAt(0));
            while (GlobalRecurringListList.RecurringListCount > 0)
                GlobalRecurringListList.RemoveRecurringList(GlobalRecurringListList.GetRecurringListAt(0));
        }

        /// <summary>a path in the test folder that does not exist yet</summary>
        protected static string NewPath(string name)
        {
            return Path.Combine(Folder, Guid.NewGuid().ToString("N") + "-" + name);
        }
    }
}
