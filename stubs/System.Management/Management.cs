// Stand-in for Windows' WMI (System.Management), used only off Windows. The machine's adapters
// live in the JSON file named by WMI_STUB_FILE: a list of instances per WMI class, each an object
// with WMI's property names. Queries read the file; methods check their arguments, return the
// values Windows returns and write each change back to the file.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string className;

        /// <summary>
        /// Only "SELECT ... FROM class" is understood; no WHERE.
        /// </summary>
        public ManagementObjectSearcher(string query)
        {
            string[] w = (query ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            int i = Array.FindIndex(w, x => x.Equals("FROM", StringComparison.OrdinalIgnoreCase));
            className = i >= 0 && i + 1 < w.Length ? w[i + 1] : string.Empty;
        }

        public ManagementObjectCollection Get()
        {
            object[] rows = Machine.Rows(Machine.Load(), className);
            return new ManagementObjectCollection(rows.Select((r, i) => new ManagementObject(className, i, (Dictionary<string, object>)r)).ToList());
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly string className;
        private readonly int row;
        private readonly Dictionary<string, object> props;

        internal ManagementObject(string className, int row, Dictionary<string, object> props)
        {
            this.className = className;
            this.row = row;
            this.props = props;
        }

        /// <summary>
        /// The value as read by the query; JSON arrays come back as string[], absent ones as null.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object v;
                props.TryGetValue(propertyName, out v);
                object[] a = v as object[];
                return a == null ? v : Array.ConvertAll(a, Convert.ToString);
            }
        }

        /// <summary>
        /// Returns WMI's uint result; on 0 the change is written to the machine file.
        /// </summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            Dictionary<string, object> root = Machine.Load();
            Dictionary<string, object> p = (Dictionary<string, object>)Machine.Rows(root, className)[row];
            uint rc = Call(methodName, p, args ?? new object[0]);
            if (rc == 0)
            {
                Machine.Save(root);
            }
            return rc;
        }

        public void Dispose()
        {
        }

        private static uint Call(string method, Dictionary<string, object> p, object[] a)
        {
            if (method == "Enable")
            {
                p["NetEnabled"] = true;
                return 0;
            }
            object on;
            if (!p.TryGetValue("IPEnabled", out on) || !Convert.ToBoolean(on))
            {
                return 84;
            }
            string[] x = a.Length > 0 ? a[0] as string[] : null;
            switch (method)
            {
                case "EnableStatic":
                    string[] m = a.Length > 1 ? a[1] as string[] : null;
                    if (x == null || x.Length == 0 || !x.All(IsIp)) return 70;
                    if (m == null || m.Length != x.Length || !m.All(IsMask)) return 66;
                    p["IPAddress"] = x;
                    p["IPSubnet"] = m;
                    p["DHCPEnabled"] = false;
                    return 0;
                case "SetGateways":
                    if (x == null || !x.All(IsIp)) return 71;
                    p["DefaultIPGateway"] = x;
                    return 0;
                case "SetDNSServerSearchOrder":
                    // None given: back to automatic, which leaves no servers here.
                    if (x != null && !x.All(IsIp)) return 70;
                    p["DNSServerSearchOrder"] = x != null && x.Length > 0 ? x : null;
                    return 0;
                case "EnableDHCP":
                    p["DHCPEnabled"] = true;
                    return 0;
            }
            throw new NotSupportedException(method);
        }

        private static bool IsIp(string s)
        {
            IPAddress ip;
            return s != null && s.Split('.').Length == 4 && IPAddress.TryParse(s, out ip)
                && ip.AddressFamily == Net.Sockets.AddressFamily.InterNetwork;
        }

        private static bool IsMask(string s)
        {
            if (!IsIp(s)) return false;
            byte[] b = IPAddress.Parse(s).GetAddressBytes();
            uint inv = ~((uint)b[0] << 24 | (uint)b[1] << 16 | (uint)b[2] << 8 | b[3]);
            // Contiguous ones from the top, and not all zeros.
            return inv != uint.MaxValue && (inv & (inv + 1)) == 0;
        }
    }

    internal static class Machine
    {
        private static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("WMI_STUB_FILE"); }
        }

        /// <summary>
        /// A missing variable or file is a machine without instances.
        /// </summary>
        internal static Dictionary<string, object> Load()
        {
            string f = FilePath;
            if (string.IsNullOrEmpty(f) || !File.Exists(f)) return new Dictionary<string, object>();
            return new JavaScriptSerializer().DeserializeObject(File.ReadAllText(f)) as Dictionary<string, object>
                ?? new Dictionary<string, object>();
        }

        internal static object[] Rows(Dictionary<string, object> root, string className)
        {
            object v;
            return root.TryGetValue(className, out v) && v is object[] ? (object[])v : new object[0];
        }

        internal static void Save(Dictionary<string, object> root)
        {
            File.WriteAllText(FilePath, new JavaScriptSerializer().Serialize(root), new UTF8Encoding(false));
        }
    }
}
