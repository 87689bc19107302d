/*
 * Shows frmCreateList modally, copies its ListName into a static field and returns its Result.
 * ListName keeps the value from the most recent call and is empty before the first.
 */
using System.Windows.Forms;

namespace ShoppingApp {
    public class CreateListDialog {
        private static string list_name = "";

        public static DialogResult Show() {
            using (frmCreateList info = new frmCreateList()) {
                info.ShowDialog();

                list_name = info.ListName;

                return info.Result;
            }
        }

        public static string ListName {
            get {
                return list_name;
            }
        }
    }

}
