/*
 * Checks a remote repository for newer versions of the program, downloads them into a local
 * updates folder and hands installation to a separate launcher. The current version is read from
 * package.xml in that folder. That version is used to find the update locations that follow it in
 * the server's repository.xml. The presence of update0.package in the folder counts as an update
 * already waiting, and network checks and downloads are skipped while it is there. The time of
 * each remote check is saved in GlobalSettings so that the one-hour limit in OkToCheck can work
 * across runs.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Shopping.Configuration;
using System.Diagnostics;
using System.Reflection;
using Shopping.Settings;

namespace ListItUpdater
{
    public class UpdateChecker
    {
        const string UPDATE_LOCATION = "http://www.product-updates.example/updates";
        /// <summary>
        /// Folder taken from the shopping profile at construction; it holds package.xml, downloaded
        /// packages and the update0.package marker.
        /// </summary>
        private string localUpdateLocation;

        public UpdateChecker()
        {
            localUpdateLocation = ShoppingProfile.UpdatesLocation;
        }

        public bool IsUpdateAvailable()
        {
            return IsUpdateAvailable(GetCurrentVersion());
        }

        /// <summary>
        /// Returns false without contacting the server when a package is already waiting locally.
        /// Otherwise it records the check time and reports whether any update location came back.
        /// </summary>
        public bool IsUpdateAvailable(string version)
        {            
            // check if updates available locally
            if (!IsLocalUpdateAvailable())
            {
                // Saved before the network call, so a check that fails still counts toward the
                // one-hour limit.
                GlobalSettings.LastUpdateCheck = DateTime.Now;
                GlobalSettings.SaveSettings();

                string[] versions = GetAvailableVersions(version);
                if (versions.Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        private bool OkToCheck()
        {
            // If the clock has moved backwards, the span is negative and no check is allowed.
            TimeSpan checkTime = (DateTime.Now - GlobalSettings.LastUpdateCheck);
            // At least one full hour must have passed. For example, 90 minutes gives Hours 1 and
            // passes, while 59 minutes gives Hours 0 and Days 0 and fails.
            return (checkTime.Hours >= 1 || checkTime.Days > 0);
        }

        public bool IsLocalUpdateAvailable()
        {
            return File.Exists(Path.Combine(localUpdateLocation, "update0.package"));
        }

        /// <summary>
        /// Asks the server where the package for one version can be downloaded and returns the
        /// response body as text.
        /// </summary>
        private string GetUpdateLocation(string version)
        {
            string updateLocationUrl = UPDATE_LOCATION + "/GetUpdateLocation.aspx?product=ListIt2010&version=" + version;

            try
            {
                WebRequest request = WebRequest.Create(updateLocationUrl);
                if (request != null)
                {
                    WebResponse response = request.GetResponse();
                    if (response != null)
                    {
                        Stream stream = response.GetResponseStream();
                        if (stream != null)
                        {
                            using (StreamReader reader = new StreamReader(stream))
                                return reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (NotSupportedException) { }
            catch (ArgumentNullException) { }
            catch (System.Security.SecurityException) { }
            catch (UriFormatException) { }
            
            // Returns an empty string for the four caught failures. Callers treat an empty result
            // as no location.
            return "";
        }

        /// <summary>
        /// Returns download locations, not version strings, for every update listed after the given
        /// version.
        /// </summary>
        public string[] GetAvailableVersions(string version)
        {
            List<string> versions = new List<string>();

            string updateRepository = UPDATE_LOCATION + "/ListIt2010/repository.xml";

            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                // With no resolver, external DTDs and entities in the repository file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(updateRepository);
            }
            catch { }
            // The document is created before loading, so a failed load leaves it empty rather than
            // null. The node list is then empty and an empty array is returned.
            if (doc != null)
            {                                
                XmlNodeList nodes = doc.SelectNodes("//repository/update");
                for (int i = 0; i < nodes.Count; i++)
                {
                    XmlNode update = nodes[i];
                    XmlAttribute updateVersion = update.Attributes["version"];
                    // An empty version matches the first update that has a version attribute. The
                    // scan then starts at that node itself instead of the one after it.
                    if (updateVersion != null && 
                        (updateVersion.Value.Equals(version) || version.Equals("")))
                    {
                        // found the version
                        for (int j = (version.Equals("") ? i : i + 1); j < nodes.Count; j++)
                        {
                            XmlNode nextUpdate = nodes[j];
                            XmlAttribute nextVersion = nextUpdate.Attributes["version"];
                            if (nextVersion != null)
                            {
                                // For example, with updates 2.0, 2.1, 2.2 (marked stop) and 2.3, a
                                // current version of 2.0 asks for the locations of 2.1 and 2.2
                                // only.
                                string updateLocation = GetUpdateLocation(nextVersion.Value);
                                if (updateLocation.Length > 0)
                                {
                                    versions.Add(updateLocation);
                                }

                                // The stop attribute only needs to be present; its value is
                                // ignored. The update carrying it is still included.
                                if (nextUpdate.Attributes["stop"] != null)
                                {
                                    break;
                                }
                            }
                        }
                        // Only the first matching update starts a scan, so later duplicates of the
                        // same version are ignored.
                        break;
                    }
                }
            }

            return versions.ToArray();
        }

        public byte[] GetUpdate(string update)
        {
            WebClient client = new WebClient();
            return client.DownloadData(update);
        }

        public bool PromptForUpdateCheck()
        {
            return PromptForUpdateCheck(true);
        }

        /// <summary>
        /// Passing false skips the one-hour limit. When the user agrees, the updates are downloaded
        /// but not installed here.
        /// </summary>
        public bool PromptForUpdateCheck(bool limitChecking)
        {
            // A new checker is created, so it reads the profile's updates location again instead
            // of using this instance's field.
            UpdateChecker checker = new UpdateChecker();
            // check that ok to check
            if (!limitChecking || checker.OkToCheck())
            {
                if (checker.IsUpdateAvailable())
                {
                    // ask to install now
                    DialogResult result = MessageBox.Show("An updated version is available. Would you like to download and install it?", "Update Available", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        checker.DownloadUpdates();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Starts ListItLauncher.exe from the folder of the running assembly. Returns false only
        /// for the three caught launch failures.
        /// </summary>
        public bool InstallUpdates()
        {
            FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
            try
            {
                Process.Start(Path.Combine(fi.DirectoryName, "ListItLauncher.exe"));
            }
            catch (System.ComponentModel.Win32Exception) { return false; }
            catch (System.ObjectDisposedException) { return false; }
            catch (FileNotFoundException) { return false; }
            
            return true;
        }

        /// <summary>
        /// Throws if package.xml exists but is not valid XML. Returns "2.0" when the file or its
        /// version attribute is missing.
        /// </summary>
        public string GetCurrentVersion()
        {
            string packageFile = Path.Combine(localUpdateLocation, "package.xml");
            if (File.Exists(packageFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(packageFile);
                XmlNode package = doc.SelectSingleNode("package");
                if (package != null)
                {
                    XmlAttribute version = package.Attributes["version"];
                    if (version != null)
                    {
                        return version.Value;
                    }
                }
            }
            
            // version 2.0 not have package.xml, so we need to start at a later point
            return "2.0";
        }        

        /// <summary>
        /// Does nothing and returns false when update0.package is already present.
        /// </summary>
        public bool DownloadUpdates()
        {
            // check for local updates
            if (!IsLocalUpdateAvailable())
            {
                // create update directory if needed
                if (!Directory.Exists(localUpdateLocation)) Directory.CreateDirectory(localUpdateLocation);

                string version = GetCurrentVersion();

                // delete any existing files, since we're starting from a new version
                DirectoryInfo di = new DirectoryInfo(localUpdateLocation);
                // Clearing the folder deletes package.xml as well, which is why the version is
                // read before this loop.
                foreach (FileInfo file in di.GetFiles())
                {
                    File.Delete(file.FullName);
                }
                
                // pop up download/install window
                DownloadProgress progress = new DownloadProgress(this, version);
                // The download is started before the modal window opens; the window is then shown
                // and this method waits for it to close.
                progress.Download();
                progress.ShowDialog();
                
                return true;
            }

            return false;
        }
    }
}
