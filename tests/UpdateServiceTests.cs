using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using App.Strings;
using Xunit;

namespace AdapterDiagnostics.Tests
{
    public class UpdateServiceTests
    {
        // Sends the manifest host to the loopback port, keeping path and query.
        private sealed class Loopback : IWebRequestCreate
        {
            public static int Port;
            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateHttp(new UriBuilder(uri) { Scheme = "http", Host = "127.0.0.1", Port = Port }.Uri);
            }
        }

        static UpdateServiceTests()
        {
            WebRequest.RegisterPrefix(new Uri(UpdateService.UpdateManifestUrl).GetLeftPart(UriPartial.Authority), new Loopback());
        }

        private static UpdateService.UpdateInfo Check(HttpListener l, string version, string download, string page)
        {
            // The product entry with version, download link and info page is nested two
            // dictionaries deep under keys taken from StringTable, then serialized as the manifest
            // body.
            var product = new Dictionary<string, object> { { StringTable.ni(), version }, { StringTable.nJ(), download }, { StringTable.nj(), page } };
            var root = new Dictionary<string, object> { { StringTable.nI(), new Dictionary<string, object> { { StringTable.Mj(), product } } } };
            // The listener starts waiting before the check runs on another thread; blocking on
            // next.Result hands over the request, and run.Result completes only after the response
            // is closed.
            Task<HttpListenerContext> next = l.GetContextAsync();
            Task<UpdateService.UpdateInfo> run = Task.Run(() => UpdateService.CheckForUpdate());
            HttpListenerContext c = next.Result;
            Assert.Equal(new Uri(UpdateService.UpdateManifestUrl).AbsolutePath, c.Request.Url.AbsolutePath);
            byte[] body = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(root));
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
            return run.Result;
        }

        [Fact]
        public void ManifestFromServerThenFallbackWhenNothingListens()
        {
            Loopback.Port = LicenseServerFixture.FreePort();
            var l = new HttpListener();
            l.Prefixes.Add($"http://127.0.0.1:{Loopback.Port}/");
            l.Start();
            try
            {
                var u = Check(l, "99", "http://127.0.0.1/get", "http://127.0.0.1/info");
                Assert.True(u.IsFromServer && !u.IsFallback && u.IsUpdateAvailable);
                Assert.Equal("99", u.LatestVersion);
                Assert.Equal("http://127.0.0.1/get", u.DownloadLink);
                Assert.Equal("http://127.0.0.1/info", u.InfoUrl);

                // A tab and an empty string count as no link, so DownloadLink falls back to
                // UpdateService.DownloadUrl, and version 0.9 is expected to report no update.
                u = Check(l, "0.9", "\t", "");
                Assert.True(u.IsFromServer && !u.IsUpdateAvailable);
                Assert.Equal(UpdateService.DownloadUrl, u.DownloadLink);
            }
            finally
            {
                l.Close();
            }

            // With the listener closed nothing answers on the port, so the result is the fallback
            // built from the built-in URLs and current version.
            var f = UpdateService.CheckForUpdate();
            Assert.True(f.IsFallback && !f.IsFromServer);
            Assert.Equal(UpdateService.DownloadUrl, f.DownloadLink);
            Assert.Equal(UpdateService.ProductUrl, f.InfoUrl);
            Assert.Equal(UpdateService.CurrentVersionText, f.CurrentVersion);
            // Removes the log file if the failed check left one.
            if (File.Exists(Logger.GetLogFilePath())) File.Delete(Logger.GetLogFilePath());
        }
    }
}
