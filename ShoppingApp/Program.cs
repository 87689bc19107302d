/*
 * Starts the program so that one process serves every launch. Main reads a flag from the
 * arguments, may prompt about update checks, then hands control to App, which either installs
 * pending local updates without creating a window or builds the main form and opens the first
 * argument there; later launches forward their first argument to that form.
 */
using Microsoft.VisualBasic.ApplicationServices;
using Shopping.Settings;
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace ShoppingApp
{
    static class Program
    {
        /// <summary>
        /// Set in Main before Run and read later by App.OnCreateMainForm, so the parsing loop must
        /// come before Run.
        /// </summary>
        static bool noUpdateInstall = false;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            GlobalSettings.LoadSettings();

            foreach (String arg in args)
            {
                // Matches any argument that is a prefix of the word, case-sensitively, so "noup"
                // also sets the flag.
                if ("noupdateinstall".StartsWith(arg))
                {
                    noUpdateInstall = true;
                }
            }

            // If we're supposed to prompt the user about update checks, do
            // that now.
            if (GlobalSettings.AutomaticUpdateChecking)
            {
                var updateChecker = new ListItUpdater.UpdateChecker();
                updateChecker.PromptForUpdateCheck();
            }

            GlobalSettings.EventConsoleMode = false;

            var appInstance = new App();
            // Every launch, including a second one that only forwards its arguments, runs the
            // steps above before reaching Run.
            try {
                // The flag is no file, so it is not handed on with the arguments.
                appInstance.Run(Array.FindAll(args, arg => !"noupdateinstall".StartsWith(arg)));
            }
            catch (NoStartupFormException) {
                // No main form was created (i.e. updates are being installed)
                // so there's no form to show, we just exit.
            }
        }

        class App : WindowsFormsApplicationBase
        {
            /// <summary>
            /// Captured in OnInitialize, which runs before OnCreateMainForm, so it is set by the
            /// time the form is built.
            /// </summary>
            ReadOnlyCollection<string> args = null;

            protected override bool OnInitialize(ReadOnlyCollection<string> commandLineArgs)
            {
                args = commandLineArgs;
                return base.OnInitialize(commandLineArgs);
            }

            public App()
            {
                this.IsSingleInstance = true;
                this.EnableVisualStyles = true;
                this.ShutdownStyle = ShutdownMode.AfterMainFormCloses;
            }

            protected override void OnCreateMainForm()
            {
                var updateChecker = new ListItUpdater.UpdateChecker();
                // On the update path MainForm stays null, which makes Run throw the
                // NoStartupFormException caught in Main.
                if (!Program.noUpdateInstall && updateChecker.IsLocalUpdateAvailable())
                {
                    updateChecker.InstallUpdates();
                }
                else
                {
                    this.MainForm = new frmShoppingApp();
                    if (args.Count > 0)
                    {
                        var shopper = this.MainForm as frmShoppingApp;
                        shopper.ExternalOpen(args[0]);
                    }
                }
            }

            protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
            {
                eventArgs.BringToForeground = true;

                // If they've got at least one commandline arg, someone's
                // asking us to run a specific file. Let's assume it's the first
                // (i.e. args[0]).
                if (eventArgs.CommandLine.Count > 0 && MainForm is frmShoppingApp)
                {
                    frmShoppingApp shopper = MainForm as frmShoppingApp;
                    shopper.ExternalOpen(eventArgs.CommandLine[0]);
                }

                base.OnStartupNextInstance(eventArgs);
            }
        }
    }
}
