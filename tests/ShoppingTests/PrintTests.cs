/*
 * Exercises printing in two ways. The first test sends a 66-item list through the view's real
 * print path and reads the PDF's text back with pdftotext. The second drives ShoppingListPanel's
 * paging directly on an in-memory bitmap. LongList builds the data for both tests. PrintAndRead
 * snapshots the PDF folder, prints, then polls for a file that was not there before, so
 * consecutive jobs each read their own output.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Shopping.Structures;
using ShoppingApp;
using Xunit;

namespace ShoppingTests
{
    /// <summary>
    /// Printing needs the printer stand-in: CUPS with a default cups-pdf queue, which writes each
    /// job as a PDF into the PDF folder of the user's home (README, "Printing").
    /// </summary>
    public class PrintTests : ShoppingTest
    {
        /// <summary>
        /// Six slots cycle over 66 items: five categories plus null, giving 11 items each. Every
        /// fourth item (i = 0, 4, ..., 64, so 17 items) gets a long note that must wrap. Names are
        /// zero-padded, "Item 00" to "Item 65", so no name is a substring of another; "Item 1"
        /// would otherwise be found inside "Item 10".
        /// </summary>
        private static BaseShoppingList LongList()
        {
            BaseCategory[] categories = { new BaseCategory(0, "Bakery"), new BaseCategory(1, "Dairy"), new BaseCategory(2, "Produce"),
                new BaseCategory(3, "Frozen"), new BaseCategory(4, "Household"), null };
            BaseShoppingList list = new BaseShoppingList(1, "Long List", DateTime.Now);
            for (int i = 0; i < 66; i++)
            {
                BaseCategory category = categories[i % 6];
                string notes = i % 4 == 0 ? "note for item " + i + " with some words to wrap in the column" : "";
                list.AddListItem(new BaseListItem(i, list, new BaseItem(i, "Item " + i.ToString("00")), category, "1", notes, DateTime.Now));
            }
            return list;
        }

        /// <summary>the folder cups-pdf writes to: PDF in the home that the password file gives the user</summary>
        private static string PdfFolder()
        {
            // HOME cannot be used here because the base class points it at the test folder. Field
            // 5 of the user's password-file line is the home directory, and First throws if the
            // user has no line.
            string line = File.ReadAllLines("/etc/passwd").First(l => l.StartsWith(Environment.UserName + ":"));
            return Path.Combine(line.Split(':')[5], "PDF");
        }

        private static string PrintAndRead(TabbedListView view)
        {
            string folder = PdfFolder();
            // Files already present are excluded, so an earlier PDF is never mistaken for this
            // job's output; a missing folder counts as empty.
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            view.PrintDirectly();
            // 120 polls of 500 ms allow about a minute before the TimeoutException.
            for (int i = 0; i < 120; i++)
            {
                Thread.Sleep(500);
                string pdf = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault() : null;
                if (pdf != null)
                {
                    // The extra second gives the writer time to finish a file that has just
                    // appeared.
                    Thread.Sleep(1000);
                    // With "-", pdftotext writes the text to standard output. Reading it all
                    // before WaitForExit keeps the child from blocking on a full pipe.
                    Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                    string text = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return text;
                }
            }
            throw new TimeoutException("no PDF appeared in " + folder);
        }

        [Fact]
        public void ALongListPrintsPageAfterPageWithAndWithoutColumns()
        {
            TabbedListView view = new TabbedListView();
            view.SelectedListView.ShoppingListPanel.List = LongList();

            view.SelectedListView.PrintColumns = true;
            string columns = PrintAndRead(view);
            view.SelectedListView.PrintColumns = false;
            view.SelectedListView.PrintCheckboxes = true;
            string single = PrintAndRead(view);

            foreach (string text in new[] { columns, single })
            {
                Assert.Contains("Long List", text);
                // No category named "Miscellaneous" is created, so this heading must be what
                // printing shows for the uncategorised items.
                foreach (string heading in new[] { "Bakery", "Dairy", "Produce", "Frozen", "Household", "Miscellaneous" })
                    Assert.Contains(heading, text);
                for (int i = 0; i < 66; i++)
                    Assert.Contains("Item " + i.ToString("00"), text);
            }
            // pdftotext ends each page with a form feed, so counting '\f' counts pages. The
            // columned job must take fewer pages than the single-column one.
            int pages = single.Count(c => c == '\f');
            Assert.True(pages >= 2);
            Assert.True(columns.Count(c => c == '\f') < pages);
        }

        [Fact]
        public void NextPageStartsAgainAfterTheLastPage()
        {
            ShoppingListPanel panel = new ShoppingListPanel();
            panel.List = LongList();
            using (Bitmap page = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(page))
            {
                // Bounds leave a 100-unit margin inside the 850 by 1100 page.
                RectangleF bounds = new RectangleF(100, 100, 650, 900);
                panel.ResetPrintData();
                int pages = 0;
                // The cap of 100 pages turns a paging loop that never finishes into a failure
                // instead of a hang.
                do
                {
                    panel.NextPage(g, bounds);
                    pages++;
                } while (!panel.FinishedPrinting && pages < 100);
                Assert.True(pages > 1);

                // a preview prints again without a reset, from the first page
                panel.NextPage(g, bounds);
                Assert.False(panel.FinishedPrinting);

                // With no list, a single NextPage after a reset finishes at once.
                panel.List = null;
                panel.ResetPrintData();
                panel.NextPage(g, bounds);
                Assert.True(panel.FinishedPrinting);
            }
        }
    }
}
