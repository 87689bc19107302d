/*
 * Shows a modal rename form and keeps its entered name in a static field, which ListName returns
 * after Show, even when the user cancels.
 */
using System.Windows.Forms;

namespace ShoppingApp
{
    public class RenameListDialog
    {
        public static DialogResult Show(string n)
        {
            using (frmRenameList form = new frmRenameList(n))
            {
                form.ShowDialog();

                list_name = form.ListName;
                return form.Result;
            }
        }

        public static string ListName
        {
            get { return list_name; }
        }

        private static string list_name = "";
    }
}
