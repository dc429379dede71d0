/*
 * Drives the TorleFen downloader window against a local Python HTTP server that serves stub
 * version and setup files on port 8765. xUnit makes one instance per test, so each test gets a
 * fresh server from the field initializer. The constructor then deletes any earlier setup file and
 * waits for the server to answer. Each UI test calls Open, which sets the culture, injects the
 * calling process and, if given, the installed version on Load, then pumps messages until the
 * window settles on a result. Dispose closes the window, stops the server and restores the UI
 * culture.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using TorleFen;
using Xunit;

namespace VelsaVik.Tests
{
    public class TorleFenTests : IDisposable
    {
        /// <summary>
        /// Place the downloader writes the fetched setup to; the constructor deletes it, so a test
        /// only sees a file that its own run downloaded.
        /// </summary>
        private static readonly string Setup = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Velsavik", "Toolbox5", "ValvoRaSetup.msi");
        private Process page = Helpers.Start("/usr/bin/python3", "-m http.server --bind 127.0.0.1 8765 --directory stubs/downloadpage");
        private VelsavikDownloaderFrm form;

        public TorleFenTests()
        {
            File.Delete(Setup);
            // Waits up to ten seconds for the server from the field initializer, so a slow start
            // is not reported as an unavailable page.
            Assert.True(Helpers.WaitFor(PageAnswers, 10000));
        }

        /// <summary>
        /// Probe used both to wait for the server to start and, negated, to wait for it to stop;
        /// any WebException, a refused connection included, counts as no answer.
        /// </summary>
        private static bool PageAnswers()
        {
            try
            {
                new WebClient().DownloadString("http://127.0.0.1:8765/version.txt");
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed) form.Close();
            StopPage();
            // Open changes this thread's UI culture; resetting it keeps a German run from carrying
            // into the next test on the same thread.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
        }

        private void StopPage()
        {
            // The field is nulled below, so PageThatDoesNotAnswerIsReported can stop the server
            // early and the later call from Dispose does nothing.
            if (page == null) return;
            page.Kill();
            page.WaitForExit();
            page = null;
            // Kill returns before the socket is released; waiting until the port stops answering
            // means the window opened next really finds no page.
            Helpers.WaitFor(() => !PageAnswers(), 5000);
        }

        // installed: the version of a running toolbox, which Mono cannot read from its process.
        // In here the first command line argument is the test runner's, which TorleFen would take
        // as the toolbox's process name, so the lookup it makes without an argument is made here.
        private void Open(string culture = "en-US", string installed = null)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            form = new VelsavikDownloaderFrm();
            // Load handlers run in the order they were added, so this one runs before the
            // installed-version override below; FirstOrDefault leaves the field null when neither
            // process runs.
            form.Load += (sender, e) => Helpers.Set(form, "CallingMainProcess", Process.GetProcessesByName("valvora").Concat(Process.GetProcessesByName("drabetix")).FirstOrDefault());
            if (installed != null) form.Load += (sender, e) => Get<Label>("lblInstV").Text = installed;
            form.Show();
            form.Activate();   // as a click on the window does; a window manager may not activate it among the tests' windows
            // Returns once the countdown or the install button shows, or once the window hides
            // itself, which is how the missing-configuration case ends; ten seconds leaves room
            // for the download.
            Helpers.Pump(() => Get<Label>("lblCountDown").Visible || Get<Button>("btnInstall").Visible || !form.Visible, 10000);
        }

        private T Get<T>(string name) { return Helpers.Get<T>(form, name); }

        private string TextOf(string name) { return Get<Control>(name).Text; }

        [Fact]
        public void FetchesTheSetupWhenTheDownloadIsNewer()
        {
            Open(installed: "5.0.0.9");
            Assert.True(Get<Button>("btnInstall").Visible);
            Assert.Equal("5.0.1.0", TextOf("lblDLV"));
            // With the en-US culture the downloaded setup must have the same text as the English
            // stub.
            Assert.Equal(File.ReadAllText(Path.Combine(Helpers.RepoRoot, "stubs/downloadpage/ValvoRaSetupEN.msi")), File.ReadAllText(Setup));
        }

        [Fact]
        public void UpToDateClosesAfterTheCountdown()
        {
            Open(installed: "5.0.1.0");
            Assert.Equal("Version is up to date", TextOf("lblMsg"));
            // The countdown starts at five, and seven seconds are allowed for it to run out and
            // hide the window.
            Assert.Equal("5", TextOf("lblCountDown"));
            Assert.False(File.Exists(Setup));
            Assert.True(Helpers.Pump(() => !form.Visible, 7000));
        }

        [Fact]
        public void PageThatDoesNotAnswerIsReported()
        {
            StopPage();
            Open();
            Assert.Equal("Download page not available", TextOf("lblMsg"));
            Assert.True(Get<Label>("lblCountDown").Visible);
        }

        [Fact]
        public void WithoutTorleFenXmlTheWindowClosesAtOnce()
        {
            string xml = Path.Combine(Application.StartupPath, "TorleFen.xml");
            // Moving the file aside rather than deleting it lets finally restore it for the other
            // tests even when an assertion fails.
            File.Move(xml, xml + ".away");
            try
            {
                Open();
                Assert.False(form.Visible);
            }
            finally
            {
                File.Move(xml + ".away", xml);
            }
        }

        [Fact]
        public void InstallEndsTheRunningToolboxAndStartsTheSetup()
        {
            Process toolbox = Helpers.Start(Path.Combine(Helpers.RepoRoot, "out/DrabeTix/DrabeTix"), "out/DrabeTix/DrabeTix.exe");
            try
            {
                // The toolbox must be visible by name before Open, because the Load handler looks
                // it up only once.
                Assert.True(Helpers.WaitFor(() => Process.GetProcessesByName("DrabeTix").Length > 0, 10000));
                Open();
                Get<Button>("btnInstall").PerformClick();
                Assert.True(toolbox.WaitForExit(5000));
                Assert.Equal("Start setup", TextOf("lblMsg"));   // no Windows installer here: the start fails in the code's catch
            }
            finally
            {
                if (!toolbox.HasExited) toolbox.Kill();
            }
        }

        [Fact]
        public void GermanUiGetsGermanTextsAndSetup()
        {
            Open("de-AT");
            Assert.Equal(new[] { "Installierte Version:", "Download Version:", "Installiere neue Version" }, new[] { TextOf("label1"), TextOf("label2"), TextOf("btnInstall") });
            Assert.Equal(File.ReadAllText(Path.Combine(Helpers.RepoRoot, "stubs/downloadpage/ValvoRaSetupDE.msi")), File.ReadAllText(Setup));
        }

        [Fact]
        public void VersionsAreComparedPartByPart()
        {
            // The window is only constructed, not shown, because the comparison needs no loaded
            // window.
            form = new VelsavikDownloaderFrm();
            Func<string, string, bool> newer = (local, download) => (bool)Helpers.Call(form, "IsVersionNewer", local, download);
            Assert.True(newer("5.0.0.9", "5.0.1.0"));
            Assert.True(newer("", "1.0"));
            Assert.False(newer("5.1.0.0", "5.0.9.9"));
            Assert.False(newer("5.0.1.0", "5.0.1.0"));
            Assert.False(newer("5.0", "5.0.0.1"));
            Assert.True(newer("5.0.1", "5.1"));
            Assert.False(newer("5.0", ""));
        }
    }
}
