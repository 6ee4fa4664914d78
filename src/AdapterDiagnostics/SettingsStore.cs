/*
 * Keeps application settings and IP profiles as JSON files in a folder under the user's local
 * application data. LoadSettings and SaveSettings lock a single shared object, and so do
 * LoadProfiles and SaveProfiles, so those reads and writes never overlap. Loads fall back to fresh
 * objects on any error, while saves pass their errors on. Writes go through WriteAtomic, which
 * writes a .tmp file and then moves it over the target. LoadProfiles fills in missing Ids and null
 * text fields, and ImportProfiles normalizes the same way before merging into an existing
 * ProfileFile in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Script.Serialization;
using NetShift.Core;

namespace AdapterDiagnostics
{
    // Хранилище на JSON в %LOCALAPPDATA%. Загрузка обёрнута в try/catch:
    // корруптный файл даёт дефолтные настройки, но никогда не крашит приложение.
    public static class SettingsStore
    {
        /// <summary>
        /// One serializer instance is shared by every method; ExportProfiles and ImportProfiles use
        /// it without taking the lock.
        /// </summary>
        private static readonly JavaScriptSerializer serializer = new JavaScriptSerializer();
        /// <summary>
        /// A single lock covers both the settings file and the profiles file.
        /// </summary>
        private static readonly object sync = new object();

        public static string GetDataDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WELVIZA", "NetShift");
        }

        public static string GetSettingsPath()
        {
            return Path.Combine(GetDataDirectory(), "settings.json");
        }

        public static string GetProfilesPath()
        {
            return Path.Combine(GetDataDirectory(), "profiles.json");
        }

        // ----------------------- Настройки -----------------------

        public static AppSettings LoadSettings()
        {
            lock (sync)
            {
                try
                {
                    if (!File.Exists(GetSettingsPath()))
                    {
                        return new AppSettings();
                    }
                    string text = File.ReadAllText(GetSettingsPath());
                    AppSettings s = serializer.Deserialize<AppSettings>(text);
                    // JSON text "null" deserializes to null, which also yields default settings.
                    return s ?? new AppSettings();
                }
                catch (Exception ex)
                {
                    Logger.WriteError("LoadSettings", ex);
                    return new AppSettings();
                }
            }
        }

        /// <summary>
        /// A null argument is ignored and nothing is written.
        /// </summary>
        public static void SaveSettings(AppSettings settings)
        {
            if (settings == null)
            {
                return;
            }
            lock (sync)
            {
                // As in SaveProfiles, write errors propagate to the caller.
                WriteAtomic(GetSettingsPath(), serializer.Serialize(settings));
            }
        }

        // ----------------------- Профили -----------------------

        public static ProfileFile LoadProfiles()
        {
            lock (sync)
            {
                try
                {
                    if (!File.Exists(GetProfilesPath()))
                    {
                        return new ProfileFile();
                    }
                    string text = File.ReadAllText(GetProfilesPath());
                    ProfileFile f = serializer.Deserialize<ProfileFile>(text);
                    if (f == null)
                    {
                        return new ProfileFile();
                    }
                    if (f.Profiles == null)
                    {
                        f.Profiles = new List<IpProfile>();
                    }
                    // A profile saved without an Id gets a new random Id on every load until the
                    // file is saved again.
                    foreach (IpProfile p in f.Profiles)
                    {
                        if (string.IsNullOrEmpty(p.Id))
                        {
                            p.Id = Guid.NewGuid().ToString("N");
                        }
                        if (p.Dns1 == null)
                        {
                            p.Dns1 = string.Empty;
                        }
                        if (p.Dns2 == null)
                        {
                            p.Dns2 = string.Empty;
                        }
                        if (p.AdapterId == null)
                        {
                            p.AdapterId = string.Empty;
                        }
                        if (p.Name == null)
                        {
                            p.Name = string.Empty;
                        }
                    }
                    return f;
                }
                catch (Exception ex)
                {
                    Logger.WriteError("LoadProfiles", ex);
                    return new ProfileFile();
                }
            }
        }

        public static void SaveProfiles(ProfileFile file)
        {
            if (file == null)
            {
                return;
            }
            lock (sync)
            {
                try
                {
                    if (File.Exists(GetProfilesPath()))
                    {
                        try
                        {
                            // The copy overwrites any earlier .bak, so the backup always holds the
                            // file as it was just before this save.
                            File.Copy(GetProfilesPath(), GetProfilesPath() + ".bak", true);
                        }
                        catch
                        {
                            // нет бэкапа — не критично
                        }
                    }
                    WriteAtomic(GetProfilesPath(), serializer.Serialize(file));
                }
                catch (Exception ex)
                {
                    // Save errors are logged and passed on, so callers can tell a save failed.
                    Logger.WriteError("SaveProfiles", ex);
                    throw;
                }
            }
        }

        // Селективный экспорт: подмножество профилей в файл.
        public static void ExportProfiles(string path, IList<IpProfile> selected)
        {
            // Writes only the chosen profiles, in the given order, through the same atomic write
            // as normal saves.
            ProfileFile f = new ProfileFile();
            f.Profiles.AddRange(selected);
            WriteAtomic(path, serializer.Serialize(f));
        }

        // Импорт профилей из файла. Сопоставление по Id либо по паре (Name, AdapterId).
        // Совпадение перезаписывается, иначе добавляется новая запись. Возвращает [добавлено, обновлено].
        public static int[] ImportProfiles(string path, ProfileFile existing)
        {
            // Read and parse errors propagate, and a file with no profiles throws. The merge
            // changes only the in-memory existing list, and nothing is saved here.
            string text = File.ReadAllText(path);
            ProfileFile incoming = serializer.Deserialize<ProfileFile>(text);
            if (incoming == null || incoming.Profiles == null || incoming.Profiles.Count == 0)
            {
                throw new InvalidOperationException("В файле нет профилей.");
            }

            int added = 0;
            int updated = 0;
            foreach (IpProfile p in incoming.Profiles)
            {
                if (p == null)
                {
                    continue;
                }
                // нормализация, как при загрузке
                if (string.IsNullOrEmpty(p.Id))
                {
                    p.Id = Guid.NewGuid().ToString("N");
                }
                if (p.Name == null)
                {
                    p.Name = string.Empty;
                }
                p.Dns1 = p.Dns1 ?? string.Empty;
                p.Dns2 = p.Dns2 ?? string.Empty;
                p.AdapterId = p.AdapterId ?? string.Empty;
                // Matching by Id comes first and ignores case. Only when no Id matches is the Name
                // plus AdapterId pair tried, again ignoring case.
                int idx = existing.Profiles.FindIndex(x => string.Equals(x.Id, p.Id, StringComparison.OrdinalIgnoreCase));
                if (idx < 0) idx = existing.Profiles.FindIndex(
                    delegate(IpProfile x)
                    {
                        return string.Equals(x.Name, p.Name, StringComparison.OrdinalIgnoreCase)
                            && string.Equals((x.AdapterId ?? string.Empty), (p.AdapterId ?? string.Empty),
                                             StringComparison.OrdinalIgnoreCase);
                    });
                if (idx >= 0)
                {
                    // The incoming profile replaces the match entirely, including its Id. For
                    // example, an import with a new Id but Name "Office" and empty AdapterId
                    // replaces an existing "office" and keeps the imported Id.
                    existing.Profiles[idx] = p;
                    updated++;
                }
                else
                {
                    // Duplicates inside one file are counted once as added and then as updated,
                    // because the second copy matches the first by Id.
                    existing.Profiles.Add(p);
                    added++;
                }
            }
            return new int[] { added, updated };
        }

        /// <summary>
        /// The content goes to path plus ".tmp" first; only a fully written file is moved into
        /// place.
        /// </summary>
        private static void WriteAtomic(string path, string content)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string tmp = path + ".tmp";
            using (FileStream fs = new FileStream(tmp, FileMode.Create, FileAccess.Write, FileShare.None))
            using (StreamWriter sw = new StreamWriter(fs, new UTF8Encoding(false)))
            {
                sw.Write(content);
                sw.Flush();
                // Flush(true) asks the operating system to push its buffers to disk, not just the
                // stream's own buffer.
                fs.Flush(true);
            }
            if (File.Exists(path))
            {
                // File.Move in .NET Framework does not overwrite an existing target, so the old
                // file is deleted first.
                File.Delete(path);
            }
            File.Move(tmp, path);
        }
    }
}
