/*
 * Gives the application one entry point for registering every kind of listener and the control on
 * the main UI thread. It forwards each call to a single ShoppingSink that it creates and owns.
 * Every method passes its argument straight through, and the host keeps no state besides that
 * sink.
 */
using Shopping.Structures;
using System.Windows.Forms;
using Shopping.MiscUtils;

namespace Shopping.Central.Core
{
    public class ShoppingHost
    {
        /// <summary>
        /// Created once per host, so listeners registered through one host reach only that host's
        /// sink and are not seen by the sink of any other host.
        /// </summary>
        private ShoppingSink shopping_sink;

        public ShoppingHost()
        {
            shopping_sink = new ShoppingSink();
        }

        public void AddShoppingListener(IShoppingListener l)
        {
            shopping_sink.AddShoppingListener(l);
        }

        public void AddItemListener(IItemListener l)
        {
            shopping_sink.AddItemListener(l);
        }

        public void AddCategoryListener(ICategoryListener l)
        {
            shopping_sink.AddCategoryListener(l);
        }

        public void AddUndoStatusListener(IUndoStatusListener l)
        {
            shopping_sink.AddUndoStatusListener(l);
        }

        public void AddPreferencesListener(IPreferencesListener l)
        {
            shopping_sink.AddPreferencesListener(l);
        }

        public void AddFileStatusListener(IFileStatusListener l)
        {
            shopping_sink.AddFileStatusListener(l);
        }

        public void AddProgressListener(IProgressListener l)
        {
            shopping_sink.AddProgressListener(l);
        }

        public void AddRecurringListListener(IRecurringListListener l)
        {
            shopping_sink.AddRecurringListListener(l);
        }

        public void AddApplicationListener(IApplicationListener l)
        {
            shopping_sink.AddApplicationListener(l);
        }

        public void SetMainGraphicsThreadControl(Control c)
        {
            shopping_sink.SetMainGraphicsThreadControl(c);
        }
    }
}
