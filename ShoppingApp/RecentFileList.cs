/*
 * Keeps a most-recent-first list of opened files, capped at a set length, and mirrors it to
 * recent_file_list.cfg in the profile's data folder. Every change rewrites the whole file through
 * SaveList, so after each change the file matches the in-memory list. The constructor either
 * creates the file or loads it, and loading rewrites the file too, dropping entries beyond the
 * cap.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Shopping.Configuration;
using System.IO;

namespace ShoppingApp
{
    /// <summary>
    /// Pairs a file path with its display name; a default instance has both fields null, which
    /// AddFile and GetRecentFileAt use to mean no entry.
    /// </summary>
    public struct RecentFileEntry
    {
        public RecentFileEntry(string f, string n)
        {
            filename = f;
            name = n;
        }

        public string Filename
        {
            get { return filename; }
        }

        public string Name
        {
            get { return name; }
        }

        private string filename;
        private string name;
    }

    public class RecentFileList
    {
        private const string RECENT_FILE_LIST_FILENAME = "recent_file_list.cfg";        

        public RecentFileList(int l)
        {
            length = l;
            recent_file_list = new List<RecentFileEntry>();
            recent_file_path = ShoppingProfile.DataLocation + @"\" + RECENT_FILE_LIST_FILENAME;
            if (File.Exists(recent_file_path) == false)
            {
                // The stream is closed at once so that SaveList can open the file, and SaveList
                // then writes an empty recentFileList root.
                FileStream stream = File.Create(recent_file_path);
                stream.Close();
                SaveList();
            }
            else
            {
                LoadList();
            }
        }

        private void LoadList()
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(recent_file_path);

            XmlNodeList nodes = xml.SelectNodes("recentFileList");            
            if (nodes.Count > 0)
            {
                XmlNode node = nodes[0];
                XmlNodeList recent_file_list_nodes = node.SelectNodes("//recentFileEntry");
                for (int i=0; i<recent_file_list_nodes.Count; i++)
                {
                    // Stops at the cap, so a file holding more entries than Length is trimmed when
                    // SaveList rewrites it below.
                    if (i == this.Length)
                    {
                        break;
                    }
                    XmlNode recent_file = recent_file_list_nodes[i];
                    // An entry missing either attribute throws a NullReferenceException here.
                    string filename = recent_file.Attributes["filename"].Value;
                    string name = recent_file.Attributes["name"].Value;
                    recent_file_list.Add(new RecentFileEntry(filename, name));
                }
            }
            SaveList();
        }

        private void SaveList()
        {
            XmlDocument xml = new XmlDocument();
            XmlElement element = xml.CreateElement("recentFileList");

            foreach (RecentFileEntry recent_file in recent_file_list)
            {
                XmlElement recent_element = xml.CreateElement("recentFileEntry");

                XmlAttribute filename_attribute = xml.CreateAttribute("filename");
                filename_attribute.Value = recent_file.Filename;

                XmlAttribute name_attribute = xml.CreateAttribute("name");
                name_attribute.Value = recent_file.Name;

                recent_element.Attributes.Append(filename_attribute);
                recent_element.Attributes.Append(name_attribute);

                element.AppendChild(recent_element);
            }

            xml.AppendChild(element);
            xml.Save(recent_file_path);
        }

        public void AddFile(string filename, string name)
        {
            RecentFileEntry file = new RecentFileEntry();
            foreach(RecentFileEntry entry in recent_file_list)
            {
                if (entry.Filename.Equals(filename) == true)
                {
                    file = entry;
                    break;
                }
            }

            // The default entry's null Filename marks no match; a matching entry is moved to the
            // front rather than added a second time.
            if (file.Filename == null)
            {
                recent_file_list.Insert(0, new RecentFileEntry(filename, name));
            }
            else
            {
                recent_file_list.Remove(file);
                recent_file_list.Insert(0, file);
            }

            // Example: with Length 4 and entries a b c d, adding e gives e a b c d, and
            // RemoveAt(4) drops d, the oldest. Only one entry is dropped per call.
            if (recent_file_list.Count > this.Length)
            {
                recent_file_list.RemoveAt(this.Length);
            }
            SaveList();
        }

        public void RemoveFilename(string filename)
        {
            // String Equals is an ordinal, case-sensitive comparison, so paths that differ only in
            // case count as different files.
            foreach (RecentFileEntry entry in recent_file_list)
            {
                if (entry.Filename.Equals(filename) == true)
                {
                    recent_file_list.Remove(entry);
                    // Leaving the loop right after Remove avoids the exception that a List
                    // enumerator throws once the list has changed.
                    break;
                }
            }
            SaveList();
        }

        public RecentFileEntry GetRecentFileAt(int index)
        {
            if (index >= 0 && index < recent_file_list.Count)
            {
                return recent_file_list[index];
            }
            // An out-of-range index yields the default entry, whose Filename and Name are null.
            return new RecentFileEntry();
        }

        public int RecentFileCount
        {
            get { return recent_file_list.Count; }
        }

        public int Length
        {
            get { return length; }
            set { this.length = value; }
        }

        private int length;
        private List<RecentFileEntry> recent_file_list;
        private string recent_file_path;
    }
}
