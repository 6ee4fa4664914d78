/*
 * Lists the machine's network adapters, shows the selected adapter's live IPv4 settings, and
 * manages saved IP profiles that can be applied to it. Applying a profile first checks the licence
 * and snapshots the live settings. It then runs the elevated apply on a background task, rescans
 * the adapters, checks the gateway, and can offer a timed rollback to the snapshot. Selecting an
 * adapter sets _current, which the detail panel, the profile list and every action read. _busy
 * locks the controls while an apply or revert runs, and _initializing keeps change handlers quiet
 * while the constructor sets initial control values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using AdapterDiagnostics;
using NetShift.Core;

namespace NetShift.UI
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Latest scan result and the list's items source; replaced as a whole on each reload,
        /// never edited in place.
        /// </summary>
        List<AdapterInfo> _adapters = new List<AdapterInfo>();
        /// <summary>
        /// Adapter the panels and actions work on; set only by the selection handler, or cleared
        /// when a scan finds no adapters.
        /// </summary>
        AdapterInfo _current;
        /// <summary>
        /// True while an apply or revert is in flight; guards re-entry and drives which buttons
        /// SetBusy enables.
        /// </summary>
        bool _busy;
        /// <summary>
        /// Set only around the initial control setup, so the language and virtual-adapter handlers
        /// neither save settings nor rebuild the UI for values the code itself assigned.
        /// </summary>
        bool _initializing;

        public MainWindow()
        {
            InitializeComponent();

            var v = typeof(MainWindow).Assembly.GetName().Version;
            VersionText.Text = "v" + v.Major + "." + v.Minor + "." + v.Build;

            _initializing = true;
            BuildLanguageCombo();
            ShowVirtualCheck.IsChecked = App.Settings.ShowVirtualAdapters;
            _initializing = false;

            RefreshLicense();
            // Adapters load once the window is shown; a null keepId makes ReloadAdapters fall back
            // to the adapter remembered in settings.
            Loaded += (s, e) => ReloadAdapters(null);
        }

        // ---------------------------------------------------- license / trial ----
        internal void RefreshLicense()
        {
            // Each licence state maps to a pill text and a brush resource key, and any state not
            // listed falls to the ended text with the danger brush.
            var state = LicenseManager.GetLicenseStatus(App.Settings);
            string text;
            string brushKey;
            switch (state.Status)
            {
                case LicenseManager.LicenseState.Licensed:
                    text = Localizer.Translate("Lic_PillActive");
                    brushKey = "OkBrush";
                    break;
                case LicenseManager.LicenseState.TrialActive:
                    text = Localizer.TranslateFormat("Lic_PillTrial", new object[] { state.DaysLeft });
                    brushKey = "SubBrush";
                    break;
                case LicenseManager.LicenseState.LicenseExpired:
                    text = Localizer.Translate("Lic_PillUnverified");
                    brushKey = "WarnBrush";
                    break;
                default:
                    text = Localizer.Translate("Lic_PillEnded");
                    brushKey = "DangerBrush";
                    break;
            }
            // SetResourceReference looks the brush up by key at run time, so a resource change
            // later still recolours the pill.
            LicensePillText.SetResourceReference(TextBlock.ForegroundProperty, brushKey);
            LicensePillText.Text = text;
            LicensePill.Visibility = Visibility.Visible;
        }

        void LicensePill_Click(object sender, MouseButtonEventArgs e)
        {
            OpenActivate();
        }

        void OpenActivate()
        {
            var win = new ActivateWindow { Owner = this };
            // The licence pill is refreshed only when the activation dialog reports success.
            if (win.ShowDialog() == true)
            {
                RefreshLicense();
                SetStatus(Localizer.Translate("Lic_StatusChanged"));
            }
        }

        // True when this install may apply; otherwise nudges the user to activate.
        bool EnsureLicensed()
        {
            // Status is fetched before the licensed check only for its Message, which heads the
            // prompt.
            var state = LicenseManager.GetLicenseStatus(App.Settings);
            if (LicenseManager.IsLicensed(App.Settings)) return true;

            if (MessageBox.Show(state.Message + "\n\n" + Localizer.Translate("Lic_ActivatePrompt"),
                    Localizer.Translate("Lic_TrialEndedTitle"), MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
            {
                OpenActivate();
            }
            // Returns false even after a successful activation, so the user has to start the apply
            // again.
            return false;
        }

        void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
            var win = new SettingsWindow { Owner = this };
            win.ShowDialog();
            // The pill is refreshed whatever the settings dialog returns.
            RefreshLicense();
        }

        // ---------------------------------------------- localisation controls ----
        sealed class LangOption
        {
            public string Code { get; set; }
            public string Label { get; set; }
            /// <summary>
            /// ToString returns the label so the combo shows readable text even where
            /// DisplayMemberPath is not used.
            /// </summary>
            public override string ToString() { return Label; }
        }

        void BuildLanguageCombo()
        {
            var list = new List<LangOption>();
            // Each CultureTable row is read as code at index 0 and display label at index 1.
            foreach (string[] l in Localizer.CultureTable)
                list.Add(new LangOption { Code = l[0], Label = l[1] });

            LanguageCombo.ItemsSource = list;
            LanguageCombo.DisplayMemberPath = "Label";
            LanguageCombo.SelectedValuePath = "Code";
            // Selection matches the requested culture against Code through SelectedValuePath; a
            // code missing from the table leaves nothing selected.
            LanguageCombo.SelectedValue = Localizer.RequestedCulture();
            LanguageCombo.ToolTip = Localizer.Translate("Main_Language");
        }

        // ------------------------------------------------- demo / screenshots ----
        static string DemoAdapterName(AdapterInfo adapter)
        {
            // Wireless is tested before virtual, so an adapter flagged as both is shown as
            // "Wi-Fi".
            if (adapter.IsWireless) return "Wi-Fi";
            if (adapter.IsVirtual) return "vEthernet";
            return "Ethernet";
        }

        // ------------------------------------------------------- adapters list ----
        void ReloadAdapters(string keepId)
        {
            SetStatus(Localizer.Translate("Main_StatusLoading"));
            _adapters = AdapterScanner.GetAdapters(App.Settings.ShowVirtualAdapters);

            foreach (var a in _adapters)
            {
                // Screenshot-only: rename adapters to neutral "Ethernet" / "Wi-Fi" so no
                // personal device name leaks into the images. Real behaviour is untouched.
                if (App.DemoMode)
                    a.Name = DemoAdapterName(a);

                // Re-build the small text once per row so bindings stay flat.
                a.ModeText = a.Dhcp ? "DHCP" : Localizer.Translate("Main_BadgeStatic");
                a.KindText = a.IsVirtual ? Localizer.Translate("Main_KindVirtual")
                           : a.IsWireless ? Localizer.Translate("Main_KindWireless")
                           : Localizer.Translate("Main_KindWired");
            }

            // Clearing the source first makes the list rebind to the new collection and drops the
            // old selection, so the later SelectedItem assignment counts as a change.
            AdapterList.ItemsSource = null;
            AdapterList.ItemsSource = _adapters;
            // With no adapters the count text is blank rather than a zero count.
            AdapterCountText.Text = _adapters.Count == 0 ? string.Empty
                                    : Localizer.TranslateFormat("Main_AdapterCount", new object[] { _adapters.Count });

            bool any = _adapters.Count > 0;
            EmptyCard.Visibility = any ? Visibility.Collapsed : Visibility.Visible;
            CurrentCard.Visibility = any ? Visibility.Visible : Visibility.Collapsed;
            ScopeCard.Visibility = any ? Visibility.Visible : Visibility.Collapsed;
            SaveCurrentButton.IsEnabled = any;

            // Choice order is the explicit keepId, then the remembered LastAdapterId, compared
            // ignoring case, then the first adapter. For example, if keepId is null and the
            // remembered adapter is now hidden, the first adapter is used.
            var target = keepId ?? App.Settings.LastAdapterId;
            var pick = _adapters.FirstOrDefault(a => string.Equals(a.Id, target, StringComparison.OrdinalIgnoreCase))
                       ?? _adapters.FirstOrDefault();

            // Setting the selection raises AdapterList_SelectionChanged, which updates _current
            // and both panels; this method never sets _current to a found adapter itself.
            AdapterList.SelectedItem = pick;

            // An empty scan clears _current and empties the profile list, because no selection
            // event will do it.
            if (pick == null)
            {
                _current = null;
                SetStatus(Localizer.Translate("Main_NoAdapter"));
                FillProfiles();
                return;
            }
            SetStatus(Localizer.Translate("Main_StatusReady"));
        }

        void AdapterList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var adapter = AdapterList.SelectedItem as AdapterInfo;
            // A null selection, as while the list is rebound, is ignored, so _current keeps the
            // previous adapter until a real pick arrives.
            if (adapter == null) return;
            _current = adapter;

            App.Settings.LastAdapterId = adapter.Id;
            // The choice is saved on every selection change, so the next start reopens this
            // adapter.
            SettingsStore.SaveSettings(App.Settings);

            FillCurrent();
            FillProfiles();
        }

        void FillCurrent()
        {
            if (_current == null) return;

            CurrentName.Text = _current.Name;
            KindText.Text = _current.KindText;
            // A dash stands in for any missing value.
            AddressValue.Text = string.IsNullOrEmpty(_current.Ipv4) ? "—" : _current.Ipv4;
            MaskValue.Text = string.IsNullOrEmpty(_current.Mask) ? "—" : _current.Mask;
            GatewayValue.Text = string.IsNullOrEmpty(_current.Gateway) ? "—" : _current.Gateway;
            DnsValue.Text = string.IsNullOrEmpty(_current.DnsText) ? "—" : _current.DnsText;
            ModeValue.Text = _current.Dhcp ? Localizer.Translate("Main_ModeDhcp") : Localizer.Translate("Main_ModeStatic");

            // Switching to DHCP is offered only for a static adapter and only when no apply is
            // running.
            ToDhcpButton.IsEnabled = !_current.Dhcp && !_busy;
            CopyButton.IsEnabled = !string.IsNullOrEmpty(_current.Ipv4);
        }

        // --------------------------------------------------------- profiles ----
        void FillProfiles()
        {
            // With no adapter the list is cleared and the empty hint shown.
            if (_current == null)
            {
                ProfileList.ItemsSource = null;
                NoProfilesText.Visibility = Visibility.Visible;
                return;
            }

            // Show this adapter's profiles; profiles without an adapter apply anywhere.
            var list = App.Profiles.Profiles
                .Where(p => string.IsNullOrEmpty(p.AdapterId)
                            || string.Equals(p.AdapterId, _current.Id, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(p => p.UpdatedUtc)
                .ToList();

            // The list is sorted newest first by UpdatedUtc, which OpenProfileDialog writes in the
            // fixed-width round-trip "o" format, so text order matches time order.
            ProfileList.ItemsSource = list;
            NoProfilesText.Visibility = list.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
            NewProfileButton.IsEnabled = !_busy;
        }

        async void ApplyProfile_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            // Row buttons carry their profile in Tag; anything else is ignored.
            var profile = btn == null ? null : btn.Tag as IpProfile;
            if (profile == null) return;
            await ApplyAsync(profile);
        }

        async Task ApplyAsync(IpProfile profile)
        {
            // Re-entry while busy, a missing adapter or a missing profile all end the call without
            // any message.
            if (_busy || _current == null || profile == null) return;
            if (!EnsureLicensed()) return;

            // Safety net: snapshot the live state first so Revert can undo it.
            var before = AdapterScanner.ToIpProfile(_current);
            // The check is made before applying, so the rollback offer is skipped when the profile
            // equals what is already live.
            bool changesSomething = Differs(before, profile);

            SetBusy(true);
            SetStatus(Localizer.Translate("Main_StatusApplying"));

            var request = AdapterScanner.ToApplyRequest(profile, _current.Id);
            // The elevated apply blocks, so it runs on a pool thread; after the await, execution
            // is back on the UI thread for the control updates.
            ApplyResponse result = await Task.Run(() => ElevatedApplier.Apply(request));

            SetBusy(false);

            if (!result.Ok)
            {
                // A cancelled apply only updates the status line; every other failure is also
                // logged with its code and kind.
                if (string.Equals(result.Kind, "cancelled", StringComparison.OrdinalIgnoreCase))
                    SetStatus(Localizer.Translate("Main_StatusCanceled"));
                else
                {
                    Logger.WriteError("应用配置失败 code=" + result.Code + " kind=" + result.Kind + " " + result.Error, null);
                    SetStatus(Localizer.TranslateFormat("Main_StatusFailed", new object[] { Describe(result) }));
                }
                return;
            }

            // The id is captured before the reload because the reload reselects the adapter and
            // can change _current.
            var adapterId = _current.Id;
            ReloadAdapters(adapterId);
            SetStatus(Localizer.TranslateFormat("Main_StatusApplied", new object[] { profile.Name }));

            // Verify in the background; report the result in the status line.
            var verify = await Task.Run(() => ConnectivityVerifier.VerifyGateway(_current == null ? string.Empty : _current.Gateway));
            SetStatus(Localizer.TranslateFormat("Main_StatusApplied", new object[] { profile.Name }) + "   ·   " + VerifyText(verify));

            // Operator-confirmed rollback.
            if (App.Settings.SafeRollback && changesSomething)
            {
                var dialog = new RollbackWindow(profile.Name, App.Settings.RollbackSeconds) { Owner = this };
                dialog.ShowDialog();
                // Anything but an explicit Keep, including closing the dialog, restores the
                // snapshot on the same adapter id.
                if (!dialog.Keep)
                    await RevertAsync(before, adapterId);
            }
        }

        /// <summary>
        /// Reapplies the pre-apply snapshot with no licence check and no further rollback offer.
        /// The adapters are rescanned whether or not it succeeds, so the list shows the real state.
        /// </summary>
        async Task RevertAsync(IpProfile before, string adapterId)
        {
            SetBusy(true);
            SetStatus(Localizer.Translate("Main_StatusApplying"));
            var request = AdapterScanner.ToApplyRequest(before, adapterId);
            var result = await Task.Run(() => ElevatedApplier.Apply(request));
            SetBusy(false);
            ReloadAdapters(adapterId);
            if (result.Ok) SetStatus(Localizer.Translate("Main_StatusRolledBack"));
            else { Logger.WriteError("回滚失败 code=" + result.Code + " " + result.Error, null); SetStatus(Localizer.TranslateFormat("Main_StatusFailed", new object[] { Describe(result) })); }
        }

        // -------------------------------------------------------- DHCP shortcut ----
        void ToDhcpButton_Click(object sender, RoutedEventArgs e)
        {
            if (_current == null || _busy) return;
            // The DHCP profile is built on the fly and never added to the stored profiles; its
            // name "DHCP" is what the status line shows.
            var profile = new IpProfile { Name = "DHCP", AdapterId = _current.Id, AdapterName = _current.Name, Dhcp = true };
            // The task is not awaited; ApplyAsync handles busy state and errors itself.
            ApplyAsync(profile);
        }

        // ------------------------------------------------------ save / new / edit / delete ----
        void SaveCurrentButton_Click(object sender, RoutedEventArgs e)
        {
            if (_current == null || _busy) return;
            // The draft copies the live settings and takes the adapter's name as its default
            // profile name.
            var draft = AdapterScanner.ToIpProfile(_current);
            draft.Name = _current.Name;
            OpenProfileDialog(draft, true);
        }

        void NewProfileButton_Click(object sender, RoutedEventArgs e)
        {
            if (_current == null || _busy) return;
            var draft = new IpProfile
            {
                AdapterId = _current.Id,
                AdapterName = _current.Name,
                Dhcp = false,
                Address = _current.Ipv4,
                Mask = string.IsNullOrEmpty(_current.Mask) ? "255.255.255.0" : _current.Mask,
                Gateway = _current.Gateway,
                Dns1 = (_current.Dns != null && _current.Dns.Count > 0) ? _current.Dns[0] : string.Empty,
                Dns2 = (_current.Dns != null && _current.Dns.Count > 1) ? _current.Dns[1] : string.Empty,
            };
            OpenProfileDialog(draft, true);
        }

        void EditProfile_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            var profile = btn == null ? null : btn.Tag as IpProfile;
            if (profile == null) return;
            // A clone is edited, so cancelling leaves the stored profile untouched; the final
            // replace relies on the clone keeping the original Id.
            OpenProfileDialog(profile.Clone(), false);
        }

        void OpenProfileDialog(IpProfile draft, bool isNew)
        {
            var dialog = new ProfileWindow(draft, isNew, _current == null ? string.Empty : _current.Name)
            {
                Owner = this
            };
            // A cancelled dialog or one with no Result changes nothing.
            if (dialog.ShowDialog() != true || dialog.Result == null) return;

            var saved = dialog.Result;
            saved.UpdatedUtc = DateTime.UtcNow.ToString("o");

            // Saves by Id, ignoring case: a match is replaced in place, otherwise the profile is
            // appended. The list is then written and the panel redrawn.
            var index = App.Profiles.Profiles.FindIndex(p => string.Equals(p.Id, saved.Id, StringComparison.OrdinalIgnoreCase));
            if (index >= 0) App.Profiles.Profiles[index] = saved;
            else App.Profiles.Profiles.Add(saved);

            App.SaveProfiles();
            FillProfiles();
        }

        void DeleteProfile_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            var profile = btn == null ? null : btn.Tag as IpProfile;
            if (profile == null) return;

            var answer = MessageBox.Show(Localizer.TranslateFormat("Main_DeleteConfirm", new object[] { profile.Name }), "NetShift",
                MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (answer != MessageBoxResult.OK) return;

            // Every stored profile with this Id is removed, not just the first.
            App.Profiles.Profiles.RemoveAll(p => string.Equals(p.Id, profile.Id, StringComparison.OrdinalIgnoreCase));
            App.SaveProfiles();
            FillProfiles();
        }

        // ----------------------------------------------------- import / export ----
        void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog
            {
                Title = Localizer.Translate("Main_Import"),
                Filter = "NetShift profiles (*.vktnet)|*.vktnet|JSON (*.json)|*.json|*.*|*.*"
            };
            if (dialog.ShowDialog() != true) return;

            try
            {
                // The two returned counts fill the completion message. Any exception from
                // importing or saving is logged, and only a failure status is shown.
                var counts = SettingsStore.ImportProfiles(dialog.FileName, App.Profiles);
                App.SaveProfiles();
                FillProfiles();
                SetStatus(Localizer.TranslateFormat("Main_ImportDone", new object[] { counts[0], counts[1] }));
            }
            catch (Exception ex) { Logger.WriteError(string.Empty, ex); SetStatus(Localizer.Translate("Main_ImportFail")); }
        }

        void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog
            {
                Title = Localizer.Translate("Main_Export"),
                FileName = "netshift-" + DateTime.Now.ToString("yyyyMMdd") + ".vktnet",
                Filter = "NetShift profiles (*.vktnet)|*.vktnet|JSON (*.json)|*.json"
            };
            if (dialog.ShowDialog() != true) return;

            try
            {
                // Every stored profile is exported, including those bound to other adapters and
                // hidden from the list.
                SettingsStore.ExportProfiles(dialog.FileName, App.Profiles.Profiles);
                SetStatus(Localizer.TranslateFormat("Main_ExportDone", new object[] { App.Profiles.Profiles.Count }));
            }
            catch (Exception ex) { Logger.WriteError(string.Empty, ex); SetStatus(Localizer.Translate("Main_ExportFail")); }
        }

        // -------------------------------------------------------------- misc ----
        void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            // Rescans while keeping the current adapter selected if it still exists.
            ReloadAdapters(_current == null ? null : _current.Id);
        }

        void ShowVirtual_Changed(object sender, RoutedEventArgs e)
        {
            if (_initializing) return;
            App.Settings.ShowVirtualAdapters = ShowVirtualCheck.IsChecked == true;
            SettingsStore.SaveSettings(App.Settings);
            // Keep focus on the adapter the user is working with; ReloadAdapters falls
            // back to the first adapter only when the pinned one is hidden by the filter.
            ReloadAdapters(_current == null ? null : _current.Id);
        }

        void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            if (_current == null || string.IsNullOrEmpty(_current.Ipv4)) return;
            try
            {
                // The address is copied with the prefix built from the mask. Clipboard failures
                // are only logged, and the status stays unchanged.
                Clipboard.SetText(Ipv4Utils.AppendPrefix(_current.Ipv4, _current.Mask));
                SetStatus(Localizer.Translate("Main_Copied"));
            }
            catch (Exception ex) { Logger.WriteError(string.Empty, ex); }
        }

        void OpenNetworkButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the Windows network connections panel; a launch failure is only logged.
            try { Process.Start("ncpa.cpl"); }
            catch (Exception ex) { Logger.WriteError(string.Empty, ex); }
        }

        void LanguageCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_initializing) return;
            var option = LanguageCombo.SelectedItem as LangOption;
            if (option == null) return;
            // Choosing the culture already in effect does nothing, which avoids a needless UI
            // rebuild.
            if (string.Equals(option.Code, Localizer.RequestedCulture(), StringComparison.OrdinalIgnoreCase)) return;

            App.Settings.Language = option.Code;
            SettingsStore.SaveSettings(App.Settings);
            Localizer.SetRequestedCulture(option.Code);
            // The choice is saved and applied before the rebuild, so the rebuilt UI reads the new
            // culture.
            App.RebuildUi();
        }

        // ----------------------------------------------------------- helpers ----
        void SetBusy(bool busy)
        {
            _busy = busy;
            AdapterList.IsEnabled = !busy;
            ProfileList.IsEnabled = !busy;
            SaveCurrentButton.IsEnabled = !busy;
            NewProfileButton.IsEnabled = !busy;
            RefreshButton.IsEnabled = !busy;
            // The DHCP button is recomputed, not just toggled, so it stays off for adapters
            // already on DHCP once busy clears.
            ToDhcpButton.IsEnabled = !busy && _current != null && !_current.Dhcp;
            // AppStarting shows a busy cursor that still allows interaction; null restores the
            // normal cursor.
            Mouse.OverrideCursor = busy ? Cursors.AppStarting : null;
        }

        void SetStatus(string text)
        {
            StatusText.Text = text ?? string.Empty;
        }
        /// <summary>
        /// Runs the gateway check synchronously on the UI thread and shows its result. An empty
        /// applied name gives the "current" heading instead of the "applied" one.
        /// </summary>
        internal void ShowVerifyForShot(string appliedName)
        {
            if (_current == null) { SetStatus(Localizer.Translate("Main_NoAdapter")); return; }
            var verify = ConnectivityVerifier.VerifyGateway(_current.Gateway);
            var head = string.IsNullOrEmpty(appliedName) ? Localizer.Translate("Main_StatusCurrent") : Localizer.TranslateFormat("Main_StatusApplied", new object[] { appliedName });
            SetStatus(head + "   ·   " + VerifyText(verify));
        }

        /// <summary>
        /// The two flags map to four messages: both pass, gateway only fails, DNS only fails, and
        /// both fail.
        /// </summary>
        static string VerifyText(VerifyResult verify)
        {
            if (verify.GatewayOk && verify.DnsOk) return Localizer.Translate("Main_VerifyOk");
            if (!verify.GatewayOk && verify.DnsOk) return Localizer.Translate("Main_VerifyGateway");
            if (verify.GatewayOk) return Localizer.Translate("Main_VerifyDns");
            return Localizer.Translate("Main_VerifyBoth");
        }

        static bool Differs(IpProfile before, IpProfile target)
        {
            // A change between DHCP and static always counts. When both are DHCP the static fields
            // are ignored, so they can never cause a difference.
            if (before.Dhcp != target.Dhcp) return true;
            if (before.Dhcp) return false;
            return !Same(before.Address, target.Address) || !Same(before.Mask, target.Mask)
                || !Same(before.Gateway, target.Gateway) || !Same(before.Dns1, target.Dns1)
                || !Same(before.Dns2, target.Dns2);
        }

        static bool Same(string a, string b)
        {
            // Null is treated as empty, surrounding spaces are trimmed and case is ignored, so
            // null and "" compare equal.
            return string.Equals((a ?? string.Empty).Trim(), (b ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
        }

        static string Describe(ApplyResponse response)
        {
            // Known numeric codes win first; any other code falls through to the text kind.
            switch (response.Code)
            {
                case 5:
                case 91: return Localizer.Translate("Err_AccessDenied");
                case 66: return Localizer.Translate("Err_InvalidMask");
                case 70: return Localizer.Translate("Profile_ErrIp");
                case 71: return Localizer.Translate("Err_InvalidGateway");
                case 84: return Localizer.Translate("Err_IpNotEnabled");
                case 98: return Localizer.Translate("Err_NotConfigurable");
            }
            // The kind is lower-cased, so "Timeout" and "timeout" give the same message. An
            // unmatched kind yields the generic text with the numeric code included.
            var kind = (response.Kind ?? string.Empty).ToLowerInvariant();
            switch (kind)
            {
                case "worker-missing": return Localizer.Translate("Err_HelperMissing");
                case "missing": return Localizer.Translate("Err_AdapterGone");
                case "timeout": return Localizer.Translate("Err_Timeout");
                case "notapplied": return Localizer.Translate("Err_NotApplied");
                case "invalid": return Localizer.Translate("Profile_ErrIp");
                default: return Localizer.TranslateFormat("Err_Unknown", new object[] { response.Code });
            }
        }
    }
}
