/*
 * Builds a sorted list of network adapters by joining three sources on the adapter id: a WMI
 * adapter query, a WMI configuration query and the .NET NetworkInterface list. GetAdapters loads
 * the configuration and interface lookups first. It then walks the adapter rows, drops loopback,
 * tunnel and empty rows, and drops virtual rows unless hidden ones are wanted. Each kept row fills
 * an AdapterInfo, takes IPv4, mask, gateway and DNS from its configuration, and gets display text.
 * FindAdapterById rescans, and ToIpProfile and ToApplyRequest convert an adapter into a profile
 * and a profile into an apply request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using App.Strings;
using NetShift.Core;

namespace AdapterDiagnostics
{
    /// <summary>
    /// Enumerates network adapters (WMI plus NetworkInformation) and converts them
    /// to profiles and apply requests.
    /// </summary>
    public static class AdapterScanner
    {
        /// <summary>
        /// If the main query throws, the error is logged and the adapters collected before the
        /// failure are still sorted and returned, so callers get a possibly partial list rather
        /// than an exception.
        /// </summary>
        public static List<AdapterInfo> GetAdapters(bool includeHidden)
        {
            List<AdapterInfo> final = new List<AdapterInfo>();
            // Both lookups catch their own errors, so either can come back empty; adapters then
            // just lack that source's data.
            Dictionary<string, System.Net.NetworkInformation.NetworkInterface> ni = GetNetworkInterfaces();
            Dictionary<string, ManagementObject> cfg = GetAdapterConfigs();

            ManagementObjectSearcher searcher = null;
            ManagementObjectCollection rows = null;
            try
            {
                searcher = new ManagementObjectSearcher(StringTable.mS());
                rows = searcher.Get();

                foreach (ManagementObject m in rows)
                {
                    string guid = Text(m[StringTable.ms()]);
                    // A row without an id cannot be joined to either lookup, so it is skipped.
                    if (string.IsNullOrEmpty(guid)) continue;

                    string desc = Text(m[StringTable.mT()]);
                    string friendly = Text(m[StringTable.mt()]);
                    ManagementObject config;
                    // A missing entry leaves config or nic null. The later code treats null as "no
                    // data" for that source.
                    cfg.TryGetValue(guid, out config);
                    System.Net.NetworkInformation.NetworkInterface nic;
                    ni.TryGetValue(guid, out nic);
                    // With no matching NetworkInterface the adapter counts as not wireless and,
                    // below, as not up.
                    bool wireless = (nic != null && nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211);

                    // Skip raw tunnel/loopback nics entirely.
                    if (nic != null && (nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Loopback ||
                                        nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Tunnel))
                        continue;

                    bool virt = IsVirtual(desc, friendly, nic);
                    // Virtual adapters are kept only when includeHidden is true; they still carry
                    // IsVirtual so the sort can push them down.
                    if (virt && !includeHidden) continue;

                    // A row with no friendly name, no configuration and no interface would carry
                    // only its description, so it is dropped.
                    if (string.IsNullOrEmpty(friendly) && config == null && nic == null)
                        continue;

                    AdapterInfo info = new AdapterInfo
                    {
                        Id = guid,
                        Name = string.IsNullOrEmpty(friendly) ? desc : friendly,
                        Description = desc,
                        Mac = Text(m[StringTable.mU()]),
                        IsVirtual = virt,
                        IsWireless = wireless,
                        IsUp = (nic != null && nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                    };
                    // Without a configuration row the DHCP and address fields keep their defaults,
                    // and ComputeDisplay shows placeholder text.
                    if (config != null) ReadRuntimeSettings(info, config);
                    ComputeDisplay(info);
                    final.Add(info);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError(StringTable.mu(), ex);
            }
            finally
            {
                if (rows != null)
                {
                    rows.Dispose();
                }

                if (searcher != null)
                {
                    searcher.Dispose();
                }

                // The configuration objects stay alive until here because ReadRuntimeSettings
                // reads them inside the loop; disposing them earlier would break that read.
                foreach (ManagementObject v in cfg.Values)
                {
                    v.Dispose();
                }
            }

            // Up adapters come first (true sorts before false in descending order), then physical
            // before virtual, then by name ignoring case. For example, an up virtual adapter is
            // listed before a down physical one.
            return final
                .OrderByDescending(x => x.IsUp)
                .ThenBy(x => x.IsVirtual)
                .ThenBy(x => x.Name, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
        }

        /// <summary>
        /// Runs a full GetAdapters scan with hidden adapters included, so each lookup costs a
        /// complete rescan. Returns null for an empty id or when no adapter's id matches, ignoring
        /// case.
        /// </summary>
        public static AdapterInfo FindAdapterById(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            return GetAdapters(true).FirstOrDefault(x => string.Equals(x.Id, id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Only the first two DNS entries are kept; a missing entry becomes an empty string rather
        /// than null.
        /// </summary>
        public static IpProfile ToIpProfile(AdapterInfo adapter)
        {
            return new IpProfile
            {
                Name = adapter.Name,
                AdapterId = adapter.Id,
                AdapterName = adapter.Name,
                Dhcp = adapter.Dhcp,
                Address = adapter.Ipv4,
                Mask = adapter.Mask,
                Gateway = adapter.Gateway,
                Dns1 = adapter.Dns != null && adapter.Dns.Count > 0 ? adapter.Dns[0] : string.Empty,
                Dns2 = adapter.Dns != null && adapter.Dns.Count > 1 ? adapter.Dns[1] : string.Empty
            };
        }

        /// <summary>
        /// The target adapter id is passed separately, so a profile saved for one adapter can be
        /// applied to another. A DHCP profile leaves the static fields unset; a static one has its
        /// fields trimmed, with null turned into an empty string.
        /// </summary>
        public static ApplyRequest ToApplyRequest(IpProfile p, string targetAdapterId)
        {
            ApplyRequest req = new ApplyRequest { AdapterId = targetAdapterId, Dhcp = p.Dhcp, EnableIfDisabled = true };
            if (!p.Dhcp)
            {
                req.Address = (p.Address ?? string.Empty).Trim();
                req.Mask = (p.Mask ?? string.Empty).Trim();
                req.Gateway = (p.Gateway ?? string.Empty).Trim();
                req.Dns = p.DnsList();
            }
            return req;
        }

        // ---- internals ------------------------------------------------
        private static Dictionary<string, System.Net.NetworkInformation.NetworkInterface> GetNetworkInterfaces()
        {
            // Keyed by NetworkInterface.Id ignoring case so it matches the WMI id text whatever
            // its letter case; a repeated id keeps the last interface.
            Dictionary<string, System.Net.NetworkInformation.NetworkInterface> dict =
                new Dictionary<string, System.Net.NetworkInformation.NetworkInterface>(System.StringComparer.OrdinalIgnoreCase);
            try
            {
                foreach (System.Net.NetworkInformation.NetworkInterface n in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    dict[n.Id] = n;
                }
            }
            catch (System.Exception ex)
            {
                Logger.WriteError(StringTable.mV(), ex);
            }
            return dict;
        }
        private static Dictionary<string, ManagementObject> GetAdapterConfigs()
        {
            Dictionary<string, ManagementObject> configs = new Dictionary<string, ManagementObject>(System.StringComparer.OrdinalIgnoreCase);
            ManagementObjectSearcher searcher = null;
            try
            {
                searcher = new ManagementObjectSearcher(StringTable.mv());
                // The collection is disposed by the using block, but the row objects themselves
                // are kept in the dictionary and disposed by GetAdapters after use. A repeated id
                // keeps the last row.
                using (ManagementObjectCollection rows = searcher.Get())
                foreach (ManagementObject o in rows)
                {
                    string id = Text(o[StringTable.mW()]);
                    if (!string.IsNullOrEmpty(id)) configs[id] = o;
                }
            }
            catch (System.Exception ex)
            {
                // On failure the rows gathered so far are returned, so the caller still works with
                // partial data.
                Logger.WriteError(StringTable.mw(), ex);
            }
            finally
            {
                if (searcher != null)
                {
                    searcher.Dispose();
                }
            }
            return configs;
        }
        private static void ReadRuntimeSettings(AdapterInfo a, ManagementObject config)
        {
            // Flag yields false when the value is missing or not convertible, so an unreadable
            // setting reads as static.
            a.Dhcp = Flag(config[StringTable.mX()]);
            var ips = config[StringTable.mx()] as string[];
            var masks = config[StringTable.mY()] as string[];
            // The address and mask arrays are parallel: the first address passing IsValidIpv4 is
            // taken together with the mask at the same index. If the first entry fails and the
            // second passes, i is 1 and masks[1] is used; if masks is shorter, Mask stays unset.
            if (ips != null)
                for (int i = 0; i < ips.Length; i++)
                    if (Ipv4Utils.IsValidIpv4(ips[i])) { a.Ipv4 = ips[i]; if (masks != null && i < masks.Length) a.Mask = masks[i]; break; }
            var gw = config[StringTable.my()] as string[];
            if (gw != null)
                foreach (string g in gw) if (Ipv4Utils.IsValidIpv4(g)) { a.Gateway = g; break; }
            var dns = config[StringTable.mZ()] as string[];
            if (dns != null)
                foreach (string x in dns) if (Ipv4Utils.IsValidIpv4(x)) a.Dns.Add(x);
        }
        /// <summary>
        /// When an address is present and MaskToPrefix gives a positive prefix, the prefix is
        /// appended after a string-table separator. A zero or negative result, such as the -1 the
        /// self-test expects for a bad mask, shows the bare address; no address shows placeholder
        /// text.
        /// </summary>
        private static void ComputeDisplay(AdapterInfo a)
        {
            if (!string.IsNullOrEmpty(a.Ipv4))
            {
                int pre = Ipv4Utils.MaskToPrefix(a.Mask);
                a.AddressText = pre > 0 ? a.Ipv4 + StringTable.mr() + pre : a.Ipv4;
            }
            else a.AddressText = StringTable.mR();
        }
        /// <summary>
        /// These tokens are matched as substrings of lower-cased text, so a token containing
        /// uppercase letters could never match.
        /// </summary>
        private static readonly string[] virtualTokens = new string[]
        {
            StringTable.NA(), StringTable.Na(), StringTable.NB(),
            StringTable.Nb(), StringTable.NC(), StringTable.Nc(),
            StringTable.ND(), StringTable.Nd(), StringTable.NE(),
            StringTable.Ne(), StringTable.NF(), StringTable.Nf(),
            StringTable.NG(), StringTable.Ng(), StringTable.NH(),
            StringTable.Nh(), StringTable.NI()
        };
        /// <summary>
        /// Description and friendly name are joined with a separator, lower-cased invariantly, and
        /// tested for any token. Inside GetAdapters, tunnel and loopback interfaces are skipped
        /// before this call, so there the name tokens decide.
        /// </summary>
        private static bool IsVirtual(string desc, string friendlyName, System.Net.NetworkInformation.NetworkInterface nic)
        {
            string s = ((desc ?? string.Empty) + StringTable.mz() + (friendlyName ?? string.Empty)).ToLowerInvariant();
            if (virtualTokens.Any(t => s.Contains(t))) return true;
            if (nic != null)
            {
                var ty = nic.NetworkInterfaceType;
                if (ty == System.Net.NetworkInformation.NetworkInterfaceType.Tunnel ||
                    ty == System.Net.NetworkInformation.NetworkInterfaceType.Loopback) return true;
            }
            return false;
        }
        private static string Text(object v)
        {
            return v == null ? string.Empty : Convert.ToString(v);
        }

        private static bool Flag(object v)
        {
            if (v == null) return false;
            // Any conversion failure is treated as false rather than raised.
            try { return Convert.ToBoolean(v); } catch { return false; }
        }
    }
}
