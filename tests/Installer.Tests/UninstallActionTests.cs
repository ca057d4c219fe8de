/*
 * Registry keys under LocalMachine describe installed versions: AddVersion writes a version key
 * with its folder and executable path, optionally creating them on disk, and SetCurrentVersion and
 * GetCurrentVersion write and read the current version of a product. Most tests run the uninstall
 * entry point in this process through RunMain and check its console text and the current-version
 * values left in the registry. One test starts the executable as a child mono process instead,
 * with a product table file named by an environment variable. Dispose drops the whole key tree and
 * the version folders, so tests do not see each other's keys.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace Installer.Tests
{
    /// <summary>
    /// UninstallAction's Program.Main, run in this process on registry keys the test writes. Mono keeps its own
    /// registry; MONO_REGISTRY_PATH points it at a temp folder before the first registry use.
    /// </summary>
    public class UninstallActionTests : IDisposable
    {
        static readonly string s_sRegistry = Path.Combine(Path.GetTempPath(), "UninstallActionTests-" + Guid.NewGuid());
        /// <summary>
        /// Per-test root that holds the version folders and the product table.
        /// </summary>
        readonly string m_sRoot = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        static UninstallActionTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", s_sRegistry);
        }

        public void Dispose()
        {
            // false keeps DeleteSubKeyTree from throwing when the tree is absent.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Veltelio", false);
            Directory.Delete(m_sRoot, true);
        }

        /// <summary>Registers a version; its folder and executable exist when <paramref name="a_bOnDisk"/>.</summary>
        void AddVersion(string a_sVersion, bool a_bOnDisk)
        {
            string sDir = Path.Combine(m_sRoot, a_sVersion);
            // The root is created even for versions not on disk, so Dispose has a folder to
            // delete.
            Directory.CreateDirectory(m_sRoot);
            if (a_bOnDisk)
            {
                Directory.CreateDirectory(sDir);
                File.WriteAllText(Path.Combine(sDir, "PostProcessor.exe"), "");
            }
            // CreateSubKey opens the key when it already exists, so a second call for one version
            // overwrites its values.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Veltelio\PostProcessor\" + a_sVersion))
            {
                key.SetValue("ConfigDir", sDir);
                key.SetValue("ExecutablePath", Path.Combine(sDir, "PostProcessor.exe"));
            }
        }

        static void SetCurrentVersion(string a_sProduct, string a_sVersion)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Veltelio\Exec\" + a_sProduct))
                key.SetValue("CurrentVersion", a_sVersion);
        }

        static string GetCurrentVersion(string a_sProduct)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Veltelio\Exec\" + a_sProduct))
                return (string)key.GetValue("CurrentVersion");
        }

        static string RunMain(params string[] a_args)
        {
            // EntryPoint is the assembly's Main; its string[] is wrapped in an object array so
            // Invoke passes it as one argument.
            MethodInfo main = Assembly.Load("UninstallAction").EntryPoint;
            TextWriter writerOld = Console.Out;
            StringWriter writer = new StringWriter();
            // Main's console output is captured here; finally restores the old writer even when
            // Main throws, which Invoke reports as a TargetInvocationException.
            Console.SetOut(writer);
            try
            {
                main.Invoke(null, new object[] { a_args });
            }
            finally
            {
                Console.SetOut(writerOld);
            }
            return writer.ToString();
        }

        [Fact]
        public void NewestVersionLeftBehindIsRestoredAsCurrentVersion()
        {
            AddVersion("9.0", true);
            AddVersion("10.0", true);
            AddVersion("11.0", true);   // the version being uninstalled
            AddVersion("12.0", false);  // a key whose files are gone
            SetCurrentVersion("PostProcessor", "11.0");
            SetCurrentVersion("PMPost", "11.0");

            string sOutput = RunMain("11.0");

            Assert.Contains("No PostProcessor MSI versions found.", sOutput);
            // 12.0 is newer but its files are missing, and 11.0 is the version being removed, so
            // 10.0 is the newest version left on disk and wins over 9.0.
            Assert.Equal("10.0", GetCurrentVersion("PostProcessor"));
            // Both product keys that named 11.0 are moved to 10.0.
            Assert.Equal("10.0", GetCurrentVersion("PMPost"));
            // Version 10 is registered through regasm next (here the stand-in stubs/regasm).
            Assert.Contains("PostProcessor 10.0 recovered manually.", sOutput);
        }

        /// <summary>PPConsole -register names its version key "2020", with no dot.</summary>
        [Fact]
        public void VersionKeyWithoutDotIsRestored()
        {
            AddVersion("2020", true);
            // 2021 has no version key at all; the only registered key, 2020, is the one chosen.
            SetCurrentVersion("PostProcessor", "2021");

            string sOutput = RunMain("2021");

            Assert.Equal("2020", GetCurrentVersion("PostProcessor"));
            Assert.Contains("PostProcessor 2020 recovered manually.", sOutput);
        }

        /// <summary>
        /// The msi.dll stand-in lists the product from its table; UninstallAction.exe, run as a user would, has
        /// it reinstalled, which the stand-in records on standard error. A product without InstallLocation
        /// beside it is skipped.
        /// </summary>
        [Fact]
        public void ListedMsiProductIsReinstalled()
        {
            AddVersion("10.0", true);
            string sTable = Path.Combine(m_sRoot, "products.txt");
            // Rows are product id, name, install location and version, separated by bars; the
            // first row leaves the location empty.
            File.WriteAllText(sTable, "{A0}|Veltelio PostProcessor 9||9.0.1\n{A1}|Veltelio PostProcessor 10|" + Path.Combine(m_sRoot, "10.0") + "|10.0.1\n");
            // The executable is expected beside the test assembly.
            string sExe = Path.Combine(Path.GetDirectoryName(typeof(UninstallActionTests).Assembly.Location), "UninstallAction.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + sExe + "\" 11.0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // The variable is set only in the child's environment.
            info.EnvironmentVariables["MSI_STANDIN_PRODUCTS"] = sTable;
            using (Process process = Process.Start(info))
            {
                string sOutput = process.StandardOutput.ReadToEnd();
                string sError = process.StandardError.ReadToEnd();
                process.WaitForExit();

                // 10.0.1 is the version column of row {A1}, the only row with an install location.
                Assert.Contains("Repairing PostProcessor version 10.0.1", sOutput);
                // The reinstall call for {A1} is read from standard error, where it is recorded.
                Assert.Contains("MsiReinstallProduct {A1} 384", sError);
            }
        }

        [Fact]
        public void NothingIsRestoredWhenNoVersionIsLeftOnDisk()
        {
            AddVersion("7.0", false);
            AddVersion("8.0", true);
            SetCurrentVersion("PostProcessor", "8.0");

            string sOutput = RunMain("8.0");

            Assert.Contains("No PostProcessor versions found.", sOutput);
            // 7.0 has no files and 8.0 is being removed, so no candidate is left and the current
            // version stays 8.0.
            Assert.Equal("8.0", GetCurrentVersion("PostProcessor"));
        }
    }
}
