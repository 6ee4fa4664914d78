/*
 * Exercises SettingsStore against real files: settings round-trip to disk, a corrupt settings file
 * yields defaults, a second profile save keeps the first as .bak, and import merges exported
 * profiles into an existing list. The paths resolve under the temporary home that TestSetup sets
 * up. xUnit builds a fresh instance for each test and disposes it afterwards, so Dispose deletes
 * every file a test may have written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NetShift.Core;
using Xunit;

namespace AdapterDiagnostics.Tests
{
    public class SettingsStoreTests : IDisposable
    {
        private readonly string export = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N") + ".json");

        public void Dispose()
        {
            foreach (string f in new[] { SettingsStore.GetSettingsPath(), SettingsStore.GetProfilesPath(),
                SettingsStore.GetProfilesPath() + ".bak", export, Logger.GetLogFilePath() })
                if (File.Exists(f)) File.Delete(f);
        }

        [Fact]
        public void SettingsRoundTripAndCorruptFileGivesDefaults()
        {
            SettingsStore.SaveSettings(new AppSettings { Language = Localizer.GermanCulture, ShowVirtualAdapters = true, RollbackSeconds = 42, LastAdapterId = "{A1}" });
            AppSettings s = SettingsStore.LoadSettings();
            Assert.Equal(Localizer.GermanCulture, s.Language);
            Assert.True(s.ShowVirtualAdapters);
            Assert.Equal(42, s.RollbackSeconds);
            Assert.Equal("{A1}", s.LastAdapterId);

            // Overwriting with broken JSON must not throw: LoadSettings falls back to a fresh
            // AppSettings, here a 15-second rollback with SafeRollback on.
            File.WriteAllText(SettingsStore.GetSettingsPath(), "{ not json");
            s = SettingsStore.LoadSettings();
            Assert.Equal(new AppSettings().Language, s.Language);
            Assert.Equal(15, s.RollbackSeconds);
            Assert.True(s.SafeRollback);
        }

        [Fact]
        public void SecondSaveKeepsPreviousFileAsBak()
        {
            var f = new ProfileFile();
            f.Profiles.Add(new IpProfile { Name = "First" });
            SettingsStore.SaveProfiles(f);
            f.Profiles[0].Name = "Second";
            // The second save must leave the file holding First behind as .bak.
            SettingsStore.SaveProfiles(f);
            Assert.Equal("Second", SettingsStore.LoadProfiles().Profiles[0].Name);
            Assert.Contains("First", File.ReadAllText(SettingsStore.GetProfilesPath() + ".bak"));
        }

        [Fact]
        public void ImportMergesByIdAndByNameWithAdapter()
        {
            var existing = new ProfileFile();
            existing.Profiles.Add(new IpProfile { Id = "id1", Name = "Lab" });
            existing.Profiles.Add(new IpProfile { Id = "id2", Name = "Desk", AdapterId = "{G1}" });
            // ID1 matches id1 ignoring case and renames it; DESK on {g1} matches Desk on {G1} by
            // name and adapter ignoring case and takes the new address; Desk on {G2} matches
            // nothing and is appended as the third profile.
            SettingsStore.ExportProfiles(export, new List<IpProfile> {
                new IpProfile { Id = "ID1", Name = "Lab renamed" },
                new IpProfile { Name = "DESK", AdapterId = "{g1}", Address = "10.9.9.9" },
                new IpProfile { Name = "Desk", AdapterId = "{G2}" } });

            Assert.Equal(new[] { 1, 2 }, SettingsStore.ImportProfiles(export, existing));
            Assert.Equal(3, existing.Profiles.Count);
            Assert.Equal("Lab renamed", existing.Profiles[0].Name);
            Assert.Equal("10.9.9.9", existing.Profiles[1].Address);
            Assert.Equal("{G2}", existing.Profiles[2].AdapterId);
        }

        [Fact]
        public void FileWithoutProfilesThrows()
        {
            File.WriteAllText(export, "{\"Profiles\":[]}");
            // An export with an empty Profiles array is rejected rather than merged as nothing.
            Assert.Throws<InvalidOperationException>(() => SettingsStore.ImportProfiles(export, new ProfileFile()));
        }
    }
}
