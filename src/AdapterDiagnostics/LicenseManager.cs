/*
 * Talks to a license server and keeps the outcome in AppSettings. LicenseClient posts small JSON
 * bodies to the /activate, /checklicense, /trial and /revoke endpoints, and turns both normal
 * answers and HTTP error bodies into a LicenseResult. LicenseManager sends the machine fingerprint
 * with those calls, judges each result with Accepted, and records it through Store as a
 * LicenseState name, a day count, a token and a check time. GetLicenseStatus and IsLicensed read
 * only the stored settings and make no network call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using NetShift.Core;

namespace AdapterDiagnostics
{
    // Ответ сервера лицензий. Бизнес-ошибки приходят со статусом != 200 и телом JSON,
    // которое разбирается так же, как успешный ответ.
    public sealed class LicenseResult
    {
        /// <summary>
        /// True only when GetResponse returned normally; ParseBody resets it to false when the body
        /// has an "error" field.
        /// </summary>
        public bool Success
        {
            get;
            set;
        }
        /// <summary>
        /// True when no HTTP response arrived at all, such as on DNS failure, refused connection or
        /// timeout. RawResponse then holds the exception message.
        /// </summary>
        public bool IsTransportError
        {
            get;
            set;
        }
        /// <summary>
        /// Taken from the boolean "success" field of the body; it stays false when that field is
        /// missing or not a boolean.
        /// </summary>
        public bool Licensed
        {
            get;
            set;
        }
        public bool Expired
        {
            get;
            set;
        }
        /// <summary>
        /// Starts as the whole response body or an exception message. ParseBody replaces it with
        /// the "error" or "message" value when present.
        /// </summary>
        public string RawResponse
        {
            get;
            set;
        }
        public string Status
        {
            get;
            set;
        }
        /// <summary>
        /// Filled from the "deviceHash" field and later used by Store and DeactivateLicense.
        /// </summary>
        public string Token
        {
            get;
            set;
        }
        /// <summary>
        /// Filled from the "expiressIn" field; 0 when absent or not an integer.
        /// </summary>
        public int RemainingDays
        {
            get;
            set;
        }
        /// <summary>
        /// Filled from the "totalAllowedIPs" field.
        /// </summary>
        public int MaxDevices
        {
            get;
            set;
        }
    }

    public static class LicenseClient
    {
        // База сервера лицензий. Может быть переопределена настройкой LicenseServerUrl.
        public const string ApiBaseUrl = "https://licensing.example";
        public const string ProductName = "netshift";

        /// <summary>
        /// The bitwise OR adds TLS 1.2 to the enabled protocols without removing others. It runs
        /// once, before LicenseClient is first used, and a failure is ignored.
        /// </summary>
        static LicenseClient()
        {
            try
            {
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 10 seconds, applied both to getting a response and to each stream read or write.
        /// </summary>
        private const int TimeoutMs = 10000;

        // ---------------- публичные методы ----------------

        public static LicenseResult Activate(AppSettings s, string key, string mac, string device)
        {
            // deviceName is always the fixed product constant; transportDeviceId is added,
            // trimmed, only when a non-blank device value is given.
            Dictionary<string, object> body = new Dictionary<string, object>();
            body["key"] = key;
            body["mac"] = mac;
            body["deviceName"] = ProductName;
            if (!string.IsNullOrWhiteSpace(device))
            {
                body["transportDeviceId"] = device.Trim();
            }
            return Post(s, "/activate", body);
        }

        public static LicenseResult Verify(AppSettings s, string key, string mac)
        {
            // Unlike Activate and StartTrial, no transportDeviceId is ever sent for a check.
            Dictionary<string, object> body = new Dictionary<string, object>();
            body["key"] = key;
            body["mac"] = mac;
            body["deviceName"] = ProductName;
            return Post(s, "/checklicense", body);
        }

        public static LicenseResult StartTrial(AppSettings s, string key, string mac, string device)
        {
            // Same body shape as Activate, posted to /trial; key may be null.
            Dictionary<string, object> body = new Dictionary<string, object>();
            body["key"] = key;
            body["mac"] = mac;
            body["deviceName"] = ProductName;
            if (!string.IsNullOrWhiteSpace(device))
            {
                body["transportDeviceId"] = device.Trim();
            }
            return Post(s, "/trial", body);
        }

        public static LicenseResult Revoke(AppSettings s, string device)
        {
            // Only the device id is sent, with no key or MAC.
            Dictionary<string, object> body = new Dictionary<string, object>();
            body["transportDeviceId"] = device.Trim();
            return Post(s, "/revoke", body);
        }

        // База сервера из настроек (trim + без хвостового слеша), иначе — ApiBaseUrl.
        private static string BaseUrl(AppSettings s)
        {
            string custom = s == null ? null : s.LicenseServerUrl;
            if (!string.IsNullOrWhiteSpace(custom))
            {
                // Trailing slashes are stripped so that appending a path such as "/activate" does
                // not produce a double slash.
                return custom.Trim().TrimEnd(new char[] { '/' });
            }
            return ApiBaseUrl;
        }

        // ---------------- транспорт ----------------

        private static LicenseResult Post(AppSettings s, string path, Dictionary<string, object> body)
        {
            string baseUrl = BaseUrl(s);
            LicenseResult result = new LicenseResult();
            string url = baseUrl + path;

            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                req.ContentType = "application/json";
                req.Accept = "application/json";
                req.Timeout = TimeoutMs;
                req.ReadWriteTimeout = TimeoutMs;
                // With KeepAlive off, each call opens and closes its own connection.
                req.KeepAlive = false;
                // The user agent carries the assembly version; with no version, only the prefix
                // and slash are sent.
                req.UserAgent = "NetShift/" + typeof(LicenseClient).Assembly.GetName().Version?.ToString();

                JavaScriptSerializer ser = new JavaScriptSerializer();
                string json = ser.Serialize(body);
                byte[] data = Encoding.UTF8.GetBytes(json);
                // ContentLength uses the UTF-8 byte count, which can exceed the character count
                // for non-ASCII keys or names.
                req.ContentLength = data.Length;
                using (Stream stream = req.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                // HttpWebRequest.GetResponse throws WebException for non-success status codes, so
                // error bodies are handled in the catch below.
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    {
                        result.RawResponse = reader.ReadToEnd();
                        result.Success = true;
                    }
                }
            }
            catch (WebException wex)
            {
                // A WebException without an HTTP response means nothing came back from the server;
                // this returns without calling ParseBody.
                HttpWebResponse httpResp = wex.Response as HttpWebResponse;
                if (httpResp == null)
                {
                    result.Success = false;
                    result.IsTransportError = true;
                    result.RawResponse = wex.Message;
                    return result;
                }
                // Бизнес-ошибка сервера приходит со статусом != 200 и телом JSON.
                using (httpResp)
                {
                    // If the error body cannot be read, RawResponse becomes null and ParseBody
                    // returns the result unchanged.
                    try
                    {
                        using (StreamReader reader = new StreamReader(httpResp.GetResponseStream(), Encoding.UTF8))
                        {
                            result.RawResponse = reader.ReadToEnd();
                        }
                    }
                    catch
                    {
                        result.RawResponse = null;
                    }
                }
                // An HTTP error with a body is not a transport error and falls through to
                // ParseBody like a success.
                result.Success = false;
                result.IsTransportError = false;
            }
            catch (Exception ex)
            {
                // Other exceptions, such as a malformed server URL from settings, are also
                // reported as transport errors.
                result.Success = false;
                result.IsTransportError = true;
                result.RawResponse = ex.Message;
                return result;
            }

            return ParseBody(result);
        }

        /// <summary>
        /// Bodies that are blank, not JSON, or not a JSON object are returned unchanged. Missing
        /// fields keep their defaults of false, 0 or null. Example:
        /// {"success":true,"expired":false,"expiressIn":12} gives Licensed true, Expired false and
        /// RemainingDays 12.
        /// </summary>
        private static LicenseResult ParseBody(LicenseResult r)
        {
            if (string.IsNullOrWhiteSpace(r.RawResponse))
            {
                return r;
            }
            Dictionary<string, object> dict = null;
            try
            {
                dict = new JavaScriptSerializer().DeserializeObject(r.RawResponse) as Dictionary<string, object>;
            }
            catch
            {
                return r;
            }
            if (dict == null)
            {
                return r;
            }

            object v;
            // Бизнес-ошибка сервера.
            if (dict.TryGetValue("error", out v) && v != null)
            {
                // An "error" field overrides everything else, even on HTTP 200: Success and
                // Licensed become false and the error text replaces the raw body.
                r.Success = false;
                r.Licensed = false;
                r.RawResponse = v.ToString();
                return r;
            }
            if (dict.TryGetValue("message", out v) && v != null)
            {
                // Replacing the raw body with the message lets Text show it to the user instead of
                // JSON.
                r.RawResponse = v.ToString();
            }
            if (dict.TryGetValue("success", out v) && v is bool)
            {
                r.Licensed = (bool)v;
            }
            if (dict.TryGetValue("expired", out v) && v is bool)
            {
                r.Expired = (bool)v;
            }
            if (dict.TryGetValue("status", out v) && v != null)
            {
                r.Status = v.ToString();
            }
            if (dict.TryGetValue("deviceHash", out v) && v != null)
            {
                r.Token = v.ToString();
            }
            int n;
            // int.TryParse on ToString accepts both a JSON number and a numeric string.
            if (dict.TryGetValue("expiressIn", out v) && v != null && int.TryParse(v.ToString(), out n))
            {
                r.RemainingDays = n;
            }
            int t;
            if (dict.TryGetValue("totalAllowedIPs", out v) && v != null && int.TryParse(v.ToString(), out t))
            {
                r.MaxDevices = t;
            }
            return r;
        }
    }

    // Licence state from the server's answers kept in AppSettings; only a server answer grants use.
    public static class LicenseManager
    {
        /// <summary>
        /// Stored in AppSettings.LicenseState by name, via ToString in Store.
        /// </summary>
        public enum LicenseState
        {
            Licensed,
            TrialActive,
            LicenseExpired,
            TrialExpired
        }

        public sealed class LicenseStatus
        {
            public LicenseState Status { get; set; }
            public string Message { get; set; }
            public int DaysLeft { get; set; }
        }

        /// <summary>
        /// No network call is made here. A null or unknown stored state falls back to TrialExpired.
        /// IsDefined is needed because Enum.TryParse also accepts numeric strings, so "7" parses
        /// but is not a defined value.
        /// </summary>
        public static LicenseStatus GetLicenseStatus(AppSettings s)
        {
            LicenseState st;
            if (!Enum.TryParse(s.LicenseState, out st) || !Enum.IsDefined(typeof(LicenseState), st))
            {
                st = LicenseState.TrialExpired;
            }
            string msg;
            switch (st)
            {
                case LicenseState.Licensed:
                    msg = Localizer.TranslateFormat("Lic_MsgLicensed", s.LicenseDaysLeft);
                    break;
                case LicenseState.TrialActive:
                    msg = Localizer.TranslateFormat("Lic_MsgTrial", s.LicenseDaysLeft);
                    break;
                case LicenseState.LicenseExpired:
                    msg = Localizer.Translate("Lic_MsgExpired");
                    break;
                default:
                    msg = Localizer.Translate("Lic_MsgTrialEnded");
                    break;
            }
            return new LicenseStatus { Status = st, Message = msg, DaysLeft = s.LicenseDaysLeft };
        }

        /// <summary>
        /// A running trial counts as licensed just like a full license.
        /// </summary>
        public static bool IsLicensed(AppSettings s)
        {
            LicenseState st = GetLicenseStatus(s).Status;
            return st == LicenseState.Licensed || st == LicenseState.TrialActive;
        }

        // Verifies the stored key, or asks for the trial without one, when the last check is older than hours.
        public static void RefreshLicenseIfDue(AppSettings s, int hours)
        {
            // A stamp in the future counts as due, so a moved clock can't postpone the check.
            TimeSpan age = DateTime.UtcNow - (s.LastLicenseCheckUtc ?? DateTime.MinValue);
            // Example with hours = 24: a check three hours ago returns early, while a missing
            // stamp becomes DateTime.MinValue and is always due. With hours = 0, every call is
            // due.
            if (age >= TimeSpan.Zero && age < TimeSpan.FromHours(hours))
            {
                return;
            }
            // With no stored key, the trial endpoint is asked instead, with no key and no device
            // id.
            bool trial = string.IsNullOrWhiteSpace(s.LicenseKey);
            LicenseResult r = trial
                ? LicenseClient.StartTrial(s, null, GetMachineFingerprint(), null)
                : LicenseClient.Verify(s, s.LicenseKey, GetMachineFingerprint());
            // On a transport error the stored state and check time stay as they were, so the next
            // call tries again.
            if (r.IsTransportError)
            {
                return;
            }
            // SaveSettings can throw on write errors, and those reach the caller.
            Store(s, r, trial);
            SettingsStore.SaveSettings(s);
        }

        // SHA-256 of the machine name and the lowest non-loopback MAC, as four hex groups.
        public static string GetMachineFingerprint()
        {
            List<string> macs = new List<string>();
            try
            {
                foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Loopback adapters are skipped, and so are addresses made only of zeros, such
                    // as "000000000000".
                    string m = n.NetworkInterfaceType == NetworkInterfaceType.Loopback ? "" : n.GetPhysicalAddress().ToString();
                    if (m.Length > 0 && m.Trim('0').Length > 0)
                    {
                        macs.Add(m);
                    }
                }
            }
            catch
            {
            }
            // The ordinal sort makes the chosen MAC independent of adapter enumeration order.
            macs.Sort(StringComparer.Ordinal);
            byte[] h;
            using (SHA256 sha = SHA256.Create())
            {
                // Machine names are upper-cased first, so case changes do not alter the hash. With
                // no usable MAC, the hashed text ends right after the "|".
                h = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant() + "|" + (macs.Count > 0 ? macs[0] : "")));
            }
            // Only the first 8 hash bytes are used, giving 16 upper-case hex digits split into
            // four groups of four.
            string hex = BitConverter.ToString(h, 0, 8).Replace("-", "");
            return hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4);
        }

        /// <summary>
        /// The email is passed as the device argument, so it is sent as transportDeviceId when
        /// non-blank. On success the key, email and stored state are updated, but this method does
        /// not save the settings.
        /// </summary>
        public static bool ActivateLicense(AppSettings s, string key, string email, out string message)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                message = Localizer.Translate("Lic_MsgKeyRequired");
                return false;
            }
            LicenseResult r = LicenseClient.Activate(s, key.Trim(), GetMachineFingerprint(), email);
            bool ok = Accepted(r);
            message = Text(r, ok ? "Lic_MsgActivated" : "Lic_MsgRefused");
            if (ok)
            {
                s.LicenseKey = key.Trim();
                s.LicenseEmail = email;
                Store(s, r, false);
            }
            return ok;
        }

        public static bool CheckEmailAvailable(AppSettings s, string email, out string message)
        {
            if (email == null || !Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
            {
                message = Localizer.Translate("Lic_MsgEmailInvalid");
                return false;
            }
            // This asks the trial endpoint with the email; the result only drives the returned
            // flag and message and is not stored.
            LicenseResult r = LicenseClient.StartTrial(s, null, GetMachineFingerprint(), email);
            bool ok = Accepted(r);
            message = Text(r, ok ? "Lic_MsgEmailSent" : "Lic_MsgRefused");
            return ok;
        }

        public static bool ValidateStoredLicense(AppSettings s, out string message)
        {
            if (string.IsNullOrWhiteSpace(s.LicenseKey))
            {
                message = Localizer.Translate("Lic_MsgNoKey");
                return false;
            }
            LicenseResult r = LicenseClient.Verify(s, s.LicenseKey, GetMachineFingerprint());
            bool ok = Accepted(r);
            message = Text(r, ok ? "Lic_MsgVerified" : "Lic_MsgRefused");
            // A refused key is still stored, which records LicenseExpired; only transport errors
            // leave the settings untouched.
            if (!r.IsTransportError)
            {
                Store(s, r, false);
                SettingsStore.SaveSettings(s);
            }
            return ok;
        }

        public static bool DeactivateLicense(AppSettings s, out string message)
        {
            // The stored token is preferred; without one, the current machine fingerprint is sent
            // as the device id.
            LicenseResult r = LicenseClient.Revoke(s, s.LicenseToken ?? GetMachineFingerprint());
            bool ok = Accepted(r);
            message = Text(r, ok ? "Lic_MsgReleased" : "Lic_MsgRefused");
            if (ok)
            {
                s.LicenseKey = null;
                s.LicenseToken = null;
                // Clearing the state makes GetLicenseStatus report TrialExpired afterwards.
                // LastLicenseCheckUtc and LicenseEmail are left as they were.
                s.LicenseState = null;
                s.LicenseDaysLeft = 0;
                SettingsStore.SaveSettings(s);
            }
            return ok;
        }

        private static bool Accepted(LicenseResult r)
        {
            // All three must hold, so an HTTP error body saying success true is still refused,
            // because Success is false there.
            return r.Success && r.Licensed && !r.Expired;
        }

        private static void Store(AppSettings s, LicenseResult r, bool trial)
        {
            // Example: a refused trial request stores TrialExpired, while an accepted key check
            // stores Licensed.
            LicenseState st = Accepted(r)
                ? (trial ? LicenseState.TrialActive : LicenseState.Licensed)
                : (trial ? LicenseState.TrialExpired : LicenseState.LicenseExpired);
            s.LicenseState = st.ToString();
            // Days are overwritten even on refusal, becoming 0 when the server sent no
            // "expiressIn"; the token is kept if no "deviceHash" came back.
            s.LicenseDaysLeft = r.RemainingDays;
            s.LicenseToken = r.Token ?? s.LicenseToken;
            s.LastLicenseCheckUtc = DateTime.UtcNow;
        }

        // The server's text; else the key's sentence, or the unreachable one on a transport error.
        private static string Text(LicenseResult r, string key)
        {
            if (r.IsTransportError)
            {
                return Localizer.Translate("Lic_MsgUnreachable");
            }
            string t = r.RawResponse;
            // Text starting with "{" is a JSON body that ParseBody did not reduce to a message, so
            // the localized sentence is shown instead.
            return string.IsNullOrWhiteSpace(t) || t.TrimStart().StartsWith("{") ? Localizer.Translate(key) : t;
        }
    }
}
