/*
 * Declares an empty internal class in the ShoppingApp namespace.
 */
namespace ShoppingApp {
    class ToDo {
    }
}
