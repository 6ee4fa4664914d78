/*
 * Runs quick connectivity probes: a ping to a given gateway, resolution of a fixed host name from
 * the string table, and a scan for any up interface with an IPv4 default gateway. Each probe turns
 * exceptions and timeouts into false instead of throwing.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using App.Strings;
using NetShift.Core;

namespace AdapterDiagnostics
{
    public static class ConnectivityVerifier
    {
        /// <summary>
        /// GatewayOk is set only for a valid IPv4 gateway and otherwise keeps its default; the DNS
        /// probe always runs, so a call can take about 1.2 s plus 3 s.
        /// </summary>
        public static VerifyResult VerifyGateway(string gateway)
        {
            VerifyResult result = new VerifyResult { Gateway = gateway ?? string.Empty };
            if (!string.IsNullOrEmpty(result.Gateway) && Ipv4Utils.IsValidIpv4(result.Gateway))
            {
                result.GatewayOk = PingGateway(result.Gateway);
            }

            result.DnsOk = CanResolveDns();

            return result;
        }

        private static bool PingGateway(string gateway)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    PingReply reply = ping.Send(gateway, 1200);
                    return reply != null && reply.Status == IPStatus.Success;
                }
            }
            catch
            {
                return false;
            }
        }

        private static bool CanResolveDns()
        {
            try
            {
                // GetHostAddresses takes no timeout, so it runs on a task bounded by Wait(3000);
                // on timeout the lookup keeps running in the background while false is returned.
                Task<IPAddress[]> t = Task.Run(() => Dns.GetHostAddresses(StringTable.no()));
                if (!t.Wait(3000))
                {
                    return false;
                }

                return t.Result != null && t.Result.Length != 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true at the first up interface with an IPv4 gateway; enumeration errors give
        /// false.
        /// </summary>
        public static bool HasDefaultGateway()
        {
            try
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus == OperationalStatus.Up)
                    {
                        foreach (var gw in ni.GetIPProperties().GatewayAddresses)
                        {
                            if (gw.Address != null && gw.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }
    }
}
