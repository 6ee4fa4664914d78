/*
 * Checks a remote JSON manifest for a newer version of the app. CheckForUpdate fills an UpdateInfo
 * with the running assembly's version and default links, then fetches the manifest with caching
 * bypassed. It walks two nested objects down to a product entry, reads the latest version and
 * optional links, and compares versions. A missing level, a blank version or any exception returns
 * the info marked as fallback, keeping what was already filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;
using App.Strings;

namespace AdapterDiagnostics
{
    public static class UpdateService
    {
        public const string AppName = "netshift";
        public const string ProductUrl = "https://tools.example/netshift";
        public const string DownloadUrl = "https://tools.example/downloads/NetShift.exe";
        public const string UpdateManifestUrl = "https://tools.example/updates.json";
        private const int TimeoutMs = 8000;

        /// <summary>
        /// Formats Major, Minor and Build; returns the string-table fallback text when the version
        /// is null or reading it throws.
        /// </summary>
        public static string CurrentVersionText
        {
            get
            {
                try
                {
                    Version v = Assembly.GetExecutingAssembly().GetName().Version;
                    return v != null ? string.Format(StringTable.nf(), v.Major, v.Minor, v.Build) : StringTable.nF();
                }
                catch
                {
                    return StringTable.nF();
                }
            }
        }

        public static UpdateInfo CheckForUpdate()
        {
            UpdateInfo info = new UpdateInfo();
            info.CurrentVersion = CurrentVersionText;
            info.DownloadLink = StringTable.nG();
            info.InfoUrl = StringTable.ng();
            try
            {
                // Appending the current tick count makes each request URL unique, which together
                // with NoCacheNoStore keeps a cached manifest from being returned; connect and
                // read are each limited to TimeoutMs.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(StringTable.nH() + DateTime.UtcNow.Ticks.ToString());
                request.Timeout = TimeoutMs;
                request.ReadWriteTimeout = TimeoutMs;
                request.UserAgent = StringTable.nh() + info.CurrentVersion;
                request.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                string json;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    json = reader.ReadToEnd();
                }

                // JavaScriptSerializer maps JSON objects to Dictionary<string, object>, so each
                // nested level is checked with an as-cast; a non-object at any level leads to
                // fallback.
                var dict = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
                object sectionValue;
                if (dict == null || !dict.TryGetValue(StringTable.nI(), out sectionValue))
                    return MarkFallback(info);

                Dictionary<string, object> section = sectionValue as Dictionary<string, object>;
                if (section == null)
                    return MarkFallback(info);

                object productValue;
                if (!section.TryGetValue(StringTable.Mj(), out productValue))
                    return MarkFallback(info);

                Dictionary<string, object> product = productValue as Dictionary<string, object>;
                if (product == null)
                    return MarkFallback(info);

                // Server links replace the defaults only when non-blank. They are set before the
                // version check, so a manifest with links but no version still returns those
                // links, marked as fallback.
                info.LatestVersion = ReadString(product, StringTable.ni());
                string download = ReadString(product, StringTable.nJ());
                string page = ReadString(product, StringTable.nj());
                if (!string.IsNullOrWhiteSpace(download)) info.DownloadLink = download;
                if (!string.IsNullOrWhiteSpace(page)) info.InfoUrl = page;

                if (string.IsNullOrWhiteSpace(info.LatestVersion))
                    return MarkFallback(info);

                // IsFromServer becomes true only on this path.
                info.IsFromServer = true;
                info.IsUpdateAvailable = IsNewer(info.LatestVersion, info.CurrentVersion);
                return info;
            }
            catch (Exception ex)
            {
                Logger.WriteError(StringTable.nK(), ex);
                return MarkFallback(info);
            }
        }

        /// <summary>
        /// Returns false when either version fails to parse, so an unreadable version never reports
        /// an update; equal versions also give false.
        /// </summary>
        private static bool IsNewer(string latestRaw, string currentRaw)
        {
            Version lVer;
            if (!Version.TryParse(NormalizeVersion(latestRaw), out lVer)) return false;
            Version cVer;
            if (!Version.TryParse(NormalizeVersion(currentRaw), out cVer)) return false;
            return lVer > cVer;
        }

        /// <summary>
        /// Blank input gives the same fallback text as CurrentVersionText. One- and two-segment
        /// inputs get string-table suffixes appended before parsing; three or more segments pass
        /// through trimmed.
        /// </summary>
        private static string NormalizeVersion(string raw)
        {
            if (string.IsNullOrWhiteSpace(raw)) return StringTable.nF();
            string[] segments = raw.Trim().Split(new[] { '.' });
            if (segments.Length == 1)
                return segments[0] + StringTable.nk();
            if (segments.Length == 2)
                return segments[0] + StringTable.nL() + segments[1] + StringTable.nl();
            return raw.Trim();
        }

        /// <summary>
        /// Returns null for a missing key or a null value; numbers and other values become text
        /// through Convert.ToString.
        /// </summary>
        private static string ReadString(Dictionary<string, object> d, string k)
        {
            object v;
            if (!d.TryGetValue(k, out v) || v == null) return null;
            return Convert.ToString(v);
        }

        /// <summary>
        /// Clears IsFromServer and sets IsFallback, but leaves every field already filled in place.
        /// </summary>
        private static UpdateInfo MarkFallback(UpdateInfo info)
        {
            info.IsFromServer = false;
            info.IsFallback = true;
            return info;
        }

        public sealed class UpdateInfo
        {
            public bool IsFromServer { get; set; }
            public bool IsFallback { get; set; }
            public bool IsUpdateAvailable { get; set; }
            public string CurrentVersion { get; set; }
            public string LatestVersion { get; set; }
            public string DownloadLink { get; set; }
            public string InfoUrl { get; set; }
        }
    }
}
