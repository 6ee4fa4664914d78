/*
 * Shows the license status and runs license actions against the shared App.Settings. The
 * constructor fills in the machine fingerprint and the saved email, then calls RefreshStatus,
 * which derives the status text, masked key and button visibility from
 * LicenseManager.GetLicenseStatus. Activate, resend and verify run their LicenseManager call on a
 * thread-pool task while SetBusy disables the buttons; activate and verify save settings on
 * success. Deactivate runs on the UI thread after a confirmation. A successful activation or
 * deactivation sets DialogResult to true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AdapterDiagnostics;
using NetShift.Core;

namespace NetShift.UI
{
    public partial class ActivateWindow : Window
    {
        public ActivateWindow()
        {
            InitializeComponent();
            MachineBox.Text = LicenseManager.GetMachineFingerprint();
            EmailBox.Text = App.Settings.LicenseEmail ?? string.Empty;
            HintText.Text = Localizer.Translate("Act_Hint");
            RefreshStatus();
        }

        private void RefreshStatus()
        {
            LicenseManager.LicenseStatus s = LicenseManager.GetLicenseStatus(App.Settings);
            // Only the Licensed state counts as active; LicenseExpired shows the Verify button,
            // while Deactivate is shown only when active.
            bool active = s.Status == LicenseManager.LicenseState.Licensed;
            StatusTitle.Text = active ? Localizer.Translate("Act_StatusActive") : Localizer.Translate("Act_StatusInactive");
            StatusDetail.Text = active
                ? s.Message + "\n" + Localizer.TranslateFormat("Act_KeyLine", MaskKey(App.Settings.LicenseKey))
                : Localizer.Translate("Act_InactiveDetail");
            DeactivateButton.Visibility = active ? Visibility.Visible : Visibility.Collapsed;
            VerifyButton.Visibility = s.Status == LicenseManager.LicenseState.LicenseExpired ? Visibility.Visible : Visibility.Collapsed;
            ActivateButton.Content = active ? Localizer.Translate("Act_Reactivate") : Localizer.Translate("Act_Activate");
            // Refilled from settings on each refresh, so after a failed verify the box shows the
            // stored key again.
            KeyBox.Text = string.IsNullOrWhiteSpace(App.Settings.LicenseKey) ? string.Empty : App.Settings.LicenseKey;
        }

        /// <summary>
        /// Worked example: "ABCD-EFGH-IJKL-MNOP" loses its dashes to become 16 characters and
        /// yields "ABCD-****-****-****-MNOP"; fewer than 8 characters after removing dashes gives
        /// "****", and a blank key gives "—".
        /// </summary>
        private static string MaskKey(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return "—";
            }
            var k = key.Replace("-", "");
            if (k.Length < 8)
            {
                return "****";
            }
            return k.Substring(0, 4) + "-****-****-****-" + k.Substring(k.Length - 4);
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(MachineBox.Text);
            MessageBox.Show(Localizer.Translate("Act_MachineCopied"), "NetShift", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Disabling all four action buttons keeps a second request from starting while one is
        /// still running on the background task.
        /// </summary>
        private void SetBusy(bool busy)
        {
            ActivateButton.IsEnabled = !busy;
            ResendButton.IsEnabled = !busy;
            VerifyButton.IsEnabled = !busy;
            DeactivateButton.IsEnabled = !busy;
        }

        private async void Activate_Click(object sender, RoutedEventArgs e)
        {
            string key = KeyBox.Text.Trim();
            // A blank email is passed as null rather than as an empty string.
            string email = string.IsNullOrWhiteSpace(EmailBox.Text) ? null : EmailBox.Text.Trim();

            SetBusy(true);
            string message = null;
            bool ok = false;
            try
            {
                AppSettings settings = App.Settings;
                // The lambda assigns ok and message, which are read after the await back on the UI
                // thread; settings are saved only when activation succeeds.
                await System.Threading.Tasks.Task.Run(() => { ok = LicenseManager.ActivateLicense(settings, key, email, out message); });
                if (ok)
                {
                    SettingsStore.SaveSettings(App.Settings);
                }
            }
            finally
            {
                // The finally block re-enables the buttons even when the background call throws.
                SetBusy(false);
            }

            MessageBox.Show(message, Localizer.Translate(ok ? "Act_Ok" : "Act_Fail"), MessageBoxButton.OK,
                ok ? MessageBoxImage.Information : MessageBoxImage.Warning);
            if (ok)
            {
                RefreshStatus();
                DialogResult = true;
                Close();
            }
        }

        private async void Resend_Click(object sender, RoutedEventArgs e)
        {
            string email = EmailBox.Text.Trim();
            SetBusy(true);
            string message = null;
            bool ok = false;
            try
            {
                AppSettings settings = App.Settings;
                // No settings are saved on this path whatever the result; only the returned
                // message is shown.
                await System.Threading.Tasks.Task.Run(() => { ok = LicenseManager.CheckEmailAvailable(settings, email, out message); });
            }
            finally
            {
                SetBusy(false);
            }
            MessageBox.Show(message, Localizer.Translate(ok ? "Act_ResendTitle" : "Act_Fail"), MessageBoxButton.OK,
                ok ? MessageBoxImage.Information : MessageBoxImage.Warning);
        }

        private async void Verify_Click(object sender, RoutedEventArgs e)
        {
            SetBusy(true);
            string message = null;
            bool ok = false;
            try
            {
                AppSettings settings = App.Settings;
                await System.Threading.Tasks.Task.Run(() => { ok = LicenseManager.ValidateStoredLicense(settings, out message); });
                if (ok)
                {
                    SettingsStore.SaveSettings(App.Settings);
                }
            }
            finally
            {
                SetBusy(false);
            }
            MessageBox.Show(message, "NetShift", MessageBoxButton.OK,
                ok ? MessageBoxImage.Information : MessageBoxImage.Warning);
            // Status is refreshed after both outcomes, because verification can change what
            // GetLicenseStatus reports.
            RefreshStatus();
        }

        private void Deactivate_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(Localizer.Translate("Act_DeactivateConfirm"), Localizer.Translate("Act_Deactivate"),
                    MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            string message;
            // Unlike the other actions, this call runs on the UI thread, so the window is
            // unresponsive until it returns; no settings save follows it here.
            bool ok = LicenseManager.DeactivateLicense(App.Settings, out message);
            MessageBox.Show(message, Localizer.Translate(ok ? "Act_Released" : "Act_ReleaseFail"), MessageBoxButton.OK,
                ok ? MessageBoxImage.Information : MessageBoxImage.Warning);
            if (ok)
            {
                RefreshStatus();
                DialogResult = true;
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
