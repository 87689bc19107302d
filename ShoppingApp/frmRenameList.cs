/*
 * Asks for a new name for a list, starting from its current name, by the create list dialog's
 * rules.
 */
namespace ShoppingApp
{
    public class frmRenameList : frmCreateList
    {
        public frmRenameList(string currentName)
            : base(currentName, "Rename List", "Enter the new name of the list.")
        {
        }
    }
}
