/*
 * Licence tests against a local HTTP server process that refuses every request with 403. The
 * fixture starts it once for the class on a free port and waits for its first output line. It then
 * counts each later line, one per request, so tests can assert whether a call reached the server.
 * Each test builds fresh settings aimed at that URL and checks the resulting state, message and
 * request count.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NetShift.Core;
using Xunit;

namespace AdapterDiagnostics.Tests
{
    // Runs the refusing licence-server stand-in on a free loopback port and counts its requests.
    public sealed class LicenseServerFixture : IDisposable
    {
        private readonly Process proc;
        private int count;
        /// <summary>
        /// The port comes from binding port 0 and releasing it; the server process then listens on
        /// this URL.
        /// </summary>
        public readonly string Url = "http://127.0.0.1:" + FreePort() + "/";

        public LicenseServerFixture()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LicenseServer.exe");
            bool win = Environment.OSVersion.Platform == PlatformID.Win32NT;
            // Off Windows the executable runs under mono with its path quoted; the URL is the only
            // other argument.
            var psi = new ProcessStartInfo(win ? exe : "mono", (win ? "" : "\"" + exe + "\" ") + Url)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            proc = Process.Start(psi);
            // Blocks until the server prints its listening line, which it does after starting, so
            // no test runs before it accepts connections.
            Assert.StartsWith("listening", proc.StandardOutput.ReadLine());
            // Each further stdout line is one logged request; a background thread counts them
            // until the stream ends.
            new Thread(() => { while (proc.StandardOutput.ReadLine() != null) Interlocked.Increment(ref count); }) { IsBackground = true }.Start();
        }

        public int Requests
        {
            // Waits 300 ms so lines for requests just made can be counted before the value is
            // read.
            get { Thread.Sleep(300); return count; }
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port, which is read back and then
            // released.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            proc.Kill();
            proc.Dispose();
        }
    }

    public class LicenseTests : IClassFixture<LicenseServerFixture>
    {
        private readonly LicenseServerFixture server;

        public LicenseTests(LicenseServerFixture server)
        {
            this.server = server;
        }

        private AppSettings Fresh()
        {
            return new AppSettings { LicenseServerUrl = server.Url };
        }

        [Fact]
        public void FreshInstallIsNotLicensedAndRefreshAsksOnce()
        {
            AppSettings s = Fresh();
            // With no stored state the status reads as TrialExpired, so a fresh install is not
            // licensed.
            Assert.Equal(LicenseManager.LicenseState.TrialExpired, LicenseManager.GetLicenseStatus(s).Status);
            Assert.False(LicenseManager.IsLicensed(s));

            int before = server.Requests;
            // The first refresh contacts the server once and stamps and saves the check time, even
            // though it was refused. The second refresh, right after, sends nothing and keeps the
            // stamp.
            LicenseManager.RefreshLicenseIfDue(s, 24);
            Assert.Equal(before + 1, server.Requests);
            DateTime? stamp = s.LastLicenseCheckUtc;
            Assert.NotNull(stamp);
            Assert.False(LicenseManager.IsLicensed(s));
            Assert.NotNull(SettingsStore.LoadSettings().LastLicenseCheckUtc);

            LicenseManager.RefreshLicenseIfDue(s, 24);
            Assert.Equal(before + 1, server.Requests);
            Assert.Equal(stamp, s.LastLicenseCheckUtc);
        }

        [Fact]
        public void ActivateRefusals()
        {
            AppSettings s = Fresh();
            string m;
            int before = server.Requests;
            // A blank key is rejected locally, without any request.
            Assert.False(LicenseManager.ActivateLicense(s, "  ", "a@b.test", out m));
            Assert.Equal(Localizer.Translate("Lic_MsgKeyRequired"), m);
            Assert.Equal(before, server.Requests);

            Assert.False(LicenseManager.ActivateLicense(s, "K-1", "a@b.test", out m));
            Assert.Contains("activate refused", m);
            Assert.Null(s.LicenseKey);
            Assert.Null(s.LicenseState);
            Assert.False(LicenseManager.IsLicensed(s));

            // A free port with nothing listening gives the unreachable message instead of a server
            // refusal.
            s.LicenseServerUrl = "http://127.0.0.1:" + LicenseServerFixture.FreePort();
            Assert.False(LicenseManager.ActivateLicense(s, "K-1", null, out m));
            Assert.Equal(Localizer.Translate("Lic_MsgUnreachable"), m);
        }

        [Fact]
        public void CheckEmailValidatesThenAsksServer()
        {
            AppSettings s = Fresh();
            string m;
            int before = server.Requests;
            // A malformed email fails before any request; a valid one reaches the server once and
            // returns its refusal text.
            Assert.False(LicenseManager.CheckEmailAvailable(s, "not-an-email", out m));
            Assert.Equal(Localizer.Translate("Lic_MsgEmailInvalid"), m);
            Assert.Equal(before, server.Requests);

            Assert.False(LicenseManager.CheckEmailAvailable(s, "a@b.test", out m));
            Assert.Contains("trial refused", m);
            Assert.Equal(before + 1, server.Requests);
        }

        [Fact]
        public void LicensedStateSurvivesRefusedRevokeAndExpiresOnRefusedVerify()
        {
            AppSettings s = Fresh();
            s.LicenseKey = "K-1";
            s.LicenseState = LicenseManager.LicenseState.Licensed.ToString();
            s.LicenseDaysLeft = 30;
            LicenseManager.LicenseStatus st = LicenseManager.GetLicenseStatus(s);
            Assert.Equal(LicenseManager.LicenseState.Licensed, st.Status);
            Assert.Equal(30, st.DaysLeft);
            Assert.Equal(Localizer.TranslateFormat("Lic_MsgLicensed", 30), st.Message);
            Assert.True(LicenseManager.IsLicensed(s));

            string m;
            // A refused revoke leaves the key and the licensed state in place, while a refused
            // verify turns the state into LicenseExpired.
            Assert.False(LicenseManager.DeactivateLicense(s, out m));
            Assert.Contains("revoke refused", m);
            Assert.True(LicenseManager.IsLicensed(s));
            Assert.Equal("K-1", s.LicenseKey);

            Assert.False(LicenseManager.ValidateStoredLicense(s, out m));
            Assert.Contains("checklicense refused", m);
            Assert.Equal(LicenseManager.LicenseState.LicenseExpired, LicenseManager.GetLicenseStatus(s).Status);
            Assert.False(LicenseManager.IsLicensed(s));
        }
    }
}
