/*
 * Holds the one open shopping list and the file it lives in. New lists have no file until they
 * are saved with SaveAs; opened lists come from XMLDataLoader. It announces nothing: the form
 * tells the sink what happened.
 */
using Shopping.Central.Core;
using Shopping.DataAccess.XML;
using Shopping.Structures;

namespace ShoppingApp
{
    public class FileManager
    {
        private XMLDataLoader data_loader;
        private XMLShoppingList current_list;

        public FileManager(ShoppingSink s)
        {
            data_loader = new XMLDataLoader(s);
            current_list = null;
        }

        /// <summary>
        /// A new, unsaved list becomes the current one.
        /// </summary>
        public XMLShoppingList NewList(string name)
        {
            current_list = new XMLShoppingList(name);
            return current_list;
        }

        /// <summary>
        /// The loaded list becomes the current one; a file that cannot be read leaves none open.
        /// </summary>
        public XMLShoppingList OpenList(string file)
        {
            current_list = data_loader.LoadList(file);
            return current_list;
        }

        public void Save()
        {
            if (current_list != null)
                current_list.Save();
        }

        public void SaveAs(string file)
        {
            current_list.Filename = file;
            current_list.Save();
        }

        public void Close()
        {
            current_list = null;
        }

        public bool IsOpen
        {
            get { return current_list != null; }
        }

        public XMLShoppingList CurrentList
        {
            get { return current_list; }
        }

        public string Name
        {
            get { return current_list.Name; }
        }
    }
}
