/*
 * Decides whether an update is pending. A marker file named update in an updates folder beside the
 * running assembly returns true at once; otherwise the installed version is read from update.xml
 * in the all-users profile, and the published update feed is downloaded and scanned for version
 * attributes on its updates elements.
 */
using Shopping.Configuration;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;

namespace ShoppingApp
{
    class Updater
    {        
        /// <summary>
        /// Returns the version attribute of the root update element, falling back to an empty
        /// string when the file, the element or the attribute is missing.
        /// </summary>
        private string GetCurrentVersion()
        {
            string pathname = Path.Combine(ShoppingProfile.AllUsersLocation, "update.xml");            
            if (File.Exists(pathname) == true)
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(pathname);

                XmlNode node = xml.SelectSingleNode("update");
                if (node != null)
                {
                    XmlAttribute attribute = node.Attributes["version"];
                    if (attribute != null)
                    {
                        return attribute.Value;
                    }
                }
            }
            return "";
        }

        public bool IsUpdateAvailable()
        {
            FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
            string updatePath = Path.Combine(info.DirectoryName, "updates");
            if (File.Exists(Path.Combine(updatePath, "update")) == true)
            {
                // Ask the user to restart the program to run the update
                return true;
            }

            string current_version = GetCurrentVersion();

            string url = "http://updates.example/updates/updates.xml";
            XmlDocument xml = new XmlDocument();
            XmlReaderSettings settings = new XmlReaderSettings();
            // With Ignore set, a feed that carries a DOCTYPE loads without the DTD being processed
            // instead of throwing.
            settings.DtdProcessing = DtdProcessing.Ignore;
            // Network or parse failures throw out of this method, since nothing here catches them.
            using (XmlReader reader = XmlReader.Create(url, settings))
            {
                xml.Load(reader);
            }

            XmlNodeList nodes = xml.SelectNodes("//updates");
            foreach (XmlNode node in nodes)
            {
                XmlAttribute attribute = node.Attributes["version"];
                if (attribute != null)
                {
                    string latest_version = attribute.Value;
                }
            }
            return false;
        }
    }
}
