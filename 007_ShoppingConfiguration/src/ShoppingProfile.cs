using System;
using System.IO;

namespace Shopping.Configuration
{
	public class ShoppingProfile
	{
        /// <summary>
        /// Returns the location for settings.
        /// </summary>
        public static string SettingsLocation {
            get {
                string returnVale = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+ "\\ListIt\\Settings";
                if (!Directory.Exists(returnVale)) {
                    Directory.CreateDirectory(returnVale);
                }
                return returnVale;
           }
        }

        /// <summary>
        /// Returns the location for data.
        /// </summary>
        public static string DataLocation {
            get {
                string returnVale = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ListIt\\Data";
                if (!Directory.Exists(returnVale)) {
                    Directory.CreateDirectory(returnVale);
                }
                return returnVale;
            }
        }

        /// <summary>
        /// Returns the location for all users.
        /// </summary>
        public static string AllUsersLocation {
            get {
                string returnVale = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ListIt";
                if (!Directory.Exists(returnVale)) {
                    Directory.CreateDirectory(returnVale);
                }
                return returnVale;
            }
        }
        /// <summary>
        /// Returns the location for updates
        /// </summary>
        public static string UpdatesLocation {
            get {
                String returnVale = Path.Combine(ShoppingProfile.AllUsersLocation, "Updates");
                if (!Directory.Exists(returnVale)) {
                    Directory.CreateDirectory(returnVale);
                }
                return returnVale;
            }
        }
    }
}
