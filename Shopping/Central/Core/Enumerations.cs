/*
 * Names the kinds of selectable element and the two list tabs.
 */
namespace Shopping.Central.Core
{
    public enum SelectionElementType { Item, ListItem, Category, None };
    public enum ListTab { ShoppingList, RecurringLists };


}
