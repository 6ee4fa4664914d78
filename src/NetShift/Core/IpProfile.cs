/*
 * A saved IPv4 configuration and the container that profiles are serialized in. Every text field
 * starts empty rather than null, and SummaryText is marked so the serializer skips it. DnsList
 * folds the two DNS slots into one ordered list. ProfileFile keeps its list non-null even when the
 * file has none.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;
using AdapterDiagnostics;

namespace NetShift.Core
{
    // Сохранённая IP-конфигурация (profiles.json).
    public class IpProfile
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string AdapterId { get; set; }
        public string AdapterName { get; set; }
        public bool Dhcp { get; set; }
        public string Address { get; set; }
        public string Mask { get; set; }
        public string Gateway { get; set; }
        public string Dns1 { get; set; }
        public string Dns2 { get; set; }
        public string Note { get; set; }
        public string UpdatedUtc { get; set; }

        /// <summary>
        /// Every text field starts as an empty string, so a new profile serializes without nulls;
        /// Dhcp stays false, so a new profile is static.
        /// </summary>
        public IpProfile()
        {
            Id = string.Empty;
            Name = string.Empty;
            AdapterId = string.Empty;
            AdapterName = string.Empty;
            Address = string.Empty;
            Mask = string.Empty;
            Gateway = string.Empty;
            Dns1 = string.Empty;
            Dns2 = string.Empty;
            Note = string.Empty;
            UpdatedUtc = string.Empty;
        }

        /// <summary>
        /// One line for lists and logs: "DHCP", or the address with its prefix and the gateway.
        /// </summary>
        [ScriptIgnore]
        public string SummaryText
        {
            get
            {
                if (Dhcp)
                {
                    return "DHCP";
                }
                string text = Ipv4Utils.AppendPrefix(Address, Mask);
                return string.IsNullOrEmpty(Gateway) ? text : text + " · " + Gateway;
            }
        }

        /// <summary>
        /// Shallow copy; every field is a string or a bool, so the copy shares nothing mutable with
        /// the original.
        /// </summary>
        public IpProfile Clone()
        {
            return (IpProfile)MemberwiseClone();
        }

        /// <summary>
        /// The non-empty DNS servers in order, trimmed.
        /// </summary>
        public List<string> DnsList()
        {
            List<string> list = new List<string>();
            // Blank or whitespace-only slots are skipped, so an empty Dns1 with Dns2 set gives a
            // one-item list.
            foreach (string d in new[] { Dns1, Dns2 })
            {
                if (!string.IsNullOrWhiteSpace(d))
                {
                    list.Add(d.Trim());
                }
            }
            return list;
        }
    }

    public class ProfileFile
    {
        private List<IpProfile> profiles = new List<IpProfile>();

        /// <summary>
        /// Never null: a null assignment (a file without the list) leaves an empty list.
        /// </summary>
        public List<IpProfile> Profiles
        {
            get { return profiles; }
            set { profiles = value ?? new List<IpProfile>(); }
        }
    }
}
