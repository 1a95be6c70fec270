using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>
    /// Points HOME at a new folder holding Documents, so the settings file is made there.
    /// </summary>
    internal static class TestHome
    {
        [ModuleInitializer]
        internal static void Init()
        {
            var home = NewHome();
            Environment.SetEnvironmentVariable("HOME", home);
        }

        internal static string NewHome()
        {
            var home = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            return home;
        }
    }
}
