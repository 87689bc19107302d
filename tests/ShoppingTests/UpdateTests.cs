/*
 * Tests the update checker and download dialog against a local Python HTTP server that serves a
 * folder of package files, reached by pointing the default web proxy at it. The constructor writes
 * four packages, picks a free loopback port, starts the server and waits until it accepts
 * connections. Each test then asks the checker for versions or runs a download, and Dispose kills
 * the server. Pending updates are cleared both before and after every test because the updates
 * location is shared between tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ListItUpdater;
using Shopping.Configuration;
using Xunit;

namespace ShoppingTests
{
    /// <summary>
    /// Runs the update server stand-in (stubs/update-server) on this machine over a folder of
    /// packages; the program's requests reach it through the proxy setting.
    /// </summary>
    public class UpdateTests : ShoppingTest, IDisposable
    {
        private readonly string packages = NewPath("packages");
        private readonly Process server;

        public UpdateTests()
        {
            Directory.CreateDirectory(packages);
            // The ".stop" suffix on 2.2 is what ends a version walk in the tests below, so 2.3 is
            // only offered when the walk starts at 2.2.
            foreach (string name in new[] { "2.0", "2.1", "2.2.stop", "2.3" })
                File.WriteAllText(Path.Combine(packages, name + ".package"), "package " + name);

            // Binding to port 0 lets the system choose a free port, and the listener is stopped at
            // once so the server can bind that same port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            string script = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary folder until the server script is found; TrimEnd('/')
            // makes GetDirectoryName drop a whole folder instead of only the trailing slash.
            while (!File.Exists(Path.Combine(script, "stubs/update-server/server.py")))
                script = Path.GetDirectoryName(script.TrimEnd('/'));
            server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(script, "stubs/update-server/server.py") + "\" \"" + packages + "\" " + port) { UseShellExecute = false });
            // Polls up to 100 times, 100 ms apart (about ten seconds), until a connection
            // succeeds; if it never does, the loop just ends and the tests fail later.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // Every WebRequest that has no proxy of its own now goes through the local server,
            // whatever host the checker asks for.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            RemovePending();
        }

        public void Dispose()
        {
            // One test kills the server itself, so it may already have exited here.
            if (!server.HasExited)
                server.Kill();
            RemovePending();
        }

        private static void RemovePending()
        {
            foreach (string file in Directory.GetFiles(ShoppingProfile.UpdatesLocation))
                File.Delete(file);
        }

        [Fact]
        public void TheVersionWalkStopsAtAStopAndStartsAfterTheGivenVersion()
        {
            UpdateChecker checker = new UpdateChecker();
            string[] versions = checker.GetAvailableVersions("2.0");
            Assert.Equal(2, versions.Length);
            Assert.EndsWith("/2.1.package", versions[0]);
            Assert.EndsWith("/2.2.stop.package", versions[1]);
            Assert.Single(checker.GetAvailableVersions("2.2"));
            Assert.Empty(checker.GetAvailableVersions("2.3"));
            // 1.0 is not among the packages, so nothing is found after it.
            Assert.Empty(checker.GetAvailableVersions("1.0"));
            // An empty version gives three results, which fits a walk starting at 2.0 and stopping
            // at 2.2.stop.
            Assert.Equal(3, checker.GetAvailableVersions("").Length);

            Assert.Equal("2.0", checker.GetCurrentVersion());
            // A package.xml in the updates location makes the checker report 2.3 as current, and
            // nothing newer is served.
            File.WriteAllText(Path.Combine(ShoppingProfile.UpdatesLocation, "package.xml"), "<package version=\"2.3\"/>");
            Assert.Equal("2.3", checker.GetCurrentVersion());
            Assert.False(checker.IsUpdateAvailable());

            // Once the server is gone the walk yields an empty array rather than throwing.
            server.Kill();
            server.WaitForExit();
            Assert.Empty(checker.GetAvailableVersions("2.0"));
        }

        private static void Download(string version)
        {
            DownloadProgress progress = new DownloadProgress(new UpdateChecker(), version);
            progress.Download();
            progress.ShowDialog();
        }

        [Fact]
        public void TheOfferedPackagesAreDownloadedAsPendingUpdates()
        {
            UpdateChecker checker = new UpdateChecker();
            Assert.False(checker.IsLocalUpdateAvailable());
            Assert.True(checker.IsUpdateAvailable());

            // From 2.0 the walk offers 2.1 and 2.2.stop, saved as update0 and update1 in that
            // order; 2.3 lies past the stop, so no update2 appears.
            Download("2.0");

            Assert.True(checker.IsLocalUpdateAvailable());
            Assert.Equal("package 2.1", File.ReadAllText(Path.Combine(ShoppingProfile.UpdatesLocation, "update0.package")));
            Assert.Equal("package 2.2.stop", File.ReadAllText(Path.Combine(ShoppingProfile.UpdatesLocation, "update1.package")));
            Assert.False(File.Exists(Path.Combine(ShoppingProfile.UpdatesLocation, "update2.package")));
        }

        [Fact]
        public void AFailedDownloadLeavesNoPendingUpdate()
        {
            // the server lists 2.4 but cannot send it, after 2.3 came through
            Directory.CreateDirectory(Path.Combine(packages, "2.4.package"));
            // From 2.2 the walk offers 2.3 and then 2.4; since 2.4 is a directory it cannot be
            // sent, and the 2.3 file already fetched must be gone too.
            Download("2.2");
            Assert.False(new UpdateChecker().IsLocalUpdateAvailable());
            Assert.Empty(Directory.GetFiles(ShoppingProfile.UpdatesLocation, "update*"));
        }
    }
}
