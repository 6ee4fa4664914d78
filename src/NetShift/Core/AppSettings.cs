using System;
using AdapterDiagnostics;

namespace NetShift.Core
{
    // Настройки приложения (settings.json, JavaScriptSerializer).
    public class AppSettings
    {
        public string Language { get; set; }
        public bool ShowVirtualAdapters { get; set; }
        public string LastAdapterId { get; set; }
        public bool SafeRollback { get; set; }
        public int RollbackSeconds { get; set; }
        public string LicenseKey { get; set; }
        public string LicenseEmail { get; set; }
        public string LicenseServerUrl { get; set; }
        // Last answer of the licence server (LicenseManager.LicenseState name; null: none yet).
        public string LicenseState { get; set; }
        public int LicenseDaysLeft { get; set; }
        public string LicenseToken { get; set; }
        public DateTime? LastLicenseCheckUtc { get; set; }

        /// <summary>
        /// Language starts as the automatic marker; rollback protection is on with a 15-second
        /// countdown.
        /// </summary>
        public AppSettings()
        {
            Language = Localizer.AutoCulture;
            LastAdapterId = string.Empty;
            SafeRollback = true;
            RollbackSeconds = 15;
        }
    }
}
