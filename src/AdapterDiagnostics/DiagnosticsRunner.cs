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
            get { return Path.Combine(Path.GetTempPath(), StringTable.Ni()); }
        }

        /// <summary>
        /// Runs every check in order. If one throws, the checks after it are skipped, the exception
        /// counts as one failure and it goes into the log.
        /// </summary>
        public static void RunSelfTest()
        {
            var lines = new List<string>();
            int fail = 0;
            // Records one line per check and counts each failed one. The counter is read later to
            // build the header line.
            Action<string, bool> T = delegate(string name, bool ok)
            {
                if (!ok) fail++;
                lines.Add((ok ? StringTable.nO() : StringTable.nn()) + name);
            };
            try
            {
                // 1) IP math
                T(StringTable.NJ(), Ipv4Utils.PrefixToMask(24) == StringTable.K());
                T(StringTable.Nj(), Ipv4Utils.PrefixToMask(30) == StringTable.NK());
                T(StringTable.Nk(), Ipv4Utils.MaskToPrefix(StringTable.K()) == 24);
                T(StringTable.NL(), Ipv4Utils.MaskToPrefix(StringTable.Nl()) == -1);
                T(StringTable.NM(), Ipv4Utils.MaskToPrefix(StringTable.Nm()) == 0);
                string address, mask;
                bool parsed = Ipv4Utils.TryParseCidr(StringTable.NN(), out address, out mask);
                T(StringTable.Nn(), parsed && address == StringTable.j() && mask == StringTable.K());
                T(StringTable.NO(), !Ipv4Utils.TryParseCidr(StringTable.No(), out address, out mask));
                T(StringTable.NP(), Ipv4Utils.IsValidIpv4(StringTable.k()));
                T(StringTable.Np(), !Ipv4Utils.IsValidIpv4(StringTable.NQ()));
                T(StringTable.Nq(), !Ipv4Utils.IsValidIpv4(StringTable.NR()));
                T(StringTable.Nr(), !Ipv4Utils.IsValidIpv4(StringTable.Mx()));
                T(StringTable.NS(), Ipv4Utils.IsSameSubnet(StringTable.j(), StringTable.K(), StringTable.k()));
                T(StringTable.Ns(), !Ipv4Utils.IsSameSubnet(StringTable.j(), StringTable.K(), StringTable.NT()));
                T(StringTable.Nt(), Ipv4Utils.AppendPrefix(StringTable.j(), StringTable.K()) == StringTable.NN());

                // 2) Profile file round trip (temp file, never the real one)
                var pl = new List<IpProfile> {
                    new IpProfile { Name = StringTable.S(), Dhcp = false, Address = StringTable.s(), Mask = StringTable.K(), Gateway = StringTable.T(), Dns1 = StringTable.t() },
                    new IpProfile { Name = StringTable.W(), Dhcp = true } };
                // The round trip goes through a temp file, so the user's real profile file is
                // never touched.
                string tmp = Path.Combine(Path.GetTempPath(), StringTable.NU());
                SettingsStore.ExportProfiles(tmp, pl);
                var pf = new ProfileFile();
                // By the checks below, a[0] counts profiles added and a[1] counts profiles
                // skipped. The first import into an empty file must give 2 added and 0 skipped.
                int[] a = SettingsStore.ImportProfiles(tmp, pf);
                T(StringTable.Nu(), a[0] == 2 && a[1] == 0 && pf.Profiles.Count == 2);
                // Importing the same file again must add nothing. It must skip both profiles and
                // leave the count at 2, so merging never duplicates.
                int[] b1 = SettingsStore.ImportProfiles(tmp, pf);           // identical merge
                T(StringTable.NV(), b1[0] == 0 && b1[1] == 2 && pf.Profiles.Count == 2);
                T(StringTable.Nv(), pf.Profiles.Exists(p => p.Name == StringTable.W() && p.Dhcp));
                string summary = pf.Profiles.Find(p => p.Name == StringTable.S()).SummaryText;
                T(StringTable.NW(), summary == StringTable.Nw());

                // 3) Live adapter list
                var all = AdapterScanner.GetAdapters(true);
                lines.Add(StringTable.NX() + all.Count);
                foreach (var a0 in all)
                    lines.Add(StringTable.Nx() + a0.Name + StringTable.P() + a0.AddressText + StringTable.NY() + a0.Dhcp + StringTable.Ny() + a0.IsUp + StringTable.NZ() + a0.IsVirtual + StringTable.P() + a0.Id);
                T(StringTable.Nz(), all.Count > 0);
                // The checks below index all[0], so they run only when at least one adapter was
                // found.
                if (all.Count > 0)
                {
                    var first = AdapterScanner.FindAdapterById(all[0].Id);
                    T(StringTable.nA(), first != null && first.Id == all[0].Id);
                    var prof = AdapterScanner.ToIpProfile(all[0]);
                    T(StringTable.na(), prof.AdapterId == all[0].Id);
                    // The request is only built and compared, never sent to the applier.
                    var req = AdapterScanner.ToApplyRequest(prof, all[0].Id); // never applied
                    T(StringTable.nB(), req.Dhcp == prof.Dhcp);
                }

                // 4) Applier presence + verification probes
                T(StringTable.nb(), File.Exists(ElevatedApplier.GetApplierPath()));
                lines.Add(StringTable.nC() + ElevatedApplier.GetApplierPath());
                // With no adapters the gateway is empty. VerifyGateway then skips the ping but
                // still tests DNS.
                var probe = ConnectivityVerifier.VerifyGateway(all.Count > 0 ? all[0].Gateway : string.Empty);
                lines.Add(StringTable.nc() + probe.GatewayOk + StringTable.nD() + probe.DnsOk);
            }
            catch (Exception ex)
            {
                fail++;
                lines.Add(StringTable.nd() + ex);
            }
            // The header is inserted at index 0 after all checks. That way it reflects the final
            // failure count, including a caught exception.
            lines.Insert(0, fail == 0 ? StringTable.ne() : fail + StringTable.nE());
            try
            {
                // Writes UTF-8 without a BOM. A write failure is swallowed, so the self-test
                // itself never throws.
                File.WriteAllText(LogFilePath, string.Join(Environment.NewLine, lines.ToArray()), new System.Text.UTF8Encoding(false));
            }
            catch { }
        }
    }
}
