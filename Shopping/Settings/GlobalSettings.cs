/*
 * Keeps the program's settings in static fields behind static properties and saves them to, or
 * loads them from, an XML file whose root element is settings. LoadSettings fills the fields from
 * that file, or calls SaveSettings to write the current defaults when the file is missing.
 * SaveSettings always rebuilds the whole document from the current property values, so each save
 * writes every persisted setting. BackupSettings and RestoreSettings take a snapshot of most
 * settings and later put it back. A second data file location is held as pending until
 * SavePendingItems commits it and saves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace Shopping.Settings
{
    /// <summary>
    /// All state and members are static, so every caller in the process reads and writes the same
    /// values; an instance of this class carries nothing of its own.
    /// </summary>
    public class GlobalSettings
    {
        /// <summary>
        /// Held only for the running process: SaveSettings never writes it and LoadSettings never
        /// reads it, so it always starts as false.
        /// </summary>
        private static bool EVENT_CONSOLE_MODE = false;

        /// <summary>
        /// Has no setter and is not persisted, so it can only be changed here.
        /// </summary>
        private static string EXTENSION = "lst";

        /// <summary>
        /// Computed once, when the class is first used, from ShoppingProfile.SettingsLocation; the
        /// field keeps this path even if that value changes later. Both LoadSettings and
        /// SaveSettings use it.
        /// </summary>
        private static string GLOBAL_SETTINGS_FILE = Path.Combine(Shopping.Configuration.ShoppingProfile.SettingsLocation, "settings.cfg");
        
        /// <summary>
        /// Exposed read-only through AppName and Version and never written to the settings file.
        /// </summary>
        private static string APPNAME = "ListIt 2010";
        private static string VERSION = "Version 2.0";

        /// <summary>
        /// Default data file path, combined once at type initialization; LoadSettings replaces it
        /// when the file has a dataFileLocation element.
        /// </summary>
        private static string DATA_FILE_LOCATION = Path.Combine(Shopping.Configuration.ShoppingProfile.DataLocation, "shopping.dat");
        /// <summary>
        /// Starts equal to DATA_FILE_LOCATION, so PendingDataItems is false until someone assigns
        /// PendingDataFileLocation.
        /// </summary>
        private static string PENDING_DATA_FILE_LOCATION = DATA_FILE_LOCATION;

        private static bool PROMPT_ON_CLOSE = true;

        private static bool AUTO_SAVE = true;

        /// <summary>
        /// Default of 4; LoadSettings stores whatever integer the file holds, with no range check
        /// here.
        /// </summary>
        private static int RECENT_FILE_LENGTH = 4;

        private static string DEFAULT_SAVE_FOLDER = "";

        private static bool LOAD_RECENT_FILE = true;

        public static bool EventConsoleMode
        {
            get { return EVENT_CONSOLE_MODE; }
            set { EVENT_CONSOLE_MODE = value; }
        }

        public static string Extension { get { return EXTENSION; } }

        // Backup tracking variables
        private static string OLD_DATA_FILE_LOCATION = DataFileLocation;
        /// <summary>
        /// Static initializers run in textual order, so each OLD_ field must stay declared below
        /// the field its property reads. Here every source field is declared above, so the snapshot
        /// starts as the built-in defaults and not as false, 0 or null.
        /// </summary>
        private static bool OLD_PROMPT_ON_CLOSE = PromptOnClose;
        private static bool OLD_AUTO_SAVE = AutoSave;
        private static int OLD_RECENT_FILE_LENGTH = RecentFileLength;
        private static string OLD_DEFAULT_SAVE_FOLDER = DefaultSaveFolder;
        private static bool OLD_LOAD_RECENT_FILE = LoadRecentFile;

        /// <summary>
        /// Copies the current value of each backed-up setting into its OLD_ field and overwrites
        /// any earlier snapshot. Window position and size, splitter positions, section visibility,
        /// LastUpdateCheck, PendingDataFileLocation and EventConsoleMode are not part of the
        /// snapshot.
        /// </summary>
        public static void BackupSettings()
        {
            OLD_DATA_FILE_LOCATION = DataFileLocation;
            OLD_PROMPT_ON_CLOSE = PromptOnClose;
            OLD_AUTO_SAVE = AutoSave;
            OLD_RECENT_FILE_LENGTH = RecentFileLength;
            OLD_DEFAULT_SAVE_FOLDER = DefaultSaveFolder;
            OLD_LOAD_RECENT_FILE = LoadRecentFile;
            OLD_TITLE_COLOR = TitleColor;
            OLD_CATEGORY_COLOR = CategoryColor;
            OLD_ITEM_COLOR = ItemColor;
            OLD_NOTES_COLOR = NotesColor;
            OLD_TITLE_FONT = TitleFont;
            OLD_CATEGORY_FONT = CategoryFont;
            OLD_ITEM_FONT = ItemFont;
            OLD_NOTES_FONT = NotesFont;
            OLD_DEFAULT_LIST_ITEM_QUANTITY = DefaultListItemQuantity;
            OLD_DEFAULT_LIST_ITEM_CATEGORY = DefaultListItemCategory;
            OLD_PRINT_CHECKBOXES = PrintCheckboxes;
            OLD_PRINT_COLUMNS = PrintColumns;
            OLD_AUTOMATIC_UPDATE_CHECKING = AutomaticUpdateChecking;
        }

        /// <summary>
        /// Reassigns every field that BackupSettings copies, through the public setters. It only
        /// changes memory: the settings file stays as it is until SaveSettings runs. If
        /// BackupSettings was never called, this restores the values the fields had at type
        /// initialization.
        /// </summary>
        public static void RestoreSettings()
        {
            DataFileLocation = OLD_DATA_FILE_LOCATION;
            PromptOnClose = OLD_PROMPT_ON_CLOSE;
            AutoSave = OLD_AUTO_SAVE;
            RecentFileLength = OLD_RECENT_FILE_LENGTH;
            DefaultSaveFolder = OLD_DEFAULT_SAVE_FOLDER;
            LoadRecentFile = OLD_LOAD_RECENT_FILE;
            TitleColor = OLD_TITLE_COLOR;
            CategoryColor = OLD_CATEGORY_COLOR;
            ItemColor = OLD_ITEM_COLOR;
            NotesColor = OLD_NOTES_COLOR;
            TitleFont = OLD_TITLE_FONT;
            CategoryFont = OLD_CATEGORY_FONT;
            ItemFont = OLD_ITEM_FONT;
            NotesFont = OLD_NOTES_FONT;
            DefaultListItemQuantity = OLD_DEFAULT_LIST_ITEM_QUANTITY;
            DefaultListItemCategory = OLD_DEFAULT_LIST_ITEM_CATEGORY;
            PrintCheckboxes = OLD_PRINT_CHECKBOXES;
            PrintColumns = OLD_PRINT_COLUMNS;
            AutomaticUpdateChecking = OLD_AUTOMATIC_UPDATE_CHECKING;
        }

        /// <summary>
        /// Reads settings.cfg and overwrites only the settings whose elements are present, so a
        /// file that lacks an element leaves that setting at its current value. Because each read
        /// goes through the property setters, the Left and Top checks apply here as well.
        /// </summary>
        public static void LoadSettings()
        {
            // With no file, the else branch writes the current in-memory values, so the next call
            // finds a complete file.
            if (File.Exists(GLOBAL_SETTINGS_FILE))
            {
                XmlDocument settingsDoc = new XmlDocument();
                // XmlDocument.Load throws on malformed XML, and nothing here catches it, so the
                // exception goes to the caller.
                settingsDoc.Load(GLOBAL_SETTINGS_FILE);
                // Looks for a child of the document node, so the root element must be named
                // settings; any other root leaves every setting unchanged.
                XmlNode settingsElement = settingsDoc.SelectSingleNode("settings");
                if (settingsElement != null)
                {

#region GENERAL_SETTINGS

                    // Load prompt on close
                    XmlNode promptOnCloseElement = settingsElement.SelectSingleNode("//promptOnClose");
                    // A path that starts with // searches the whole document from the root, not
                    // just below settingsElement, and the first match in document order wins. The
                    // same holds for every // lookup below, including the ones made from
                    // listItemElement, guiSettingsElement and listStyleElement.
                    if(promptOnCloseElement != null)
                    {
                        // bool.TryParse ignores case, so the "True" or "False" that SaveSettings
                        // writes reads back as the same value.
                        bool val = PromptOnClose;
                        bool.TryParse(promptOnCloseElement.InnerText, out val);
                        PromptOnClose = val;
                    }

                    // Load auto save settings
                    XmlNode autoSaveElement = settingsElement.SelectSingleNode("//autoSave");
                    if (autoSaveElement != null)
                    {
                        bool val = AutoSave;
                        bool.TryParse(autoSaveElement.InnerText, out val);
                        AutoSave = val;
                    }

                    // Load recent file length settings
                    XmlNode recentFileLengthElement = settingsElement.SelectSingleNode("//recentFileLength");
                    if (recentFileLengthElement != null)
                    {
                        // For example, <recentFileLength>6</recentFileLength> gives 6 through
                        // int.TryParse.
                        int val = RecentFileLength;
                        int.TryParse(recentFileLengthElement.InnerText, out val);
                        RecentFileLength = val;
                    }

                    // Load default save folder
                    XmlNode defaultSaveFolderElement = settingsElement.SelectSingleNode("//defaultSaveFolder");
                    // The folder is applied only if it exists on disk when settings load;
                    // otherwise DefaultSaveFolder keeps its current value.
                    if (defaultSaveFolderElement != null && Directory.Exists(defaultSaveFolderElement.InnerText))
                    {
                        DefaultSaveFolder = defaultSaveFolderElement.InnerText;
                    }

                    // Load recent file setting
                    XmlNode loadRecentFileElement = settingsElement.SelectSingleNode("//loadRecentFile");
                    if (loadRecentFileElement != null)
                    {
                        bool val = LoadRecentFile;
                        bool.TryParse(loadRecentFileElement.InnerText, out val);
                        LoadRecentFile = val;
                    }

                    // Load the data file
                    XmlNode dataFileLocationElement = settingsElement.SelectSingleNode("//dataFileLocation");
                    if (dataFileLocationElement != null)
                    {
                        // DataFileLocation and PendingDataFileLocation both get the file's value,
                        // so PendingDataItems is false right after a load.
                        DataFileLocation = dataFileLocationElement.InnerText;
                        PendingDataFileLocation = DataFileLocation;
                    }

#endregion

                    // Load the List Style Settings
                    XmlNode listStyleElement = settingsElement.SelectSingleNode("//listStyle");
                    if (listStyleElement != null)
                    {
                        // LoadListStyle expects all four style elements, each with a color and a
                        // font child, in the full layout that SaveSettings writes; a partial
                        // listStyle makes a lookup return null, and the member access on it
                        // throws.
                        LoadListStyle(listStyleElement);
                    }

#region LIST_ITEM_SETTINGS

                    // Load the List Item settings
                    XmlNode listItemElement = settingsElement.SelectSingleNode("//listItem");

                    // Default List Item Quantity Settings
                    if (listItemElement != null)
                    {
                        // Because of the // prefix, this finds a defaultQuantity element anywhere
                        // in the document. The text is stored as read, and SaveSettings trims it
                        // only when writing.
                        XmlNode defaultQuantityElement = listItemElement.SelectSingleNode("//defaultQuantity");
                        if (defaultQuantityElement != null)
                        {
                            DefaultListItemQuantity = defaultQuantityElement.InnerText;
                        }

                        XmlNode defaultCategoryElement = listItemElement.SelectSingleNode("//defaultCategory");
                        if (defaultCategoryElement != null)
                        {
                            DefaultListItemCategory = defaultCategoryElement.InnerText;
                        }
                    }

#endregion

                    // Load the printCheckboxes value
                    XmlNode printCheckboxesElement = settingsElement.SelectSingleNode("//printCheckboxes");
                    if (printCheckboxesElement != null)
                    {
                        bool val = PrintCheckboxes;
                        bool.TryParse(printCheckboxesElement.InnerText, out val);
                        PrintCheckboxes = val;
                    }

                    // Load the printColumns value
                    XmlNode printColumnsElement = settingsElement.SelectSingleNode("//printColumns");
                    if (printColumnsElement != null)
                    {
                        bool val = PrintColumns;
                        bool.TryParse(printColumnsElement.InnerText, out val);
                        PrintColumns = val;
                    }

#region GUI_SETTINGS
                    // Load gui settings
                    XmlNode guiSettingsElement = settingsElement.SelectSingleNode("//guiSettings");

                    // Load the Splitter sizes
                    if (guiSettingsElement != null)
                    {
                        XmlNode mainSplitterElement = guiSettingsElement.SelectSingleNode("//mainSplitter");
                        // Splitter positions are stored as a pos attribute, as in <mainSplitter
                        // pos="250"/>, and an element without that attribute is skipped.
                        if (mainSplitterElement != null && mainSplitterElement.Attributes["pos"] != null)
                        {
                            int val = MainSplitterPos;
                            int.TryParse(mainSplitterElement.Attributes["pos"].Value, out val);
                            MainSplitterPos = val;
                        }

                        XmlNode leftSplitterElement = guiSettingsElement.SelectSingleNode("//leftSplitter");
                        if (leftSplitterElement != null && leftSplitterElement.Attributes["pos"] != null)
                        {
                            int val = LeftSplitterPos;
                            int.TryParse(leftSplitterElement.Attributes["pos"].Value, out val);
                            LeftSplitterPos = val;
                        }

                        // Load the window position and size
                        XmlNode windowElement = guiSettingsElement.SelectSingleNode("//window");
                        // The itemSection and categorySection lookups are nested in this block, so
                        // they run only when a window element exists. SaveSettings writes both as
                        // children of window, and the // path finds them there.
                        if (windowElement != null)
                        {
                            if (windowElement.Attributes["left"] != null)
                            {
                                // Left goes through its setter, which ignores values outside the
                                // primary screen's width, so an out-of-range stored position
                                // leaves the previous Left in place.
                                int val = Left;
                                int.TryParse(windowElement.Attributes["left"].Value, out val);
                                Left = val;
                            }

                            if (windowElement.Attributes["top"] != null)
                            {
                                int val = Top;
                                int.TryParse(windowElement.Attributes["top"].Value, out val);
                                Top = val;
                            }

                            if (windowElement.Attributes["width"] != null)
                            {
                                int val = Width;
                                int.TryParse(windowElement.Attributes["width"].Value, out val);
                                Width = val;
                            }

                            if (windowElement.Attributes["height"] != null)
                            {
                                int val = Height;
                                int.TryParse(windowElement.Attributes["height"].Value, out val);
                                Height = val;
                            }

                            if (windowElement.Attributes["maximized"] != null)
                            {
                                bool val = Maximized;
                                bool.TryParse(windowElement.Attributes["maximized"].Value, out val);
                                Maximized = val;
                            }

                            // Load the visibility of the item section
                            XmlNode itemSectionElement = guiSettingsElement.SelectSingleNode("//itemSection");
                            // Section visibility is the visible attribute, such as <itemSection
                            // visible="False"/>.
                            if (itemSectionElement != null && itemSectionElement.Attributes["visible"] != null)
                            {
                                bool val = ItemSectionVisible;
                                bool.TryParse(itemSectionElement.Attributes["visible"].Value, out val);
                                ItemSectionVisible = val;
                            }

                            // Load the visibility of the category section
                            XmlNode categorySectionElement = guiSettingsElement.SelectSingleNode("//categorySection");
                            if (categorySectionElement != null && categorySectionElement.Attributes["visible"] != null)
                            {
                                bool val = CategorySectionVisible;
                                bool.TryParse(categorySectionElement.Attributes["visible"].Value, out val);
                                CategorySectionVisible = val;
                            }
                        }
                    }
#endregion

                    // Load automatic update checking
                    XmlNode autoUpdateCheckingElement = settingsElement.SelectSingleNode("//automaticUpdateChecking");
                    if (autoUpdateCheckingElement != null)
                    {
                        bool val = AutomaticUpdateChecking;
                        bool.TryParse(autoUpdateCheckingElement.InnerText, out val);
                        AutomaticUpdateChecking = val;
                    }

                    // Load last update check
                    XmlNode lastUpdateCheckElement = settingsElement.SelectSingleNode("//lastUpdateCheck");
                    if (lastUpdateCheckElement != null)
                    {
                        // SaveSettings writes the DateTime with ToString() in the current culture,
                        // and DateTime.TryParse also uses the current culture, so the value reads
                        // back to the second while the culture is unchanged.
                        DateTime val = LastUpdateCheck;
                        DateTime.TryParse(lastUpdateCheckElement.InnerText, out val);
                        LastUpdateCheck = val;
                    }
                }
            }
            else
            {
                // Writes the current values, which on first run are the built-in defaults, and
                // creates the file.
                SaveSettings();
            }
        }

        /// <summary>
        /// Passes the private backing fields by ref, so LoadColor and LoadFont assign them directly
        /// and bypass the public setters. Every style element uses the same color and font child
        /// layout.
        /// </summary>
        private static void LoadListStyle(XmlNode listStyleElement)
        {
            XmlNode titleStyleElement = listStyleElement.SelectSingleNode("//titleStyle");
            LoadColor(titleStyleElement, ref titleColor);
            LoadFont(titleStyleElement, ref titleFont);

            XmlNode categoryStyleElement = listStyleElement.SelectSingleNode("//categoryStyle");
            LoadColor(categoryStyleElement, ref categoryColor);
            LoadFont(categoryStyleElement, ref categoryFont);

            XmlNode itemStyleElement = listStyleElement.SelectSingleNode("//itemStyle");
            LoadColor(itemStyleElement, ref itemColor);
            LoadFont(itemStyleElement, ref itemFont);

            XmlNode notesStyleElement = listStyleElement.SelectSingleNode("//notesStyle");
            LoadColor(notesStyleElement, ref notesColor);
            LoadFont(notesStyleElement, ref notesFont);
        }

        /// <summary>
        /// Expects styleElement to have a color child holding r, g and b children; if any of these
        /// nodes is missing, the member access on the null lookup result throws. The result
        /// replaces color through the ref parameter.
        /// </summary>
        private static void LoadColor(XmlNode styleElement, ref Color color)
        {
            XmlNode colorElement = styleElement.SelectSingleNode("color");

            int r = 0;
            int g = 0;
            int b = 0;

            XmlNode redElement = colorElement.SelectSingleNode("r");
            int.TryParse(redElement.InnerText, out r);

            XmlNode greenElement = colorElement.SelectSingleNode("g");
            int.TryParse(greenElement.InnerText, out g);

            XmlNode blueElement = colorElement.SelectSingleNode("b");
            int.TryParse(blueElement.InnerText, out b);

            // The three-argument FromArgb sets alpha to 255 and throws ArgumentException for a
            // component outside 0 to 255. For example, r 0, g 0, b 139 gives the opaque color that
            // Color.DarkBlue also has.
            color = Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Expects a font child with bold, italic, underline, strikeout and size attributes and a
        /// name child; reading .Value on a missing attribute or InnerText on a missing name throws.
        /// The new Font replaces the referenced field.
        /// </summary>
        private static void LoadFont(XmlNode styleElement, ref Font font)
        {
            XmlNode fontElement = styleElement.SelectSingleNode("font");

            bool bold = false;
            bool italic = false;
            bool underline = false;
            bool strikeout = false;
            float size = 0.0f;
            string fontName = "";

            bool.TryParse(fontElement.Attributes["bold"].Value, out bold);
            bool.TryParse(fontElement.Attributes["italic"].Value, out italic);
            bool.TryParse(fontElement.Attributes["underline"].Value, out underline);
            bool.TryParse(fontElement.Attributes["strikeout"].Value, out strikeout);
            // SaveFont writes the size with the current culture's number format, and
            // float.TryParse reads it with the same culture, so a size such as 8.25 round-trips
            // while the culture is unchanged.
            float.TryParse(fontElement.Attributes["size"].Value, out size);

            XmlNode fontNameElement = fontElement.SelectSingleNode("name");
            fontName = fontNameElement.InnerText;
            
            // Each true flag is ORed into the style, so bold="True" with underline="True" gives
            // FontStyle.Bold | FontStyle.Underline.
            FontStyle style = FontStyle.Regular;
            if(bold)
                style |= FontStyle.Bold;
            if(italic)
                style |= FontStyle.Italic;
            if(underline)
                style |= FontStyle.Underline;
            if(strikeout)
                style |= FontStyle.Strikeout;
            // This constructor measures size in points, like the default font constructors below,
            // so sizes round-trip in the same unit.
            font = new Font(fontName, size, style);
        }

        /// <summary>
        /// Builds a new document in memory with one child element per setting under a single
        /// settings root, then writes it over the settings file. Values are written with string
        /// concatenation, so the text is each value's ToString() in the current culture.
        /// </summary>
        public static void SaveSettings()
        {
            XmlDocument settingsDoc = new XmlDocument();
            XmlElement settingsElement = settingsDoc.CreateElement("settings");

#region GENERAL_SETTINGS

            // Save prompt on close
            XmlElement promptOnCloseElement = settingsDoc.CreateElement("promptOnClose");
            // Concatenating a bool gives "True" or "False", which bool.TryParse in LoadSettings
            // reads back.
            XmlNode promptOnCloseText = settingsDoc.CreateTextNode("" + PromptOnClose);
            promptOnCloseElement.AppendChild(promptOnCloseText);
            settingsElement.AppendChild(promptOnCloseElement);

            // Save auto save value
            XmlElement autoSaveElement = settingsDoc.CreateElement("autoSave");
            XmlNode autoSaveText = settingsDoc.CreateTextNode("" + AutoSave);
            autoSaveElement.AppendChild(autoSaveText);
            settingsElement.AppendChild(autoSaveElement);

            // Save recent file length
            XmlElement recentFileLengthElement = settingsDoc.CreateElement("recentFileLength");
            XmlNode recentFileLengthText = settingsDoc.CreateTextNode("" + RecentFileLength);
            recentFileLengthElement.AppendChild(recentFileLengthText);
            settingsElement.AppendChild(recentFileLengthElement);

            // Save default save folder
            XmlElement defaultSaveFolderElement = settingsDoc.CreateElement("defaultSaveFolder");
            // A null folder is written as empty text, so the element is always present.
            XmlNode defaultSaveFolderText = settingsDoc.CreateTextNode((DefaultSaveFolder == null) ? "" : DefaultSaveFolder);
            defaultSaveFolderElement.AppendChild(defaultSaveFolderText);
            settingsElement.AppendChild(defaultSaveFolderElement);

            // Save load recent file setting
            XmlElement loadRecentFileElement = settingsDoc.CreateElement("loadRecentFile");
            XmlNode loadRecentFileText = settingsDoc.CreateTextNode("" + LoadRecentFile);
            loadRecentFileElement.AppendChild(loadRecentFileText);
            settingsElement.AppendChild(loadRecentFileElement);

            // Save the default shopping list location
            XmlElement dataFileLocationElement = settingsDoc.CreateElement("dataFileLocation");
            XmlNode dataFileLocationText = settingsDoc.CreateTextNode((DataFileLocation == null) ? "" : DataFileLocation);
            dataFileLocationElement.AppendChild(dataFileLocationText);
            settingsElement.AppendChild(dataFileLocationElement);

#endregion

            // Save List Style Settings
            XmlElement listStyleElement = settingsDoc.CreateElement("listStyle");

            // Each style element gets a color child and then a font child. LoadColor and LoadFont
            // find the two by child name, not by position.
            XmlElement titleStyleElement = settingsDoc.CreateElement("titleStyle");
            SaveColor(titleStyleElement, TitleColor);
            SaveFont(titleStyleElement, TitleFont);
            listStyleElement.AppendChild(titleStyleElement);

            XmlElement categoryStyleElement = settingsDoc.CreateElement("categoryStyle");
            SaveColor(categoryStyleElement, CategoryColor);
            SaveFont(categoryStyleElement, CategoryFont);
            listStyleElement.AppendChild(categoryStyleElement);

            XmlElement itemStyleElement = settingsDoc.CreateElement("itemStyle");
            SaveColor(itemStyleElement, ItemColor);
            SaveFont(itemStyleElement, ItemFont);
            listStyleElement.AppendChild(itemStyleElement);

            XmlElement notesStyleElement = settingsDoc.CreateElement("notesStyle");
            SaveColor(notesStyleElement, NotesColor);
            SaveFont(notesStyleElement, NotesFont);
            listStyleElement.AppendChild(notesStyleElement);

            settingsElement.AppendChild(listStyleElement);

#region LIST_ITEM_SETTINGS

            // Save the List Item settings
            XmlElement listItemElement = settingsDoc.CreateElement("listItem");

            // Save the default List Item Quantity
            XmlElement defaultQuantityElement = settingsDoc.CreateElement("defaultQuantity");
            // Trim is called on the property value, so DefaultListItemQuantity and
            // DefaultListItemCategory must not be null when saving. Surrounding spaces are removed
            // only in the saved file, not in memory.
            XmlNode defaultQuantityText = settingsDoc.CreateTextNode(DefaultListItemQuantity.Trim());
            defaultQuantityElement.AppendChild(defaultQuantityText);
            listItemElement.AppendChild(defaultQuantityElement);

            // Save the default List Item Category
            XmlElement defaultCategoryElement = settingsDoc.CreateElement("defaultCategory");
            XmlNode defaultCategoryText = settingsDoc.CreateTextNode(DefaultListItemCategory.Trim());
            defaultCategoryElement.AppendChild(defaultCategoryText);
            listItemElement.AppendChild(defaultCategoryElement);

            settingsElement.AppendChild(listItemElement);

#endregion

            // Save the printCheckboxes value
            XmlElement printCheckboxesElement = settingsDoc.CreateElement("printCheckboxes");
            XmlNode printCheckboxesText = settingsDoc.CreateTextNode("" + PrintCheckboxes);
            printCheckboxesElement.AppendChild(printCheckboxesText);
            settingsElement.AppendChild(printCheckboxesElement);

            // Save the printColumns value
            XmlElement printColumnsElement = settingsDoc.CreateElement("printColumns");
            XmlNode printColumnsText = settingsDoc.CreateTextNode("" + PrintColumns);
            printColumnsElement.AppendChild(printColumnsText);
            settingsElement.AppendChild(printColumnsElement);

#region GUI_SETTINGS
            // save gui settings
            XmlElement guiSettingsElement = settingsDoc.CreateElement("guiSettings");

            // Save the Splitter sizes
            XmlElement mainSplitterElement = settingsDoc.CreateElement("mainSplitter");
            // GUI values are stored as attributes and not as text nodes, matching the Attributes
            // lookups in LoadSettings.
            XmlAttribute mainSplitterPosAttribute = settingsDoc.CreateAttribute("pos");
            mainSplitterPosAttribute.Value = "" + MainSplitterPos;
            mainSplitterElement.Attributes.Append(mainSplitterPosAttribute);
            guiSettingsElement.AppendChild(mainSplitterElement);

            XmlElement leftSplitterElement = settingsDoc.CreateElement("leftSplitter");
            XmlAttribute leftSplitterPosAttribute = settingsDoc.CreateAttribute("pos");
            leftSplitterPosAttribute.Value = "" + LeftSplitterPos;
            leftSplitterElement.Attributes.Append(leftSplitterPosAttribute);
            guiSettingsElement.AppendChild(leftSplitterElement);

            // Save the window position and size
            XmlElement windowElement = settingsDoc.CreateElement("window");
            XmlAttribute windowLeftAttribute = settingsDoc.CreateAttribute("left");
            windowLeftAttribute.Value = "" + Left;
            windowElement.Attributes.Append(windowLeftAttribute);
                   
            XmlAttribute windowTopAttribute = settingsDoc.CreateAttribute("top");
            windowTopAttribute.Value = "" + Top;
            windowElement.Attributes.Append(windowTopAttribute);

            XmlAttribute windowWidthAttribute = settingsDoc.CreateAttribute("width");
            windowWidthAttribute.Value = "" + Width;
            windowElement.Attributes.Append(windowWidthAttribute);

            XmlAttribute windowHeightAttribute = settingsDoc.CreateAttribute("height");
            windowHeightAttribute.Value = "" + Height;
            windowElement.Attributes.Append(windowHeightAttribute);

            XmlAttribute windowMaximizedAttribute = settingsDoc.CreateAttribute("maximized");
            windowMaximizedAttribute.Value = "" + Maximized;
            windowElement.Attributes.Append(windowMaximizedAttribute);

            // Save the visibility of the item section
            XmlElement itemSectionElement = settingsDoc.CreateElement("itemSection");
            XmlAttribute itemSectionVisibleAttribute = settingsDoc.CreateAttribute("visible");
            itemSectionVisibleAttribute.Value = "" + ItemSectionVisible;
            itemSectionElement.Attributes.Append(itemSectionVisibleAttribute);
            // itemSection and categorySection go inside window, and window is appended to
            // guiSettings only after both children are added.
            windowElement.AppendChild(itemSectionElement);

            // Save the visibility of the category section
            XmlElement categorySectionElement = settingsDoc.CreateElement("categorySection");
            XmlAttribute categorySectionVisibleAttribute = settingsDoc.CreateAttribute("visible");
            categorySectionVisibleAttribute.Value = "" + CategorySectionVisible;
            categorySectionElement.Attributes.Append(categorySectionVisibleAttribute);
            windowElement.AppendChild(categorySectionElement);

            // Append the window element to guiSettings
            guiSettingsElement.AppendChild(windowElement);

            // Append the guiSettings element to settings
            settingsElement.AppendChild(guiSettingsElement);
#endregion

            // Save automatic update checking
            XmlElement autoUpdateCheckingElement = settingsDoc.CreateElement("automaticUpdateChecking");
            XmlNode autoUpdateCheckingText = settingsDoc.CreateTextNode("" + AutomaticUpdateChecking);
            autoUpdateCheckingElement.AppendChild(autoUpdateCheckingText);
            settingsElement.AppendChild(autoUpdateCheckingElement);

            // Save last update check
            XmlElement lastUpdateCheckElement = settingsDoc.CreateElement("lastUpdateCheck");
            // A DateTime turns into text with ToString() in the current culture, which drops
            // fractions of a second.
            XmlNode lastUpdateCheckText = settingsDoc.CreateTextNode("" + LastUpdateCheck);
            lastUpdateCheckElement.AppendChild(lastUpdateCheckText);
            settingsElement.AppendChild(lastUpdateCheckElement);

            // The root is attached only after all children are built, so the document has exactly
            // one root element, settings.
            settingsDoc.AppendChild(settingsElement);

            // Overwrites the whole file; only the elements built above survive a save.
            settingsDoc.Save(GLOBAL_SETTINGS_FILE);
        }

        /// <summary>
        /// Creates the nodes through parent.OwnerDocument because nodes must belong to the document
        /// they are appended to. Alpha is not written, so a translucent color loads back opaque;
        /// for example, Color.DarkBlue is saved as r 0, g 0, b 139.
        /// </summary>
        private static void SaveColor(XmlElement parent, Color color)
        {
            XmlDocument doc = parent.OwnerDocument;

            XmlElement colorElement = doc.CreateElement("color");

            // save the red
            XmlElement redElement = doc.CreateElement("r");
            XmlNode redText = doc.CreateTextNode("" + color.R);
            redElement.AppendChild(redText);
            colorElement.AppendChild(redElement);

            // save the green
            XmlElement greenElement = doc.CreateElement("g");
            XmlNode greenText = doc.CreateTextNode("" + color.G);
            greenElement.AppendChild(greenText);
            colorElement.AppendChild(greenElement);

            // save the blue
            XmlElement blueElement = doc.CreateElement("b");
            XmlNode blueText = doc.CreateTextNode("" + color.B);
            blueElement.AppendChild(blueText);
            colorElement.AppendChild(blueElement);

            parent.AppendChild(colorElement);
        }

        /// <summary>
        /// Writes the style flags and size as attributes and the family name as a child element,
        /// the layout LoadFont reads. For example, the default title font is saved with bold,
        /// italic and strikeout False, underline True and size 16.
        /// </summary>
        private static void SaveFont(XmlElement parent, Font font)
        {
            XmlDocument doc = parent.OwnerDocument;

            XmlElement fontElement = doc.CreateElement("font");

            XmlAttribute boldAttribute = doc.CreateAttribute("bold");
            boldAttribute.Value = "" + font.Bold;
            fontElement.Attributes.Append(boldAttribute);

            XmlAttribute italicAttribute = doc.CreateAttribute("italic");
            italicAttribute.Value = "" + font.Italic;
            fontElement.Attributes.Append(italicAttribute);

            XmlAttribute underlineAttribute = doc.CreateAttribute("underline");
            underlineAttribute.Value = "" + font.Underline;
            fontElement.Attributes.Append(underlineAttribute);

            XmlAttribute strikeoutAttribute = doc.CreateAttribute("strikeout");
            strikeoutAttribute.Value = "" + font.Strikeout;
            fontElement.Attributes.Append(strikeoutAttribute);

            XmlAttribute sizeAttribute = doc.CreateAttribute("size");
            // Font.Size is in the font's own unit; LoadFont rebuilds the font in points.
            sizeAttribute.Value = "" + font.Size;
            fontElement.Attributes.Append(sizeAttribute);

            // Save the font name
            XmlElement nameElement = doc.CreateElement("name");
            XmlNode nameText = doc.CreateTextNode(font.Name);
            nameElement.AppendChild(nameText);
            fontElement.AppendChild(nameElement);

            parent.AppendChild(fontElement);
        }

#region DATA_FILE_LOCATION

        /// <summary>
        /// Commits the pending location first and then saves, so the file records the new location.
        /// Setting PendingDataFileLocation alone persists nothing.
        /// </summary>
        public static void SavePendingItems()
        {
            DataFileLocation = PendingDataFileLocation;

            // Save the new data file location
            SaveSettings();
        }

        /// <summary>
        /// String.Equals here is an ordinal, case-sensitive comparison, so paths that differ only
        /// in letter case count as pending. PendingDataFileLocation must not be null, or the call
        /// throws.
        /// </summary>
        public static bool PendingDataItems
        {
            get
            {
                if (!PendingDataFileLocation.Equals(DataFileLocation))
                    return true;
                else
                    return false;
            }
        }

        public static string AppName { get { return APPNAME; } }
        public static string Version { get { return VERSION; } }

        public static bool PromptOnClose
        {
            get { return PROMPT_ON_CLOSE; }
            set { PROMPT_ON_CLOSE = value; }
        }

        public static bool AutoSave
        {
            get { return AUTO_SAVE; }
            set { AUTO_SAVE = value; }
        }

        public static int RecentFileLength
        {
            get { return RECENT_FILE_LENGTH; }
            set { RECENT_FILE_LENGTH = value; }
        }

        public static string DefaultSaveFolder
        {
            get { return DEFAULT_SAVE_FOLDER; }
            set { DEFAULT_SAVE_FOLDER = value; }
        }

        /// <summary>
        /// Neither setter checks the path; any string, including null, is stored as given.
        /// </summary>
        public static string DataFileLocation
        {
            get { return DATA_FILE_LOCATION; }

            set
            {
                DATA_FILE_LOCATION = value;
            }
        }

        public static bool LoadRecentFile
        {
            get { return LOAD_RECENT_FILE; }
            set { LOAD_RECENT_FILE = value; }
        }

        public static string PendingDataFileLocation
        {
            get { return PENDING_DATA_FILE_LOCATION; }

            set
            {
                PENDING_DATA_FILE_LOCATION = value;
            }
        }
#endregion

#region COLOR_AND_FONT_SETTINGS
        /// <summary>
        /// Built-in colors, exposed read-only through the Default…Color properties.
        /// </summary>
        private static Color defaultTitleColor = Color.DarkBlue;
        private static Color defaultCategoryColor = Color.DarkBlue;
        private static Color defaultItemColor = Color.Black;
        private static Color defaultNotesColor = Color.Gray;

        /// <summary>
        /// The current colors start as the defaults. Color is a value type, so later changes here
        /// leave the default fields unchanged.
        /// </summary>
        private static Color titleColor = defaultTitleColor;
        private static Color categoryColor = defaultCategoryColor;
        private static Color itemColor = defaultItemColor;
        private static Color notesColor = defaultNotesColor;

        /// <summary>
        /// Declared after the current-color fields, so the initial snapshot holds the defaults and
        /// not empty colors.
        /// </summary>
        private static Color OLD_TITLE_COLOR = TitleColor;
        private static Color OLD_CATEGORY_COLOR = CategoryColor;
        private static Color OLD_ITEM_COLOR = ItemColor;
        private static Color OLD_NOTES_COLOR = NotesColor;

        /// <summary>
        /// Each default Font is created once, when the class is first used, from the generic
        /// sans-serif family, with sizes in points.
        /// </summary>
        private static Font defaultTitleFont = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Underline);
        private static Font defaultCategoryFont = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold);
        private static Font defaultItemFont = new Font(FontFamily.GenericSansSerif, 10);
        private static Font defaultNotesFont = new Font(FontFamily.GenericSansSerif, 10);

        /// <summary>
        /// Each current font starts as the same Font instance as its default, so Default…Font and
        /// …Font return one object until one of them is assigned.
        /// </summary>
        private static Font titleFont = defaultTitleFont;
        private static Font categoryFont = defaultCategoryFont;
        private static Font itemFont = defaultItemFont;
        private static Font notesFont = defaultNotesFont;

        /// <summary>
        /// Declared after the current-font fields, so the initial snapshot references the default
        /// fonts.
        /// </summary>
        private static Font OLD_TITLE_FONT = TitleFont;
        private static Font OLD_CATEGORY_FONT = CategoryFont;
        private static Font OLD_ITEM_FONT = ItemFont;
        private static Font OLD_NOTES_FONT = NotesFont;

        public static Color DefaultTitleColor { get { return defaultTitleColor; } }
        public static Color DefaultCategoryColor { get { return defaultCategoryColor; } }
        public static Color DefaultItemColor { get { return defaultItemColor; } }
        public static Color DefaultNotesColor { get { return defaultNotesColor; } }

        public static Color TitleColor
        {
            get { return titleColor; }
            set { titleColor = value; }
        }

        public static Color CategoryColor
        {
            get { return categoryColor; }
            set { categoryColor = value; }
        }

        public static Color ItemColor
        {
            get { return itemColor; }
            set { itemColor = value; }
        }

        public static Color NotesColor
        {
            get { return notesColor; }
            set { notesColor = value; }
        }

        public static Font DefaultTitleFont { get { return defaultTitleFont; } }
        public static Font DefaultCategoryFont { get { return defaultCategoryFont; } }
        public static Font DefaultItemFont { get { return defaultItemFont; } }
        public static Font DefaultNotesFont { get { return defaultNotesFont; } }

        public static Font TitleFont
        {
            get { return titleFont; }
            set { titleFont = value; }
        }

        public static Font CategoryFont
        {
            get { return categoryFont; }
            set { categoryFont = value; }
        }

        public static Font ItemFont
        {
            get { return itemFont; }
            set { itemFont = value; }
        }

        public static Font NotesFont
        {
            get { return notesFont; }
            set { notesFont = value; }
        }
#endregion

#region LIST_ITEM_SETTINGS

        private static string DEFAULT_LIST_ITEM_QUANTITY = "1";
        /// <summary>
        /// MISC is a const and its value is fixed at compile time, so using it here works even
        /// though it is declared below.
        /// </summary>
        private static string DEFAULT_LIST_ITEM_CATEGORY = GlobalSettings.MISC; // See below MISC for actual value

        /// <summary>
        /// Public, so other code can compare against the default category name.
        /// </summary>
        public const string MISC = "Miscellaneous";

        /// <summary>
        /// Declared after the two fields they copy, so the initial snapshot is "1" and MISC.
        /// </summary>
        private static string OLD_DEFAULT_LIST_ITEM_QUANTITY = DefaultListItemQuantity;
        private static string OLD_DEFAULT_LIST_ITEM_CATEGORY = DefaultListItemCategory;

        public static string DefaultListItemQuantity
        {
            get { return DEFAULT_LIST_ITEM_QUANTITY; }
            set { DEFAULT_LIST_ITEM_QUANTITY = value; }
        }

        public static string DefaultListItemCategory
        {
            get { return DEFAULT_LIST_ITEM_CATEGORY; }
            set { DEFAULT_LIST_ITEM_CATEGORY = value; }
        }
#endregion

#region PRINTING_SETTINGS

        /// <summary>
        /// By default, checkboxes are off and columns are on; both values are persisted and
        /// included in the backup snapshot.
        /// </summary>
        private static bool PRINT_CHECKBOXES = false;
        private static bool PRINT_COLUMNS = true;

        private static bool OLD_PRINT_CHECKBOXES = PrintCheckboxes;
        private static bool OLD_PRINT_COLUMNS = PrintColumns;

        public static bool PrintCheckboxes
        {
            get { return PRINT_CHECKBOXES; }
            set { PRINT_CHECKBOXES = value; }
        }

        public static bool PrintColumns
        {
            get { return PRINT_COLUMNS; }
            set { PRINT_COLUMNS = value; }
        }
#endregion

#region GUI_SETTINGS

        /// <summary>
        /// Both splitters start at 200; nothing here checks the range.
        /// </summary>
        private static int MAIN_SPLITTER_POS = 200;
        private static int LEFT_SPLITTER_POS = 200;

        private static int LEFT = 0;
        private static int TOP = 0;
        /// <summary>
        /// Read from the primary screen once, at type initialization, so the default size is the
        /// full screen bounds at that moment.
        /// </summary>
        private static int WIDTH = Screen.PrimaryScreen.Bounds.Width; 
        private static int HEIGHT = Screen.PrimaryScreen.Bounds.Height;

        /// <summary>
        /// Starts as true, and LoadSettings replaces it from the maximized attribute.
        /// </summary>
        private static bool MAXIMIZED = true;

        private static bool ITEM_SECTION_VISIBLE = true;

        private static bool CATEGORY_SECTION_VISIBLE = true;

        public static int MainSplitterPos
        {
            get { return MAIN_SPLITTER_POS; }
            set { MAIN_SPLITTER_POS = value; }
        }

        public static int LeftSplitterPos
        {
            get { return LEFT_SPLITTER_POS; }
            set { LEFT_SPLITTER_POS = value; }
        }

        /// <summary>
        /// Keeps the old value when the new one falls outside the primary screen's width. On a
        /// 1920-pixel-wide screen, 1919 is stored, while 1920 and -8 are ignored without an error.
        /// </summary>
        public static int Left
        {
            get { return LEFT; }
            set
            {
                // Make sure this value is within the primary screen's x dimension
                if (value >= 0 &&
                    value < System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width)
                {
                    LEFT = value;
                }
            }
        }

        /// <summary>
        /// Same rule as Left, against the primary screen height: values from 0 up to the height
        /// minus one are stored, and others are dropped.
        /// </summary>
        public static int Top
        {
            get { return TOP; }
            set
            {
                // Make sure this value is within the primary screen's y dimension
                if (value >= 0 &&
                    value < System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height)
                {
                    TOP = value;
                }
            }
        }

        /// <summary>
        /// Unlike Left and Top, Width and Height accept any value, including zero or negative ones.
        /// </summary>
        public static int Width
        {
            get { return WIDTH; }
            set { WIDTH = value; }
        }

        public static int Height
        {
            get { return HEIGHT; }
            set { HEIGHT = value; }
        }

        public static bool Maximized
        {
            get { return MAXIMIZED; }
            set { MAXIMIZED = value; }
        }

        public static bool ItemSectionVisible
        {
            get { return ITEM_SECTION_VISIBLE; }
            set { ITEM_SECTION_VISIBLE = value; }
        }

        public static bool CategorySectionVisible
        {
            get { return CATEGORY_SECTION_VISIBLE; }
            set { CATEGORY_SECTION_VISIBLE = value; }
        }

#endregion

#region UPDATE_SETTINGS

        /// <summary>
        /// Persisted and included in the backup snapshot, while LastUpdateCheck is persisted but
        /// not included.
        /// </summary>
        private static bool AUTOMATIC_UPDATE_CHECKING = true;

        private static bool OLD_AUTOMATIC_UPDATE_CHECKING = AutomaticUpdateChecking;

        /// <summary>
        /// Defaults to one day before the moment the class is first initialized; if that happens at
        /// noon, the value is noon the day before.
        /// </summary>
        private static DateTime LAST_UPDATE_CHECK = DateTime.Now.AddDays(-1);

        public static bool AutomaticUpdateChecking
        {
            get { return AUTOMATIC_UPDATE_CHECKING; }
            set { AUTOMATIC_UPDATE_CHECKING = value; }
        }

        /// <summary>
        /// Any DateTime is accepted. SaveSettings stores it as culture-formatted text, to the
        /// second.
        /// </summary>
        public static DateTime LastUpdateCheck
        {
            get { return LAST_UPDATE_CHECK; }
            set { LAST_UPDATE_CHECK = value; }
        }

#endregion

    }
}
