/*
 * Integration tests for adapter scanning, applying profiles through the worker process, and the
 * self-test. Each test runs against its own JSON machine file. The constructor writes adapter and
 * configuration rows to a temp file and points WMI_STUB_FILE at it; Dispose restores the previous
 * value and deletes the file. Tests call the application's scanner and applier, then read the file
 * directly through Row to see what the worker wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using App.Strings;
using NetShift.Core;
using Xunit;

namespace AdapterDiagnostics.Tests
{
    // Each test runs over its own machine file for the WMI stand-in; the worker inherits WMI_STUB_FILE.
    public class AdapterTests : IDisposable
    {
        /// <summary>
        /// Braced GUID ids used to look adapters up; one test passes the lower-case form to show
        /// that matching ignores case.
        /// </summary>
        private const string Wired = "{4F1C2A9E-7B3D-4E8A-9C21-5D6E7F8A9B01}";
        private const string Wifi = "{8A2B3C4D-5E6F-4701-8293-A4B5C6D7E8F9}";
        private const string Virt = "{C1D2E3F4-A5B6-4C7D-8E9F-0A1B2C3D4E5F}";
        private readonly string oldFile = Environment.GetEnvironmentVariable("WMI_STUB_FILE");
        /// <summary>
        /// xUnit builds a new instance per test, and each instance gets a random file name, so
        /// tests never share a machine file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "wmi-" + Guid.NewGuid().ToString("N") + ".json");

        public AdapterTests()
        {
            // Out of file order on purpose; the wired adapter is disabled, the virtual one has IP off.
            var nics = new[]
            {
                Nic(Virt, "Hyper-V Virtual Ethernet Adapter", "vEthernet (Default Switch)", true),
                Nic(Wifi, "Intel(R) Wi-Fi 6 AX201", "Wi-Fi", true),
                Nic("", "WAN Miniport (IP)", "", true),
                Nic(Wired, "Intel(R) Ethernet Connection I219-V", "Ethernet", false)
            };
            // The wired adapter is static with two DNS servers, and Wi-Fi is on DHCP with an IPv6
            // entry before its IPv4 one. The virtual adapter has IP disabled, so its configuration
            // methods return 84. The empty-id adapter has no configuration row.
            var cfgs = new[]
            {
                Cfg(Wired, true, false, new[] { "127.0.10.20" }, new[] { "255.255.255.0" }, "127.0.10.1", "127.0.10.1", "127.0.0.53"),
                Cfg(Wifi, true, true, new[] { "fe80::1c2d:3e4f:5a6b:7c8d", "127.0.20.15" }, new[] { "64", "255.255.255.0" }, "127.0.20.1"),
                Cfg(Virt, false, false, null, null, null)
            };
            // Each class key is the last word of its query string, which matches the searcher
            // taking the word after FROM.
            var machine = new Dictionary<string, object> { { Cls(StringTable.mS()), nics }, { Cls(StringTable.mv()), cfgs } };
            File.WriteAllText(file, new JavaScriptSerializer().Serialize(machine));
            Environment.SetEnvironmentVariable("WMI_STUB_FILE", file);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WMI_STUB_FILE", oldFile);
            File.Delete(file);
        }

        private static string Cls(string query)
        {
            // Returns the text after the last space, so a query ending "FROM Foo" yields "Foo"; a
            // query without spaces comes back whole.
            return query.Substring(query.LastIndexOf(' ') + 1);
        }

        private static Dictionary<string, object> Nic(string guid, string desc, string name, bool on)
        {
            return new Dictionary<string, object>
            {
                { StringTable.ms(), guid }, { StringTable.mT(), desc }, { StringTable.mt(), name },
                { StringTable.mU(), "00:15:5D:01:02:03" }, { "NetEnabled", on }
            };
        }

        /// <summary>
        /// Because dns is params, leaving it out stores an empty array. The gateway is wrapped in a
        /// one-element array, or stored as null.
        /// </summary>
        private static Dictionary<string, object> Cfg(string guid, bool ipOn, bool dhcp, string[] ip, string[] mask, string gw, params string[] dns)
        {
            return new Dictionary<string, object>
            {
                { StringTable.mW(), guid }, { "IPEnabled", ipOn }, { StringTable.mX(), dhcp }, { StringTable.mx(), ip },
                { StringTable.mY(), mask }, { StringTable.my(), gw == null ? null : new[] { gw } }, { StringTable.mZ(), dns }
            };
        }

        // The row of the given class and id as the machine file holds it now.
        private Dictionary<string, object> Row(string query, string idProperty, string id)
        {
            var machine = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(File.ReadAllText(file));
            // First throws when no row has that id, which fails the test instead of returning
            // null.
            return ((object[])machine[Cls(query)]).Cast<Dictionary<string, object>>().First(r => (string)r[idProperty] == id);
        }

        [Fact]
        public void GetAdapters_ReadsWmiSortsAndHidesVirtual()
        {
            // The file lists the virtual adapter first, yet the expected order is wired, Wi-Fi,
            // virtual. The row with an empty id appears in neither list.
            Assert.Equal(new[] { "Ethernet", "Wi-Fi" }, AdapterScanner.GetAdapters(false).Select(a => a.Name));
            var all = AdapterScanner.GetAdapters(true);
            Assert.Equal(new[] { Wired, Wifi, Virt }, all.Select(a => a.Id));
            Assert.Equal(new[] { false, false, true }, all.Select(a => a.IsVirtual));

            var wired = all[0];
            Assert.False(wired.Dhcp);
            Assert.Equal("00:15:5D:01:02:03", wired.Mac);
            Assert.Equal("127.0.10.1", wired.Gateway);
            Assert.Equal(new[] { "127.0.10.1", "127.0.0.53" }, wired.Dns);
            Assert.Equal("127.0.10.20" + StringTable.mr() + "24", wired.AddressText);
            // The first IPv4 entry is taken, with the mask at the same position.
            Assert.True(all[1].Dhcp);
            Assert.Equal("255.255.255.0", all[1].Mask);
            Assert.Equal("127.0.20.15" + StringTable.mr() + "24", all[1].AddressText);
            Assert.Equal(StringTable.mR(), all[2].AddressText);

            // Lookup ignores the case of the id; an unknown id gives null instead of throwing.
            Assert.Equal("Wi-Fi", AdapterScanner.FindAdapterById(Wifi.ToLowerInvariant()).Name);
            Assert.Null(AdapterScanner.FindAdapterById("{00000000-0000-0000-0000-000000000000}"));
        }

        [Fact]
        public void Apply_StaticThenDhcp_ThroughWorker()
        {
            // The padded address checks trimming: the read-back below expects the address without
            // spaces.
            var office = new IpProfile { Name = "Office", Address = " 127.0.10.30 ", Mask = "255.255.255.0", Gateway = "127.0.10.254", Dns1 = "127.0.0.53" };
            ApplyResponse r = ElevatedApplier.Apply(AdapterScanner.ToApplyRequest(office, Wired));
            Assert.True(r.Ok, r.Kind + " " + r.Error);
            // The wired adapter started disabled, so a successful apply also shows that it was
            // enabled first.
            Assert.Equal(true, Row(StringTable.mS(), StringTable.ms(), Wired)["NetEnabled"]);
            var a = AdapterScanner.FindAdapterById(Wired);
            Assert.Equal(new object[] { false, "127.0.10.30", "127.0.10.254" }, new object[] { a.Dhcp, a.Ipv4, a.Gateway });
            Assert.Equal(new[] { "127.0.0.53" }, a.Dns);

            // Switching to DHCP with no DNS servers asks for automatic DNS, which leaves the
            // adapter's server list empty.
            r = ElevatedApplier.Apply(AdapterScanner.ToApplyRequest(new IpProfile { Name = "DHCP", Dhcp = true }, Wired));
            Assert.True(r.Ok, r.Kind + " " + r.Error);
            Assert.Equal(true, Row(StringTable.mv(), StringTable.mW(), Wired)[StringTable.mX()]);
            a = AdapterScanner.GetAdapters(false).First(x => x.Id == Wired);
            Assert.True(a.Dhcp);
            Assert.Empty(a.Dns);
        }

        [Fact]
        public void Apply_Failures_GiveKindAndCode_AndLeaveMachineAlone()
        {
            // A snapshot of the file; none of the failing applies below may change it.
            string before = File.ReadAllText(file);
            var p = new IpProfile { Address = "127.0.30.9", Mask = "255.255.255.0" };
            ApplyResponse r = ElevatedApplier.Apply(AdapterScanner.ToApplyRequest(p, "{00000000-0000-0000-0000-000000000000}"));
            Assert.Equal("missing", r.Kind);
            // IP is not enabled on the virtual adapter: WMI's 84.
            r = ElevatedApplier.Apply(AdapterScanner.ToApplyRequest(p, Virt));
            Assert.Equal(new object[] { false, 84 }, new object[] { r.Ok, r.Code });
            p.Mask = "255.0.255.0";
            r = ElevatedApplier.Apply(AdapterScanner.ToApplyRequest(p, Wired));
            Assert.Equal("invalid", r.Kind);
            Assert.Equal(before, File.ReadAllText(file));
        }

        [Fact]
        public void SelfTest_PassesOverMachineFile()
        {
            File.Delete(DiagnosticsRunner.LogFilePath);
            DiagnosticsRunner.RunSelfTest();
            string log = File.ReadAllText(DiagnosticsRunner.LogFilePath);
            // The first log line, with any carriage return removed, must equal StringTable.ne();
            // the whole log serves as the failure message.
            Assert.True(log.Split('\n')[0].TrimEnd('\r') == StringTable.ne(), log);
        }
    }
}
