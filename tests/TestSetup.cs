/*
 * Runs RedirectHome once when the test module loads, before any test, and turns off parallel runs
 * so that tests sharing Localizer state and settings files never overlap.
 */
using System;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declared here so the compiler recognizes the module initializer on a framework lacking this
    /// attribute; C# matches it by full name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace AdapterDiagnostics.Tests
{
    // Settings, profiles and the log go to a temporary home, never a real user's.
    internal static class TestSetup
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void RedirectHome()
        {
            string home = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
        }
    }
}
