/*
 * Shows a small fixed dialog while a background thread fetches every update package listed after a
 * given version and saves each one into the updates folder. Download creates the window handle and
 * starts the thread. The thread sends status text and bar position back to the UI thread with
 * BeginInvoke, and finally posts DownloadFinished. The finished flag and the Shown handler
 * together close the form when the later of two things happens: the download ending or the form
 * appearing. If any step throws, packages already saved in this run are deleted and the form still
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Shopping.Configuration;

namespace ListItUpdater
{
    /// <summary>
    /// Downloads each package offered after a version into the updates folder as update0.package,
    /// update1.package, ..., showing its progress, and closes itself when done. A failed download
    /// leaves no package behind, so no partial update is installed.
    /// </summary>
    public class DownloadProgress : Form
    {
        /// <summary>
        /// Supplies the list of package URLs for the version and the bytes of each package.
        /// </summary>
        private UpdateChecker checker;
        private string version;
        /// <summary>
        /// Set on the UI thread when the download ends; the Shown handler reads it in case the
        /// download finished before the form appeared.
        /// </summary>
        private bool finished;
        private Label lblStatus;
        private ProgressBar prgDownload;

        /// <summary>
        /// Delegates for passing calls from the download thread onto the form's thread through
        /// BeginInvoke.
        /// </summary>
        private delegate void ProgressDelegate(string text, int value, int maximum);
        private delegate void FinishedDelegate();

        public DownloadProgress(UpdateChecker c, string v)
        {
            checker = c;
            version = v;

            lblStatus = new Label();
            lblStatus.Location = new Point(12, 12);
            lblStatus.Size = new Size(336, 20);
            lblStatus.Text = "Looking for updates...";

            prgDownload = new ProgressBar();
            prgDownload.Location = new Point(12, 40);
            prgDownload.Size = new Size(336, 23);

            Controls.Add(lblStatus);
            Controls.Add(prgDownload);
            ClientSize = new Size(360, 78);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // The title bar has no close button, so the dialog is closed only by its own code.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Downloading Updates";
            Shown += new EventHandler(DownloadProgress_Shown);
        }

        /// <summary>
        /// Starts the download in the background; the form closes itself once it is shown and the
        /// download has finished.
        /// </summary>
        public void Download()
        {
            // BeginInvoke needs a window handle; creating it here lets the thread post progress
            // even before the form is shown.
            CreateHandle();
            Thread thread = new Thread(new ThreadStart(DownloadPackages));
            // A background thread does not keep the process alive if the application exits during
            // the download.
            thread.IsBackground = true;
            thread.Start();
        }

        private void DownloadPackages()
        {
            // Paths of packages fully written in this run, deleted again if a later step fails.
            List<string> packages = new List<string>();
            try
            {
                List<string> urls = new List<string>();
                foreach (string url in checker.GetAvailableVersions(version))
                {
                    // Blank or whitespace-only entries are dropped, so they neither count toward
                    // the total nor take an index.
                    if (url.Trim().Length > 0)
                    {
                        urls.Add(url.Trim());
                    }
                }

                for (int i = 0; i < urls.Count; i++)
                {
                    // With three URLs the second pass shows "Downloading update 2 of 3..." and
                    // sets the bar to 1 of 3, so the bar shows packages completed before this one.
                    BeginInvoke(new ProgressDelegate(ShowProgress), new object[] { "Downloading update " + (i + 1) + " of " + urls.Count + "...", i, urls.Count });
                    // The whole package is held in memory; nothing is written until it has
                    // arrived.
                    byte[] data = checker.GetUpdate(urls[i]);

                    // write under another name first, so a broken download is never taken as a package
                    string package = Path.Combine(ShoppingProfile.UpdatesLocation, "update" + i + ".package");
                    // Names follow the index in the cleaned URL list, so with two URLs the files
                    // are update0.package and update1.package.
                    File.WriteAllBytes(package + ".part", data);
                    File.Move(package + ".part", package);
                    packages.Add(package);
                }
            }
            catch (Exception)
            {
                // Only packages that finished moving are listed, so only they are removed; an
                // exception from fetching the list, downloading or writing ends up here.
                foreach (string package in packages)
                {
                    File.Delete(package);
                }
            }
            // Posted whether or not an error occurred, so the form always gets to close.
            BeginInvoke(new FinishedDelegate(DownloadFinished));
        }

        private void ShowProgress(string text, int value, int maximum)
        {
            lblStatus.Text = text;
            // Maximum is set before Value, so Value stays within the bar's range at each step.
            prgDownload.Maximum = maximum;
            prgDownload.Value = value;
        }

        private void DownloadFinished()
        {
            finished = true;
            // If the form is not visible yet, closing is left to the Shown handler, which sees
            // finished.
            if (Visible)
            {
                Close();
            }
        }

        private void DownloadProgress_Shown(object sender, EventArgs e)
        {
            // Covers the case where the download finished before the form was shown.
            if (finished)
            {
                Close();
            }
        }
    }
}
