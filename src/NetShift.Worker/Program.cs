using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Web.Script.Serialization;
using AdapterDiagnostics;
using App.Strings;
using NetShift.Core;

namespace NetShift.Worker
{
    // NetShift.Worker.exe request.json result.json: applies one ApplyRequest through WMI.
    // ElevatedApplier starts it elevated and reads the result file, which is always written.
    internal static class Program
    {
        /// <summary>
        /// Exit code 0 when applied, 1 when not, 2 on bad arguments, 3 when the result can't be written.
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: NetShift.Worker.exe request.json result.json");
                return 2;
            }
            JavaScriptSerializer ser = new JavaScriptSerializer();
            ApplyResponse res;
            try
            {
                res = Apply(ser.Deserialize<ApplyRequest>(File.ReadAllText(args[0])));
            }
            catch (Exception ex)
            {
                res = ApplyResponse.Fail("error", ex.Message, 0);
            }
            try
            {
                File.WriteAllText(args[1], ser.Serialize(res), new UTF8Encoding(false));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 3;
            }
            return res.Ok ? 0 : 1;
        }

        private static ApplyResponse Apply(ApplyRequest req)
        {
            if (req == null)
            {
                return ApplyResponse.Fail("bad-request", "Empty request.", 0);
            }
            using (ManagementObject adapter = Find(StringTable.mS(), StringTable.ms(), req.AdapterId))
            using (ManagementObject cfg = Find(StringTable.mv(), StringTable.mW(), req.AdapterId))
            {
                if (cfg == null)
                {
                    return ApplyResponse.Fail("missing", "Adapter not found.", 0);
                }
                string gw = (req.Gateway ?? string.Empty).Trim();
                string[] dns = (req.Dns ?? new System.Collections.Generic.List<string>()).Select(d => (d ?? string.Empty).Trim()).ToArray();
                if (!req.Dhcp && !(Ipv4Utils.IsValidIpv4(req.Address) && Ipv4Utils.MaskToPrefix(req.Mask) > 0
                    && (gw.Length == 0 || Ipv4Utils.IsValidIpv4(gw)) && dns.All(Ipv4Utils.IsValidIpv4)))
                {
                    return ApplyResponse.Fail("invalid", "Invalid address, mask, gateway or DNS server.", 0);
                }

                // Only an adapter that says it is disabled is enabled.
                ApplyResponse r = req.EnableIfDisabled && adapter != null && Equals(adapter["NetEnabled"], false)
                    ? Call(adapter, "Enable") : null;
                if (req.Dhcp)
                {
                    // No DNS servers given: back to automatic.
                    r = r ?? Call(cfg, "EnableDHCP") ?? Call(cfg, "SetDNSServerSearchOrder", new object[] { null });
                }
                else
                {
                    r = r ?? Call(cfg, "EnableStatic", new[] { req.Address.Trim() }, new[] { req.Mask.Trim() })
                        ?? (gw.Length == 0 ? null : Call(cfg, "SetGateways", new[] { gw }, new ushort[] { 1 }))
                        ?? Call(cfg, "SetDNSServerSearchOrder", new object[] { dns.Length > 0 ? dns : null });
                }
                if (r != null)
                {
                    return r;
                }
            }

            // Read back: the DHCP state, and for static the address, must have taken.
            using (ManagementObject now = Find(StringTable.mv(), StringTable.mW(), req.AdapterId))
            {
                bool dhcp = now != null && Convert.ToBoolean(now[StringTable.mX()]);
                string[] ips = now == null ? null : now[StringTable.mx()] as string[];
                bool took = req.Dhcp ? dhcp : !dhcp && ips != null && ips.Contains(req.Address.Trim());
                return took ? new ApplyResponse { Ok = true } : ApplyResponse.Fail("notapplied", "The new settings did not take.", 0);
            }
        }

        /// <summary>
        /// Queries the whole class and filters in code, so no value goes into the WQL.
        /// </summary>
        private static ManagementObject Find(string query, string idProperty, string id)
        {
            using (ManagementObjectSearcher s = new ManagementObjectSearcher(query))
            using (ManagementObjectCollection rows = s.Get())
            {
                foreach (ManagementObject o in rows)
                {
                    if (!string.IsNullOrEmpty(id) && string.Equals(Convert.ToString(o[idProperty]), id, StringComparison.OrdinalIgnoreCase))
                    {
                        return o;
                    }
                    o.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Null when WMI returns 0 or 1 (done, reboot needed); otherwise a failure carrying its value.
        /// </summary>
        private static ApplyResponse Call(ManagementObject o, string method, params object[] args)
        {
            uint rc = Convert.ToUInt32(o.InvokeMethod(method, args));
            return rc <= 1 ? null : ApplyResponse.Fail("wmi", method + " returned " + rc + ".", (int)rc);
        }
    }
}
