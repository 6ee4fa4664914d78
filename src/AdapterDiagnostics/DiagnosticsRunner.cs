/*
 * Runs a headless self-test and writes one pass or fail line per check to a temp log. A check
 * delegate records each result and counts failures. Checks run in order: IP math against fixed
 * expected values, a profile export and import round trip through a temp file, a live adapter scan
 * that exercises AdapterScanner, then applier presence and connectivity probes. An exception stops
 * the remaining checks and counts as one failure. A header with the overall result is placed
 * first, and errors while writing the log are ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using App.Strings;
using NetShift.Core;

namespace AdapterDiagnostics
{
    /// <summary>
    /// Headless self-test covering IP math, profile import/export, adapter listing
    /// and verification probes. Results are written to a log file in the temp folder.
    /// </summary>
    public static class DiagnosticsRunner
    {
        /// <summary>Log file written by the self-test.</summary>
        public static string LogFilePath
        {
            // Recomputed on each read from the current temp folder.
            get { return Path.Combine(Path.GetTempPath(), StringTable.Ni()); }
        }

        public static void RunSelfTest()
        {
            var lines = new List<string>();
            int fail = 0;
            // The delegate captures lines and fail, so a failed check is recorded and counted
            // without stopping later checks.
            Action<string, bool> check = delegate(string name, bool ok)
            {
                if (!ok) fail++;
                lines.Add((ok ? StringTable.nO() : StringTable.nn()) + name);
            };
            try
            {
                // 1) IP math
                check(StringTable.NJ(), Ipv4Utils.PrefixToMask(24) == StringTable.K());
                check(StringTable.Nj(), Ipv4Utils.PrefixToMask(30) == StringTable.NK());
                check(StringTable.Nk(), Ipv4Utils.MaskToPrefix(StringTable.K()) == 24);
                check(StringTable.NL(), Ipv4Utils.MaskToPrefix(StringTable.Nl()) == -1);
                check(StringTable.NM(), Ipv4Utils.MaskToPrefix(StringTable.Nm()) == 0);
                string address, mask;
                bool parsed = Ipv4Utils.TryParseCidr(StringTable.NN(), out address, out mask);
                check(StringTable.Nn(), parsed && address == StringTable.j() && mask == StringTable.K());
                check(StringTable.NO(), !Ipv4Utils.TryParseCidr(StringTable.No(), out address, out mask));
                check(StringTable.NP(), Ipv4Utils.IsValidIpv4(StringTable.k()));
                check(StringTable.Np(), !Ipv4Utils.IsValidIpv4(StringTable.NQ()));
                check(StringTable.Nq(), !Ipv4Utils.IsValidIpv4(StringTable.NR()));
                check(StringTable.Nr(), !Ipv4Utils.IsValidIpv4(StringTable.Mx()));
                check(StringTable.NS(), Ipv4Utils.IsSameSubnet(StringTable.j(), StringTable.K(), StringTable.k()));
                check(StringTable.Ns(), !Ipv4Utils.IsSameSubnet(StringTable.j(), StringTable.K(), StringTable.NT()));
                check(StringTable.Nt(), Ipv4Utils.AppendPrefix(StringTable.j(), StringTable.K()) == StringTable.NN());

                // 2) Profile file round trip (temp file, never the real one)
                var pl = new List<IpProfile> {
                    new IpProfile { Name = StringTable.S(), Dhcp = false, Address = StringTable.s(), Mask = StringTable.K(), Gateway = StringTable.T(), Dns1 = StringTable.t() },
                    new IpProfile { Name = StringTable.W(), Dhcp = true } };
                string tmp = Path.Combine(Path.GetTempPath(), StringTable.NU());
                SettingsStore.ExportProfiles(tmp, pl);
                // A fresh ProfileFile starts empty, so the import counts below are exact.
                var pf = new ProfileFile();
                // By the checks below, firstImport[0] counts profiles added and firstImport[1]
                // counts profiles updated. The first import into an empty file must give 2 added
                // and 0 updated.
                int[] firstImport = SettingsStore.ImportProfiles(tmp, pf);
                check(StringTable.Nu(), firstImport[0] == 2 && firstImport[1] == 0 && pf.Profiles.Count == 2);
                // Importing the same file again must add nothing. It must update both profiles and
                // leave the count at 2, so merging never duplicates.
                int[] secondImport = SettingsStore.ImportProfiles(tmp, pf); // identical merge
                check(StringTable.NV(), secondImport[0] == 0 && secondImport[1] == 2 && pf.Profiles.Count == 2);
                check(StringTable.Nv(), pf.Profiles.Exists(p => p.Name == StringTable.W() && p.Dhcp));
                // If no profile has this name, Find returns null and the property read throws; the
                // outer catch then counts one failure.
                string summary = pf.Profiles.Find(p => p.Name == StringTable.S()).SummaryText;
                check(StringTable.NW(), summary == StringTable.Nw());

                // 3) Live adapter list
                var all = AdapterScanner.GetAdapters(true);
                // The count and per-adapter lines are only informational; they do not count as
                // checks.
                lines.Add(StringTable.NX() + all.Count);
                foreach (var adapter in all)
                    lines.Add(StringTable.Nx() + adapter.Name + StringTable.P() + adapter.AddressText + StringTable.NY() + adapter.Dhcp + StringTable.Ny() + adapter.IsUp + StringTable.NZ() + adapter.IsVirtual + StringTable.P() + adapter.Id);
                // With no adapters this check fails and the lookup and conversion checks are
                // skipped.
                check(StringTable.Nz(), all.Count > 0);
                if (all.Count > 0)
                {
                    // FindAdapterById runs a second full scan, so this passes only if the same id
                    // is still present.
                    var first = AdapterScanner.FindAdapterById(all[0].Id);
                    check(StringTable.nA(), first != null && first.Id == all[0].Id);
                    var prof = AdapterScanner.ToIpProfile(all[0]);
                    check(StringTable.na(), prof.AdapterId == all[0].Id);
                    var req = AdapterScanner.ToApplyRequest(prof, all[0].Id); // never applied
                    // Only the DHCP flag is compared between profile and request.
                    check(StringTable.nB(), req.Dhcp == prof.Dhcp);
                }

                // 4) Applier presence + verification probes
                check(StringTable.nb(), File.Exists(ElevatedApplier.GetApplierPath()));
                lines.Add(StringTable.nC() + ElevatedApplier.GetApplierPath());
                // Probe results are logged but not checked, so network trouble never counts as a
                // failure; with no adapters the gateway is empty and only DNS is probed.
                var probe = ConnectivityVerifier.VerifyGateway(all.Count > 0 ? all[0].Gateway : string.Empty);
                lines.Add(StringTable.nc() + probe.GatewayOk + StringTable.nD() + probe.DnsOk);
            }
            catch (Exception ex)
            {
                // An exception halts every check after the one that threw and counts once,
                // whatever was left.
                fail++;
                lines.Add(StringTable.nd() + ex);
            }
            // Inserted at index 0 after all checks, so the header reflects the final count; with 2
            // failures it reads 2 followed by a string-table suffix.
            lines.Insert(0, fail == 0 ? StringTable.ne() : fail + StringTable.nE());
            try
            {
                // Overwrites any earlier log as UTF-8 without a byte order mark; write errors are
                // ignored so the self-test never throws.
                File.WriteAllText(LogFilePath, string.Join(Environment.NewLine, lines.ToArray()), new System.Text.UTF8Encoding(false));
            }
            catch { }
        }
    }
}
