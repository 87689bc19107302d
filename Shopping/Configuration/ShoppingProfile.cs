/*
 * Resolves the folders where the program keeps settings, data and updates, under per-user and
 * machine-wide application data roots. Each property rebuilds its path and checks the disk on
 * every read, creating the folder if needed, so callers can use the result at once; nothing is
 * cached between calls.
 */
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
                // CreateDirectory also creates the intermediate ListIt folder, so reading this
                // first on a fresh profile still works.
                string returnValue = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+ "\\ListIt\\Settings";
                if (!Directory.Exists(returnValue)) {
                    Directory.CreateDirectory(returnValue);
                }
                return returnValue;
           }
        }

        /// <summary>
        /// Returns the location for data.
        /// </summary>
        public static string DataLocation {
            get {
                string returnValue = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ListIt\\Data";
                if (!Directory.Exists(returnValue)) {
                    Directory.CreateDirectory(returnValue);
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Returns the location for all users.
        /// </summary>
        public static string AllUsersLocation {
            get {
                // This uses the machine-wide root rather than the per-user one, so every account
                // on the machine shares this folder.
                string returnValue = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ListIt";
                if (!Directory.Exists(returnValue)) {
                    Directory.CreateDirectory(returnValue);
                }
                return returnValue;
            }
        }
        /// <summary>
        /// Returns the location for updates
        /// </summary>
        public static string UpdatesLocation {
            get {
                // Reading AllUsersLocation creates the parent folder before Updates is appended.
                String returnValue = Path.Combine(ShoppingProfile.AllUsersLocation, "Updates");
                if (!Directory.Exists(returnValue)) {
                    Directory.CreateDirectory(returnValue);
                }
                return returnValue;
            }
        }
    }
}
