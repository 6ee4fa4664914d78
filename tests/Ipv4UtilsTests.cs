/*
 * Unit tests that fix the contract of the IPv4 helpers: CIDR parsing, prefix and mask conversion,
 * address validity, subnet comparison and prefix display.
 */
using Xunit;

namespace AdapterDiagnostics.Tests
{
    public class Ipv4UtilsTests
    {
        [Fact]
        public void CidrParsesTrimmedTextAndRefusesBadPrefixes()
        {
            string ip, mask;
            Assert.True(Ipv4Utils.TryParseCidr(" 10.1.2.3 / 20 ", out ip, out mask));
            Assert.Equal("10.1.2.3", ip);
            Assert.Equal("255.255.240.0", mask);
            foreach (string bad in new[] { "10.1.2.3/0", "10.1.2.3/33", "10.1.2.3/x", "10.1.2.3", null })
            {
                Assert.False(Ipv4Utils.TryParseCidr(bad, out ip, out mask), bad);
                // Every failed parse still sets mask to an empty string.
                Assert.Equal(string.Empty, mask);
            }
        }

        [Fact]
        public void PrefixAndMaskConvertBothWays()
        {
            Assert.Equal("255.255.0.0", Ipv4Utils.PrefixToMask(16));
            // Out-of-range prefixes are clamped: 40 gives the all-ones mask, and -3 gives the same
            // mask as 0.
            Assert.Equal("255.255.255.255", Ipv4Utils.PrefixToMask(40));
            Assert.Equal(Ipv4Utils.PrefixToMask(0), Ipv4Utils.PrefixToMask(-3));
            // Round trip over every prefix from 0 to 32, including the all-zero mask.
            for (int p = 0; p <= 32; p++)
                Assert.Equal(p, Ipv4Utils.MaskToPrefix(Ipv4Utils.PrefixToMask(p)));
            foreach (string bad in new[] { "255.255.0.255", "255.128.255.0", "fe80::1", "mask", "" })
                Assert.Equal(-1, Ipv4Utils.MaskToPrefix(bad));
        }

        [Fact]
        public void ValidityAndSubnetRules()
        {
            Assert.True(Ipv4Utils.IsValidIpv4(" 172.16.0.9 "));
            foreach (string bad in new[] { "fe80::1", "10.0.0.300", "host", "\t", null })
                Assert.False(Ipv4Utils.IsValidIpv4(bad), bad);
            Assert.True(Ipv4Utils.IsSameSubnet("172.16.5.1", "255.255.0.0", "172.16.200.7"));
            Assert.False(Ipv4Utils.IsSameSubnet("172.16.5.1", "255.255.0.0", "172.17.5.1"));
            Assert.False(Ipv4Utils.IsSameSubnet("172.16.5.1", "bad", "172.16.5.1"));
        }

        [Fact]
        public void AppendPrefixFallsBackToBareAddress()
        {
            Assert.Equal("172.16.5.1/16", Ipv4Utils.AppendPrefix("172.16.5.1", "255.255.0.0"));
            Assert.Equal("172.16.5.1", Ipv4Utils.AppendPrefix("172.16.5.1", "255.128.255.0"));
            // Prefix 0 falls back to the bare address, as a non-contiguous mask does; a null
            // address gives an empty string.
            Assert.Equal("172.16.5.1", Ipv4Utils.AppendPrefix("172.16.5.1", Ipv4Utils.PrefixToMask(0)));
            Assert.Equal(string.Empty, Ipv4Utils.AppendPrefix(null, "255.255.0.0"));
        }
    }
}
