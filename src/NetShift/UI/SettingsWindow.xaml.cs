/*
 * Edits application settings in place: each control writes straight into App.Settings and persists
 * it through SettingsStore as soon as it changes. The constructor loads current values under the
 * _loading flag, builds one radio button per culture, and shows the version and license state.
 * License verification and update checks run their blocking work on Task.Run and update the
 * controls after the await. Links are opened through the shell.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using AdapterDiagnostics;
using NetShift.Core;

namespace NetShift.UI
{
    /// <summary>
    /// 设置窗口：语言、行为开关、授权管理、版本检查。
    /// 设置项即时生效，不做「保存/取消」心智负担。
    /// </summary>
    public partial class SettingsWindow : Window
    {
        /// <summary>
        /// True while the constructor seeds control values, so the change handlers ignore the
        /// events those assignments raise instead of saving or switching language.
        /// </summary>
        private bool _loading;

        public SettingsWindow()
        {
            InitializeComponent();
            _loading = true;
            VirtualCheck.IsChecked = App.Settings.ShowVirtualAdapters;
            RollbackCheck.IsChecked = App.Settings.SafeRollback;
            BuildLanguageOptions();
            _loading = false;

            AboutVersionText.Text = Localizer.TranslateFormat("About_Version", new object[] { UpdateService.CurrentVersionText });
            RefreshLicense();
        }

        // ---------------------------------------------------------------
        // 语言
        // ---------------------------------------------------------------

        private void BuildLanguageOptions()
        {
            string current = Localizer.RequestedCulture();
            foreach (string[] opt in Localizer.CultureTable)
            {
                string code = opt[0];
                // The auto entry is labelled with the translated auto text plus the native name of
                // the default culture. Every other entry uses the label in column 1 of its table
                // row.
                string label = code == Localizer.AutoCulture
                    ? Localizer.Translate("Set_LangAuto") + " · " + Localizer.GetNativeName(Localizer.GetDefaultCulture())
                    : opt[1];
                var rb = new RadioButton
                {
                    Content = label,
                    GroupName = "lang",
                    Tag = code,
                    Margin = new Thickness(0, 0, 18, 7),
                    IsChecked = string.Equals(code, current, StringComparison.OrdinalIgnoreCase)
                };
                // The handler is attached after IsChecked is set in the initializer, so
                // preselecting the current language raises no change.
                rb.Checked += Language_Changed;
                LangPanel.Children.Add(rb);
            }
        }

        private void Language_Changed(object sender, RoutedEventArgs e)
        {
            if (_loading) return;
            var rb = sender as RadioButton;
            if (rb == null) return;
            string code = Localizer.NormalizeCulture(rb.Tag as string);
            // A null requested culture counts as auto, and the comparison ignores case, so
            // clicking the option already in effect does nothing.
            if (string.Equals(Localizer.RequestedCulture() ?? Localizer.AutoCulture, code, StringComparison.OrdinalIgnoreCase)) return;

            // The choice is saved before the requested culture is changed and App.RebuildUi is
            // called, so it is persisted even if those steps fail.
            App.Settings.Language = code;
            SettingsStore.SaveSettings(App.Settings);
            Localizer.SetRequestedCulture(code);
            App.RebuildUi();
        }

        // ---------------------------------------------------------------
        // 行为开关
        // ---------------------------------------------------------------

        private void Virtual_Changed(object sender, RoutedEventArgs e)
        {
            if (_loading) return;
            App.Settings.ShowVirtualAdapters = VirtualCheck.IsChecked == true;
            SettingsStore.SaveSettings(App.Settings);
        }

        private void Rollback_Changed(object sender, RoutedEventArgs e)
        {
            if (_loading) return;
            App.Settings.SafeRollback = RollbackCheck.IsChecked == true;
            SettingsStore.SaveSettings(App.Settings);
        }

        // ---------------------------------------------------------------
        // 授权
        // ---------------------------------------------------------------

        private void RefreshLicense()
        {
            LicenseManager.LicenseStatus info = LicenseManager.GetLicenseStatus(App.Settings);
            LicenseText.Text = info.Message;
            // 仅授权过期时提供重新验证
            VerifyButton.Visibility = info.Status == LicenseManager.LicenseState.LicenseExpired
                ? Visibility.Visible : Visibility.Collapsed;
            LicenseButton.Content = Localizer.Translate("Set_LicenseManage");
        }

        private void License_Click(object sender, RoutedEventArgs e)
        {
            new ActivateWindow { Owner = this }.ShowDialog();
            // Re-reads the license status after the dialog closes, because activation may have
            // changed the stored license.
            RefreshLicense();
        }

        private async void Verify_Click(object sender, RoutedEventArgs e)
        {
            VerifyButton.IsEnabled = false;
            try
            {
                string message = null;
                bool ok = false;
                var settings = App.Settings;
                // Validation runs off the UI thread. The lambda writes ok and message, and this
                // method reads them only after the await completes; settings are saved only on
                // success.
                await Task.Run(() => ok = LicenseManager.ValidateStoredLicense(settings, out message));
                if (ok) SettingsStore.SaveSettings(App.Settings);
                MessageBox.Show(message, "NetShift", MessageBoxButton.OK,
                    ok ? MessageBoxImage.Information : MessageBoxImage.Warning);
            }
            finally
            {
                // The finally block re-enables the button even if validation or saving throws. The
                // status refresh below runs only when no exception escaped.
                VerifyButton.IsEnabled = true;
            }
            RefreshLicense();
        }

        // ---------------------------------------------------------------
        // 关于 / 更新
        // ---------------------------------------------------------------

        private void OpenWebsite_Click(object sender, RoutedEventArgs e) => OpenUrl("https://app-portal.example/netshift");

        private void Download_Click(object sender, RoutedEventArgs e) => OpenUrl("https://app-portal.example/downloads/NetShift.exe");

        private async void CheckUpdate_Click(object sender, RoutedEventArgs e)
        {
            CheckUpdateButton.IsEnabled = false;
            ShowStatus(Localizer.Translate("About_Checking"), "SubBrush");
            UpdateService.UpdateInfo result = await Task.Run(() => UpdateService.CheckForUpdate());
            CheckUpdateButton.IsEnabled = true;
            // IsFallback is tested first, so a failed check is reported as an error whatever its
            // other fields hold. Otherwise an available update shows the latest version, and
            // anything else shows the current one.
            if (result.IsFallback)
                ShowStatus(Localizer.Translate("About_CheckFail"), "DangerBrush");
            else if (result.IsUpdateAvailable)
                ShowStatus(Localizer.TranslateFormat("About_HasUpdate", new object[] { result.LatestVersion }), "AccentBrush");
            else
                ShowStatus(Localizer.TranslateFormat("About_UpToDate", new object[] { result.CurrentVersion }), "SubBrush");
        }

        private void ShowStatus(string text, string brushKey)
        {
            UpdateStatusText.Text = text;
            // SetResourceReference ties the colour to the named resource dynamically, so it
            // follows later changes to that resource.
            UpdateStatusText.SetResourceReference(TextBlock.ForegroundProperty, brushKey);
            UpdateStatusText.Visibility = Visibility.Visible;
        }

        private static void OpenUrl(string url)
        {
            // UseShellExecute lets the shell open the URL with its default handler. Any failure is
            // logged with the URL and swallowed.
            try { Process.Start(new ProcessStartInfo(url) { UseShellExecute = true }); }
            catch (Exception ex) { Logger.WriteError("打开链接失败: " + url, ex); }
        }

        private void Close_Click(object sender, RoutedEventArgs e) => Close();
    }
}
