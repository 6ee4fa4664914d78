/*
 * Plain data for one network adapter and for a connectivity check. AdapterInfo holds the adapter's
 * identity, state and IPv4 settings plus ready-made display texts, and VerifyResult records
 * whether the gateway and DNS answered.
 */
using System.Collections.Generic;

namespace NetShift.Core
{
    // Сетевой адаптер, как его видит AdapterScanner, плюс подписи для списка в окне.
    public class AdapterInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Mac { get; set; }
        public bool IsVirtual { get; set; }
        public bool IsWireless { get; set; }
        public bool IsUp { get; set; }
        public bool Dhcp { get; set; }
        public string Ipv4 { get; set; }
        public string Mask { get; set; }
        public string Gateway { get; set; }
        public List<string> Dns { get; set; }
        public string AddressText { get; set; }
        public string ModeText { get; set; }
        public string KindText { get; set; }

        /// <summary>
        /// Joins the DNS servers with a comma and a space, so two servers become one line such as
        /// "x, y". A null list gives an empty string instead of throwing.
        /// </summary>
        public string DnsText
        {
            get { return Dns == null ? string.Empty : string.Join(", ", Dns); }
        }

        public AdapterInfo()
        {
            Dns = new List<string>();
        }
    }

    // Результат проверки связи после применения профиля.
    public class VerifyResult
    {
        public string Gateway { get; set; }
        public bool GatewayOk { get; set; }
        public bool DnsOk { get; set; }
    }
}
