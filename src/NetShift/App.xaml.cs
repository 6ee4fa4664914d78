/*
 * Starts the application by loading the shared settings and profiles, applying any --lang override
 * and the UI culture, and then branching on command-line flags. The self-test and update-dump
 * flags do their work and exit. Screenshot flags build one window off-screen, and CaptureLater
 * saves it as a PNG after a delay and shuts the app down. A normal start claims a named
 * single-instance mutex, shows the main window and refreshes the license on a background thread.
 * Windows reach the static Settings and Profiles directly, and RebuildUi swaps in a new main
 * window after a language change.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using AdapterDiagnostics;
using NetShift.Core;
using NetShift.UI;

namespace NetShift
{
    public partial class App : Application
    {
        /// <summary>
        /// Name of the system-wide mutex used by ClaimSingleInstance; any process that already
        /// created a mutex with this name counts as a running instance.
        /// </summary>
        private const string MutexName = "WELVIZA.NetShift.SingleInstance";
        /// <summary>
        /// Kept in a static field so the owned mutex stays referenced while the process runs.
        /// </summary>
        private static Mutex _mutex;

        /// <summary>
        /// Loaded once in OnStartup and read by all windows; changes reach disk only through
        /// SettingsStore.SaveSettings calls.
        /// </summary>
        public static AppSettings Settings { get; private set; }
        /// <summary>
        /// Loaded at startup and written back by SaveProfiles; SeedDemoProfiles only adds rows in
        /// memory.
        /// </summary>
        public static ProfileFile Profiles { get; private set; }

        // true - started with a screenshot flag: sample data.
        internal static bool DemoMode { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Marking the exception handled keeps the app running after a UI-thread fault; the
            // user sees the message and the log file path.
            DispatcherUnhandledException += (sender, args) =>
            {
                Logger.WriteError("UI thread unhandled exception", args.Exception);
                MessageBox.Show(Localizer.TranslateFormat("Msg_UnhandledException", args.Exception.Message, Logger.GetLogFilePath()), "NetShift",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                args.Handled = true;
            };
            // Exceptions off the UI thread cannot be marked handled here, so they are only logged;
            // if ExceptionObject is not an Exception, null is passed.
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
                Logger.WriteError("unhandled exception", args.ExceptionObject as Exception);
            try
            {
                base.OnStartup(e);
                // Both loads come before argument handling because the --lang branch and the
                // screenshot branches read or change them.
                Settings = SettingsStore.LoadSettings();
                Profiles = SettingsStore.LoadProfiles();

                // --lang overrides the language and stores it in settings.
                string langArg = ArgValue(e.Args, "--lang");
                if (!string.IsNullOrWhiteSpace(langArg))
                {
                    // The normalized name is saved, so later starts without --lang keep this
                    // language.
                    Settings.Language = Localizer.NormalizeCulture(langArg);
                    SettingsStore.SaveSettings(Settings);
                }
                // The culture is applied before any window is constructed, so every window below
                // is built in the chosen language.
                Localizer.SetRequestedCulture(Settings.Language);
                ApplyUiCulture();

                // --nettest-selftest: run the self-test and exit.
                if (HasFlag(e.Args, "--nettest-selftest"))
                {
                    DiagnosticsRunner.RunSelfTest();
                    Shutdown();
                    // Shutdown only requests an exit, so the return is what stops the rest of
                    // startup from creating windows.
                    return;
                }
                // --dump-strings[=file]: write the update check result to a text file and exit.
                if (HasFlag(e.Args, "--dump-strings"))
                {
                    // Runs synchronously on the startup thread before any window exists.
                    UpdateService.UpdateInfo update = UpdateService.CheckForUpdate();
                    string text = "currentVersion: " + update.CurrentVersion + "\r\n"
                        + "latestVersion: " + update.LatestVersion + "\r\n"
                        + "fromServer: " + update.IsFromServer.ToString() + "\r\n"
                        + "fallback: " + update.IsFallback.ToString() + "\r\n"
                        + "updateAvailable: " + update.IsUpdateAvailable.ToString() + "\r\n"
                        + "download: " + update.DownloadLink + "\r\n"
                        + "info: " + update.InfoUrl + "\r\n";
                    // A bare --dump-strings makes ArgValue return null, so the text goes to the
                    // temp folder; --dump-strings=out.txt writes to out.txt.
                    string outFile = ArgValue(e.Args, "--dump-strings");
                    if (string.IsNullOrWhiteSpace(outFile))
                    {
                        outFile = Path.Combine(Path.GetTempPath(), "netshift-strings.txt");
                    }
                    File.WriteAllText(outFile, text);
                    Shutdown();
                    return;
                }
                // The listed flags skip the mutex, so those runs can start while another instance
                // holds it; --profile-shot and --rollback-shot are not in the list and do claim
                // it.
                if (!HasFlag(e.Args, "--demo-shot") && !HasFlag(e.Args, "--verify-shot") && !HasFlag(e.Args, "--settings-shot")
                    && !HasFlag(e.Args, "--license-shot") && !HasFlag(e.Args, "--dump-strings"))
                {
                    // ClaimSingleInstance has already shown the message, so startup just ends
                    // here.
                    if (!ClaimSingleInstance())
                    {
                        Shutdown();
                        return;
                    }
                }

                // --demo-shot <file.png>: render the main window with demo data (for the README).
                string demoShotPath = ArgValue(e.Args, "--demo-shot");
                if (!string.IsNullOrEmpty(demoShotPath))
                {
                    DemoMode = true;
                    SeedDemoProfiles();
                    MainWindow window = new MainWindow();
                    MainWindow = window;
                    window.WindowStartupLocation = WindowStartupLocation.Manual;
                    // Placing the window at Left -6000 keeps it off the visible desktop while it
                    // still lays out and can be rendered into a bitmap.
                    window.Left = -6000;
                    window.Top = 0;
                    window.Show();
                    // After 1600 ms the window is rendered at scale 1.0, and the app exits; the
                    // return skips the normal startup path.
                    CaptureLater(window, demoShotPath, 1.0, 1600);
                    return;
                }

                // --profile-shot <file.png>: capture the profile edit window.
                string profileShotPath = ArgValue(e.Args, "--profile-shot");
                if (!string.IsNullOrEmpty(profileShotPath))
                {
                    DemoMode = true;
                    // This sample profile is passed only to the window and is not added to
                    // Profiles.
                    IpProfile demo = new IpProfile
                    {
                        Name = "H s Vn phng",
                        AdapterId = string.Empty,
                        Dhcp = false,
                        Address = "10.0.0.20",
                        Mask = "255.255.255.0",
                        Gateway = "10.0.0.1",
                        Dns1 = "10.0.0.1",
                        Dns2 = "2001:4860:4860::8844",
                        Note = "Mng vn phng ti nh"
                    };
                    ProfileWindow window = new ProfileWindow(demo, true, "Ethernet");
                    window.WindowStartupLocation = WindowStartupLocation.Manual;
                    window.Left = -6000;
                    window.Top = 0;
                    window.Show();
                    // Scale 1.7 renders at 163.2 DPI, so a 500×400 window gives an 850×680 PNG.
                    CaptureLater(window, profileShotPath, 1.7, 1600);
                    return;
                }

                // --rollback-shot <file.png>: capture the rollback countdown window.
                string rollbackShotPath = ArgValue(e.Args, "--rollback-shot");
                if (!string.IsNullOrEmpty(rollbackShotPath))
                {
                    RollbackWindow window = new RollbackWindow("Mng vn phng", 10);
                    window.WindowStartupLocation = WindowStartupLocation.Manual;
                    window.Left = -6000;
                    window.Top = 0;
                    window.Show();
                    // Uses a shorter 900 ms wait and a 2.0 scale, so a 300×200 window becomes
                    // 600×400 pixels; DemoMode is left false here.
                    CaptureLater(window, rollbackShotPath, 2.0, 900);
                    return;
                }

                // --settings-shot <file.png>: capture the settings window.
                string settingsShotPath = ArgValue(e.Args, "--settings-shot");
                if (!string.IsNullOrEmpty(settingsShotPath))
                {
                    SettingsWindow window = new SettingsWindow();
                    window.WindowStartupLocation = WindowStartupLocation.Manual;
                    window.Left = -6000;
                    window.Top = 0;
                    window.Show();
                    CaptureLater(window, settingsShotPath, 1.0, 1400);
                    return;
                }

                // --license-shot <file.png>: capture the activation window.
                string licenseShotPath = ArgValue(e.Args, "--license-shot");
                if (!string.IsNullOrEmpty(licenseShotPath))
                {
                    ActivateWindow window = new ActivateWindow();
                    window.WindowStartupLocation = WindowStartupLocation.Manual;
                    window.Left = -6000;
                    window.Top = 0;
                    window.Show();
                    CaptureLater(window, licenseShotPath, 1.0, 1400);
                    return;
                }

                // --verify-shot <file.png>: capture the main window with the verify view open.
                string verifyShotPath = ArgValue(e.Args, "--verify-shot");
                if (!string.IsNullOrEmpty(verifyShotPath))
                {
                    DemoMode = true;
                    SeedDemoProfiles();
                    // The optional value is handed to ShowVerifyForShot and is null when the flag
                    // is absent.
                    string after = ArgValue(e.Args, "--shot-after-verify");
                    MainWindow window = new MainWindow();
                    MainWindow = window;
                    window.WindowStartupLocation = WindowStartupLocation.Manual;
                    window.Left = -6000;
                    window.Top = 0;
                    window.Show();
                    // Show the main window first, then open the verify view automatically.
                    DispatcherTimer verifyTimer = new DispatcherTimer();
                    verifyTimer.Interval = TimeSpan.FromMilliseconds(1200);
                    verifyTimer.Tick += delegate
                    {
                        verifyTimer.Stop();
                        window.ShowVerifyForShot(after);
                        CaptureLater(window, verifyShotPath, 1.0, 1600);
                    };
                    verifyTimer.Start();
                    return;
                }

                MainWindow main = new MainWindow();
                MainWindow = main;
                main.Show();
                // The refresh runs on a thread-pool thread so the window appears at once;
                // RefreshLicense is marshalled back through the window's dispatcher because WPF
                // windows may only be touched on their own thread.
                Task.Run(() =>
                {
                    LicenseManager.RefreshLicenseIfDue(App.Settings, 24);
                    main.Dispatcher.BeginInvoke(new Action(main.RefreshLicense));
                });
            }
            catch (Exception ex)
            {
                // Newlines are flattened so the whole stack trace lands on a single log line.
                Logger.WriteError("startup failed: " + ex.ToString().Replace("\r\n", " | "), null);
                MessageBox.Show("NetShift could not start.\n\n" + ex.Message + "\n\nLog: " + Logger.GetLogFilePath(),
                    "NetShift", MessageBoxButton.OK, MessageBoxImage.Error);
                // Exit code 1 separates a failed start from the 0 used by the screenshot paths.
                Shutdown(1);
            }
        }

        /// <summary>Rebuilds the UI after the language changes.</summary>
        public static void RebuildUi()
        {
            // The culture is set before the new window is built so it picks up the new language;
            // the new window is shown before the old one closes, so one window stays open
            // throughout the swap.
            ApplyUiCulture();
            Window old = Application.Current.MainWindow;
            MainWindow window = new MainWindow();
            Application.Current.MainWindow = window;
            window.Show();
            if (old != null)
            {
                old.Close();
            }
        }

        /// <summary>Saves the profile list.</summary>
        public static void SaveProfiles()
        {
            SettingsStore.SaveProfiles(Profiles);
        }

        /// <summary>True if we are the only running instance; otherwise notify and exit.</summary>
        private static bool ClaimSingleInstance()
        {
            bool created;
            // With initiallyOwned true, this process owns the mutex only when it created it;
            // created is false when another process already made a mutex with this name.
            _mutex = new Mutex(true, MutexName, out created);
            if (created)
            {
                return true;
            }
            MessageBox.Show("NetShift is already running.", "NetShift", MessageBoxButton.OK, MessageBoxImage.Information);
            return false;
        }

        private static void ApplyUiCulture()
        {
            try
            {
                // CultureInfo throws on an unknown culture name, and the empty catch then leaves
                // the current culture unchanged.
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(Localizer.ActiveCulture());
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
                // Setting the default as well makes threads started later use the same UI culture.
                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = culture;
            }
            catch { }
        }

        /// <summary>Sample rows so the README screenshot shows a "populated" list instead of one lonely preset.</summary>
        private static void SeedDemoProfiles()
        {
            // Samples are added only to an empty list, so existing profiles are shown unchanged.
            if (Profiles.Profiles.Count > 0)
            {
                return;
            }
            Profiles.Profiles.Add(new IpProfile { Name = "H s qun tr", Dhcp = false, Address = "10.0.0.10", Mask = "255.255.255.0", Gateway = "10.0.0.1", Dns1 = "10.0.0.1", Dns2 = "2001:4860:4860::8844", Note = "Mng ni b" });
            Profiles.Profiles.Add(new IpProfile { Name = "Mng vn phng", Dhcp = false, Address = "10.0.0.20", Mask = "255.255.255.0", Gateway = "10.0.0.1", Dns1 = "10.0.0.1", Note = "Mng lm vic" });
            Profiles.Profiles.Add(new IpProfile { Name = "Trm nhn DHCP", Dhcp = true, Note = "Lnh a ch t ng" });
        }

        /// <summary>Render the given window to a PNG (for docs) and exit.</summary>
        private static void CaptureLater(Window window, string path, double scale = 1.0, int delayMs = 1600)
        {
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(delayMs);
            timer.Tick += delegate
            {
                timer.Stop();
                try
                {
                    // DPI and pixel size both scale together, so the capture keeps the window's
                    // layout; at scale 1.0 this is 96 DPI and a 801.2-wide window rounds up to 802
                    // pixels.
                    double dpi = 96d * scale;
                    System.Windows.Media.Imaging.RenderTargetBitmap bitmap = new System.Windows.Media.Imaging.RenderTargetBitmap(
                        (int)Math.Ceiling(window.ActualWidth * scale), (int)Math.Ceiling(window.ActualHeight * scale), dpi, dpi, System.Windows.Media.PixelFormats.Pbgra32);
                    bitmap.Render(window);
                    System.Windows.Media.Imaging.PngBitmapEncoder encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                    encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmap));
                    using (FileStream stream = File.Create(path))
                    {
                        encoder.Save(stream);
                    }
                }
                catch (Exception ex)
                {
                    // A failure is written beside the target file as path.err.txt, and the app
                    // still shuts down with code 0 either way.
                    try { File.WriteAllText(path + ".err.txt", ex.ToString()); } catch { }
                }
                Application.Current.Shutdown(0);
            };
            timer.Start();
        }

        /// <summary>
        /// Matches the exact name or a name= prefix, ignoring case, so both "--DEMO-SHOT" and
        /// "--demo-shot=a.png" count; null entries are skipped.
        /// </summary>
        private static bool HasFlag(string[] args, string name)
        {
            if (args == null)
            {
                return false;
            }
            foreach (string a in args)
            {
                if (string.Equals(a, name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                if (a != null && a.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads only the name=value form, and the first match wins; "--demo-shot" followed by
        /// "a.png" as a separate argument returns null, and surrounding quotes are trimmed, so
        /// --demo-shot="x.png" gives x.png.
        /// </summary>
        private static string ArgValue(string[] args, string name)
        {
            if (args == null)
            {
                return null;
            }
            string prefix = name + "=";
            foreach (string a in args)
            {
                if (a != null && a.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    return a.Substring(prefix.Length).Trim('"');
                }
            }
            return null;
        }
    }
}
