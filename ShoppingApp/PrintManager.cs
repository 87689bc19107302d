/*
 * Prints a shopping list panel through one shared PrintDocument. Its PrintPage handler asks the
 * panel to draw the next page inside the margin bounds until the panel reports it has finished.
 * Each public print method first stores the panel and resets its print data, because the handler
 * reads that stored field. Page setup changes the shared document, so later prints and previews
 * use those settings.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ShoppingApp
{
    class PrintManager
    {
        private PrintDocument print_doc;
        private ShoppingListPanel shopping_list_panel;
        private Bitmap[] pages;
        private int pageIndex;

        public PrintManager()
        {
            print_doc = new PrintDocument();
			print_doc.PrintPage += new PrintPageEventHandler(print_doc_PrintPage);
        }

        /// <summary>
        /// Runs once per page; the job continues while FinishedPrinting is false.
        /// </summary>
        private void print_doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            shopping_list_panel.NextPage(e.Graphics, e.MarginBounds);
            e.HasMorePages = !shopping_list_panel.FinishedPrinting;
        }

        public void PrintShoppingList(ShoppingListPanel slp)
        {
            shopping_list_panel = slp;
            shopping_list_panel.ResetPrintData();
            // Mono's print dialog and preview each leave their own controller on the document,
            // which would send the next job to the wrong place; every job starts from the plain one.
            print_doc.PrintController = new StandardPrintController();
            PrintDialog dlg = new PrintDialog();
            dlg.Document = print_doc;
            // Printing happens only on OK, so cancelling sends nothing.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    print_doc.Print();
                }
                catch (Win32Exception)
                {
                    MessageBox.Show("There was a problem communicating with the chosen printer. Please make sure that a network connection is not disconnected.", "Print Problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public void PrintShoppingListDirectly(ShoppingListPanel slp)
        {
            shopping_list_panel = slp;
            shopping_list_panel.ResetPrintData();
            print_doc.PrintController = new StandardPrintController();
            try
            {
                // With no printer chosen, the document prints to the default printer.
                print_doc.Print();
            }
            catch (Win32Exception)
            {
                // Opens the printer dialog, which stores and resets the panel again, so printing
                // restarts from the first page.
                PrintShoppingList(slp);
            }
        }

        public void PrintPreviewShoppingList(ShoppingListPanel slp)
        {
            shopping_list_panel = slp;
            shopping_list_panel.ResetPrintData();
            print_doc.PrintController = new StandardPrintController();
            PrintPreviewDialog print_preview_dlg = new PrintPreviewDialog();
            print_preview_dlg.Document = print_doc;
            print_preview_dlg.ShowIcon = false;

            // The preview draws its pages through the same PrintPage handler.
            print_preview_dlg.ShowDialog();
            print_preview_dlg.Dispose();
        }

        public void PageSetup()
        {
            PageSetupDialog setup_dlg = new PageSetupDialog();
            // Margins and paper chosen here stay on the shared document for all later prints.
            setup_dlg.Document = print_doc;

            setup_dlg.ShowDialog();
        }
    }
}
