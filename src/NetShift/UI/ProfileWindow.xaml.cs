/*
 * Edits one IP profile in a modal dialog. The constructor copies a draft into the form, the
 * DHCP/static radios enable or dim the static fields, and Save builds a fresh IpProfile from the
 * controls. Validation runs in the order name, address, mask, gateway, DNS, and stops at the first
 * failure. A failure shows a translated message and keeps the dialog open. Only a fully valid form
 * sets Result and then DialogResult, so callers should read Result only after ShowDialog returns
 * true.
 */
using System;
using System.Windows;
using AdapterDiagnostics;
using NetShift.Core;

namespace NetShift.UI
{
    /// <summary>
    /// 配置编辑窗口：新建 / 编辑一套 IP 配置。
    /// 选 DHCP 则静态字段禁用；否则校验地址 / 掩码 / 网关之间的一致性。
    /// Result 为校验通过后写入好的 IpProfile（新建时还会带好 Id）。
    /// </summary>
    public partial class ProfileWindow : Window
    {
        private readonly bool _isNew;
        private readonly string _id;
        /// <summary>
        /// The adapter identity from the draft and the caller. It is copied into Result only while
        /// BindCheck is checked; otherwise the profile is saved with empty adapter fields.
        /// </summary>
        private readonly string _adapterId;
        private readonly string _adapterName;

        /// <summary>校验通过后由调用方读取的结果。</summary>
        public IpProfile Result { get; private set; }

        public ProfileWindow(IpProfile draft, bool isNew, string adapterName)
        {
            InitializeComponent();
            _isNew = isNew;
            // A new profile, or an edited one with no Id, gets a fresh GUID in "N" form (32 hex
            // digits, no hyphens). Otherwise the existing Id is kept, so the edited profile keeps
            // its identity across every Save attempt.
            _id = isNew || string.IsNullOrEmpty(draft.Id) ? Guid.NewGuid().ToString("N") : draft.Id;
            _adapterId = draft.AdapterId ?? string.Empty;
            _adapterName = adapterName ?? string.Empty;

            TitleText.Text = Localizer.Translate(isNew ? "Profile_New" : "Profile_Edit");
            NameBox.Text = draft.Name ?? string.Empty;
            AddressBox.Text = draft.Address ?? string.Empty;
            MaskBox.Text = string.IsNullOrEmpty(draft.Mask) ? "255.255.255.0" : draft.Mask;
            GatewayBox.Text = draft.Gateway ?? string.Empty;
            Dns1Box.Text = draft.Dns1 ?? string.Empty;
            Dns2Box.Text = draft.Dns2 ?? string.Empty;
            NoteBox.Text = draft.Note ?? string.Empty;

            if (draft.Dhcp) DhcpRadio.IsChecked = true; else StaticRadio.IsChecked = true;

            // “绑定到当前网卡”仅当配置已经属于某张网卡
            BindCheck.IsChecked = !string.IsNullOrEmpty(_adapterId);
            BindCheck.Content = string.IsNullOrEmpty(_adapterName)
                ? Localizer.Translate("Profile_Bind") : Localizer.TranslateFormat("Main_BoundTo", new object[] { _adapterName });

            HintText.Text = Localizer.Translate("Profile_AddressHint");
            NameBox.ToolTip = Localizer.Translate("Profile_NameHint");
            GatewayBox.ToolTip = Localizer.Translate("Profile_GatewayHint");
            Dns1Box.ToolTip = Localizer.Translate("Profile_DnsHint");
            Dns2Box.ToolTip = Localizer.Translate("Profile_DnsHint");

            // Applies the enabled and dimmed state for the loaded mode, so the form is correct
            // even if no Checked event reached UpdateMode.
            UpdateMode();

            Loaded += (s, e) => { NameBox.Focus(); NameBox.SelectAll(); };
        }

        /// <summary>DHCP / 静态切换：静态字段在 DHCP 时禁用。</summary>
        private void Mode_Checked(object sender, RoutedEventArgs e) => UpdateMode();

        private void UpdateMode()
        {
            // StaticPanel can still be null when a radio's Checked event fires while
            // InitializeComponent is building the window.
            if (StaticPanel == null) return;
            bool isStatic = StaticRadio.IsChecked == true;
            StaticPanel.IsEnabled = isStatic;
            StaticPanel.Opacity = isStatic ? 1 : 0.55;
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            ErrorText.Text = string.Empty;

            string name = (NameBox.Text ?? string.Empty).Trim();
            if (name.Length == 0) { Fail("Profile_ErrName"); return; }

            // Non-network fields are filled in both modes. In DHCP mode, Address, Mask, Gateway
            // and the DNS fields are never assigned from the form, so whatever the boxes still
            // hold is dropped.
            var p = new IpProfile
            {
                Id = _id,
                Name = name,
                AdapterId = BindCheck.IsChecked == true ? _adapterId : string.Empty,
                AdapterName = BindCheck.IsChecked == true ? _adapterName : string.Empty,
                Dhcp = DhcpRadio.IsChecked == true,
                Note = (NoteBox.Text ?? string.Empty).Trim(),
                UpdatedUtc = DateTime.UtcNow.ToString("o")
            };

            if (!p.Dhcp)
            {
                string addr = (AddressBox.Text ?? string.Empty).Trim();
                string mask = (MaskBox.Text ?? string.Empty).Trim();

                // 允许把地址写成 CIDR（如 192.168.1.5/24）
                string baseAddr, prefMask;
                // When the address parses as CIDR, its address part and derived mask replace the
                // typed values. The mask box is also rewritten, so a later mask error refers to
                // what the user now sees.
                if (Ipv4Utils.TryParseCidr(addr, out baseAddr, out prefMask))
                {
                    addr = baseAddr;
                    mask = prefMask;
                    MaskBox.Text = prefMask;
                }

                if (!Ipv4Utils.IsValidIpv4(addr)) { Fail("Profile_ErrIp"); return; }
                // A mask must be a valid IPv4 string and must also give a non-negative result from
                // MaskToPrefix; either failure reports the mask error.
                if (!Ipv4Utils.IsValidIpv4(mask) || Ipv4Utils.MaskToPrefix(mask) < 0) { Fail("Profile_ErrMask"); return; }

                string gw = (GatewayBox.Text ?? string.Empty).Trim();
                // The gateway is optional. If given, it must parse and must lie in the subnet
                // formed by the address and mask.
                if (gw.Length > 0)
                {
                    if (!Ipv4Utils.IsValidIpv4(gw)) { Fail("Profile_ErrGateway"); return; }
                    if (!Ipv4Utils.IsSameSubnet(addr, mask, gw)) { Fail("Profile_ErrGatewaySubnet"); return; }
                }

                string dns1 = (Dns1Box.Text ?? string.Empty).Trim();
                string dns2 = (Dns2Box.Text ?? string.Empty).Trim();
                if ((dns1.Length > 0 && !Ipv4Utils.IsValidIpv4(dns1)) ||
                    (dns2.Length > 0 && !Ipv4Utils.IsValidIpv4(dns2)))
                { Fail("Profile_ErrDns"); return; }

                p.Address = addr;
                p.Mask = mask;
                p.Gateway = gw;
                p.Dns1 = dns1;
                p.Dns2 = dns2;
            }

            // Result is assigned before DialogResult because setting DialogResult closes a window
            // shown with ShowDialog.
            Result = p;
            DialogResult = true;
        }

        private void Fail(string key)
        {
            ErrorText.Text = Localizer.Translate(key);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
