/*
 * Converts between dotted IPv4 text, 32-bit unsigned values and prefix lengths. IsValidIpv4 checks
 * the text, and TryToUInt turns it into a big-endian uint for MaskToPrefix and IsSameSubnet.
 * PrefixToMask goes the other way. TryParseCidr and AppendPrefix wrap these conversions for
 * "ip/prefix" text. Invalid input yields false, -1, an empty string or the bare ip rather than an
 * exception.
 */
using System;
using System.Net;

namespace AdapterDiagnostics
{
    // Утилиты для работы с IPv4-адресами и масками.
    // Маску храним в точечной записи, префикс — целое 0..32.
    public static class Ipv4Utils
    {
        public static bool IsValidIpv4(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return false;
            }
            IPAddress addr;
            // Fewer than four dotted parts ("10.1", "5") would parse as another address.
            if (s.Trim().Split('.').Length != 4 || !IPAddress.TryParse(s.Trim(), out addr))
            {
                return false;
            }
            return addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork;
        }

        // Разбор записи "ip/prefix" -> отдельные ip и маска в точечной записи.
        public static bool TryParseCidr(string text, out string ip, out string mask)
        {
            // On a false return, ip may still hold the trimmed input or the part before the slash.
            // The ip part itself is not checked here.
            ip = (text ?? string.Empty).Trim();
            mask = string.Empty;
            int slash = ip.IndexOf('/');
            if (slash < 0)
            {
                return false;
            }
            string prefixText = ip.Substring(slash + 1).Trim();
            ip = ip.Substring(0, slash).Trim();
            int prefix;
            if (!int.TryParse(prefixText, out prefix) || prefix < 1 || prefix > 32)
            {
                return false;
            }
            mask = PrefixToMask(prefix);
            return true;
        }

        // Длина префикса -> маска точечной записи (24 -> 255.255.255.0).
        public static string PrefixToMask(int prefix)
        {
            if (prefix < 0)
            {
                prefix = 0;
            }
            if (prefix > 32)
            {
                prefix = 32;
            }
            // In C# an int shift count is taken modulo 32, so -1 << 32 would stay all ones; prefix
            // 0 is special-cased to get 0.0.0.0. Example: 24 gives -1 << 8 = 0xFFFFFF00, which is
            // 255.255.255.0.
            uint m = prefix == 0 ? 0u : (uint)(-1 << (32 - prefix));
            byte[] bytes = new byte[]
            {
                (byte)((m >> 24) & 0xFF),
                (byte)((m >> 16) & 0xFF),
                (byte)((m >> 8) & 0xFF),
                (byte)(m & 0xFF)
            };
            return new IPAddress(bytes).ToString();
        }

        // Маска точечной записи -> число единиц; < 0 если маска непрерывной не является.
        public static int MaskToPrefix(string mask)
        {
            uint m;
            if (!TryToUInt(mask, out m))
            {
                return -1;
            }
            int prefix = 0;
            for (int i = 31; i >= 0; i--)
            {
                uint bit = 1u << i;
                if ((m & bit) != 0)
                {
                    prefix++;
                }
                else
                {
                    break;
                }
            }
            uint recomposed = prefix == 0 ? 0u : (uint)(-1 << (32 - prefix));
            if (m != recomposed)
            {
                return -1;
            }
            return prefix;
        }

        private static bool TryToUInt(string ipText, out uint value)
        {
            value = 0u;
            IPAddress addr;
            if (!IsValidIpv4(ipText) || !IPAddress.TryParse(ipText.Trim(), out addr))
            {
                return false;
            }
            if (addr.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            {
                return false;
            }
            byte[] b = addr.GetAddressBytes();
            if (b.Length != 4)
            {
                return false;
            }
            value = ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | (uint)b[3];
            return true;
        }

        // true, если два IPv4-адреса в одной подсети по заданной маске (маска — второй аргумент).
        public static bool IsSameSubnet(string ip1, string mask, string ip2)
        {
            uint a;
            uint b;
            uint m;
            if (!TryToUInt(ip1, out a) || !TryToUInt(mask, out m) || !TryToUInt(ip2, out b))
            {
                return false;
            }
            return (a & m) == (b & m);
        }

        // Компактная запись подсети для заголовков: "192.168.1.10/24".
        public static string AppendPrefix(string ip, string mask)
        {
            int prefix = MaskToPrefix(mask);
            if (string.IsNullOrEmpty(ip))
            {
                return string.Empty;
            }
            if (prefix <= 0)
            {
                return ip;
            }
            return ip + "/" + prefix.ToString();
        }
    }
}
