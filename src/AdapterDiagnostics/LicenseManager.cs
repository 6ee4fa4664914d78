using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using NetShift.Core;

namespace AdapterDiagnostics
{
    // Ответ сервера лицензий. Бизнес-ошибки приходят со статусом != 200 и телом JSON,
    // которое разбирается так же, как успешный ответ.
    public sealed class LicenseResult
    {
        public bool Success
        {
            get;
            set;
        }
        public bool IsTransportError
        {
            get;
            set;
        }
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
        public string Token
        {
            get;
            set;
        }
        public int RemainingDays
        {
            get;
            set;
        }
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

        static LicenseClient()
        {
            try
            {
                // Adds TLS 1.2 on top of the enabled protocols without disabling others; failure
                // is ignored.
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            }
            catch
            {
            }
        }
        private const int TimeoutMs = 10000;

        // ---------------- публичные методы ----------------

        public static LicenseResult Activate(AppSettings s, string key, string mac, string device)
        {
            Dictionary<string, object> body = new Dictionary<string, object>();
            body["key"] = key;
            body["mac"] = mac;
            // deviceName always carries the product name, not the device argument.
            body["deviceName"] = ProductName;
            if (!string.IsNullOrWhiteSpace(device))
            {
                body["transportDeviceId"] = device.Trim();
            }
            return Post(s, "/activate", body);
        }

        public static LicenseResult Verify(AppSettings s, string key, string mac)
        {
            Dictionary<string, object> body = new Dictionary<string, object>();
            body["key"] = key;
            body["mac"] = mac;
            body["deviceName"] = ProductName;
            return Post(s, "/checklicense", body);
        }

        public static LicenseResult StartTrial(AppSettings s, string key, string mac, string device)
        {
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
            Dictionary<string, object> body = new Dictionary<string, object>();
            // Throws NullReferenceException for a null device, unlike the other calls.
            body["transportDeviceId"] = device.Trim();
            return Post(s, "/revoke", body);
        }

        // База сервера из настроек (trim + без хвостового слеша), иначе — ApiBaseUrl.
        private static string BaseUrl(AppSettings s)
        {
            string custom = s == null ? null : s.LicenseServerUrl;
            if (!string.IsNullOrWhiteSpace(custom))
            {
                // Trailing slashes are removed because every path starts with "/".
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
                // KeepAlive off opens a fresh connection per call.
                req.KeepAlive = false;
                req.UserAgent = "NetShift/" + typeof(LicenseClient).Assembly.GetName().Version?.ToString();

                JavaScriptSerializer ser = new JavaScriptSerializer();
                string json = ser.Serialize(body);
                byte[] data = Encoding.UTF8.GetBytes(json);
                // Length is the UTF-8 byte count, which differs from the string length for
                // non-ASCII text.
                req.ContentLength = data.Length;
                using (Stream stream = req.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    {
                        result.RawResponse = reader.ReadToEnd();
                        // Success means only that HTTP returned 2xx; licence state comes from
                        // ParseBody.
                        result.Success = true;
                    }
                }
            }
            catch (WebException wex)
            {
                HttpWebResponse httpResp = wex.Response as HttpWebResponse;
                // No response object means the server was never reached: DNS, timeout, TLS or
                // refused connection.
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
                    try
                    {
                        using (StreamReader reader = new StreamReader(httpResp.GetResponseStream(), Encoding.UTF8))
                        {
                            // A non-2xx body is kept and parsed like a success, since business
                            // errors arrive that way.
                            result.RawResponse = reader.ReadToEnd();
                        }
                    }
                    catch
                    {
                        result.RawResponse = null;
                    }
                }
                result.Success = false;
                result.IsTransportError = false;
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.IsTransportError = true;
                // Other failures, such as a malformed URL, count as transport errors and skip
                // parsing.
                result.RawResponse = ex.Message;
                return result;
            }

            return ParseBody(result);
        }

        private static LicenseResult ParseBody(LicenseResult r)
        {
            // Bodies that are empty, not JSON or not an object leave the result as the transport
            // set it.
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
                r.Success = false;
                r.Licensed = false;
                r.RawResponse = v.ToString();
                return r;
            }
            // When present, "message" replaces the raw JSON in RawResponse.
            if (dict.TryGetValue("message", out v) && v != null)
            {
                r.RawResponse = v.ToString();
            }
            // Licensed reflects the server's "success" field, independent of the HTTP status.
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
            // Values are parsed from ToString, so both numeric and string JSON values are
            // accepted.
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
}
