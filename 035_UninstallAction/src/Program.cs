using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace UninstallAction
{
    /// <summary>
    /// Collects data about PostProcessor MSIs, finds PostProcessor that will be
    /// used by Exchange and restores it if it is broken (unregistered).
    /// </summary>
    class Program
    {
        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/aa368282(v=vs.85).aspx
        /// </summary>
        const int REINSTALLMODE_MACHINEDATA = 0x80;
        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/aa368282(v=vs.85).aspx
        /// </summary>
        const int REINSTALLMODE_USERDATA = 0x100;

        static SortedList<string, string> s_msiProducts = null;

        /// <summary>
        /// Orders version strings as versions where both parse ("9.0" before "10.0"), as text otherwise.
        /// </summary>
        static readonly Comparer<string> s_versionComparer = Comparer<string>.Create((a_s1, a_s2) =>
        {
            Version v1, v2;
            return Version.TryParse(a_s1, out v1) && Version.TryParse(a_s2, out v2) ? v1.CompareTo(v2) : string.Compare(a_s1, a_s2);
        });

        [DllImport("msi.dll", SetLastError = true)]
        static extern int MsiEnumProducts(int iProductIndex, StringBuilder lpProductBuf);

        [DllImport("msi.dll", SetLastError = true)]
        static extern int MsiGetProductInfo(string product, string property, [Out] StringBuilder valueBuf, ref int valueSize);

        [DllImport("msi.dll", SetLastError = true)]
        static extern uint MsiReinstallProduct(string product, int reinstallMode);

        /// <summary>
        /// Reinstalls latest PostProcessor version that was left in the system
        /// by Exchange installation.
        /// </summary>
        /// <param name="args">
        /// Command line arguments:
        /// [0] - (optional) version of PostProcessor that will be skipped.
        /// </param>
        static void Main(string[] args)
        {
            try
            {
                string strWindowsArchitecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
                Console.WriteLine(strWindowsArchitecture);

                string skippedVersion = "";
                if (args.Length > 0)
                    skippedVersion = args[0];

                // Finding acceptable install directories makes a check that these directories are correctly registered.
                CollectAcceptableDirs("Veltelio\\PostProcessor");
                CollectAcceptableDirs("Veltelio\\PMPost");
                CollectAcceptableDirs("Autodesk\\Manufacturing Post Processor Utility");

                // Collecting MSI products.
                s_msiProducts = GetMsiProducts();
                if (s_msiProducts.Count == 0)
                {
                    Console.WriteLine("No PostProcessor MSI versions found.");
                }
                // An empty skippedVersion is harmless here, because an MSI version key is removed
                // only when it matches exactly.
                if (s_msiProducts.ContainsKey(skippedVersion))
                    s_msiProducts.Remove(skippedVersion);

                // Getting latest installed version.
                s_keyLatestVersion = GetLatestVersionKey(skippedVersion);
                if (s_keyLatestVersion == null)
                {
                    Console.WriteLine("No PostProcessor versions found.");
                    return;
                }

                // An empty MSI version loses to any registry version, which sends the flow to
                // manual recovery.
                if (s_versionComparer.Compare(GetVersionFromMsi(), GetVersionFromRegistryKey()) >= 0)
                    RecoverProductByMsi();
                else
                    RecoverProductManually();
            }
            catch (Exception excError)
            {
                Console.WriteLine(excError.ToString());
            }
        }
        # region Version retrieval.

        /// <summary>
        /// Determines latest version.
        /// </summary>
        /// <returns>Latest version found in the registry.</returns>
        static string GetVersionFromRegistryKey()
        {
            if (s_keyLatestVersion == null)
                return string.Empty;
            // The last segment of the key path is the version subkey name, for example
            // "...\\PostProcessor\\6.1" gives "6.1".
            return s_keyLatestVersion.Name.Substring(s_keyLatestVersion.Name.LastIndexOf('\\') + 1);
        }

        /// <summary>
        /// Determines latest version.
        /// </summary>
        /// <returns>Latest version found in MSI.</returns>
        static string GetVersionFromMsi()
        {
            if (s_msiProducts.Count == 0)
                return string.Empty;
            else
                return s_msiProducts.Keys[s_msiProducts.Count - 1];
        }
        # endregion

        # region Recovering a product.
        /// <summary>
        /// Restores registry keys manually (if MSI is broken, for example).
        /// </summary>
        static void RecoverProductManually()
        {
            string strMaxVersion = s_keyLatestVersion.Name.Substring(s_keyLatestVersion.Name.LastIndexOf('\\') + 1);

            RecoverExecEntries("Manufacturing Post Processor Utility", strMaxVersion);
            RecoverExecEntries("PostProcessor", strMaxVersion);
            RecoverExecEntries("PMPost", strMaxVersion);

            // The major version is the text before the first dot, or the whole key name when it
            // has none. Major 6 and above is registered through regasm, and older versions
            // through the native server's -RegServer switch.
            if (int.Parse(strMaxVersion.Split('.')[0]) >= 6)
                RegisterComServerManaged(Path.Combine(s_keyLatestVersion.GetValue("ConfigDir").ToString(), "Processor.dll"));
            else
                RegisterComServerNative(Path.Combine(Path.GetDirectoryName(s_keyLatestVersion.GetValue("ExecutablePath").ToString()), "pmpCOMSrv.exe"));

            Console.WriteLine("PostProcessor {0} recovered manually.", strMaxVersion);
        }
        /// <summary>
        /// Runs regasm.exe for the given dll.
        /// </summary>
        /// <param name="a_sDll">Name of the managed COM server.</param>
        static void RegisterComServerManaged(string a_sDll)
        {
            // regasm is taken from the directory of the runtime this tool runs on. The /codebase
            // switch records the DLL path, because the assembly is not placed in the GAC.
            Process.Start(new ProcessStartInfo(Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "regasm.exe"), string.Format("/codebase \"{0}\"", a_sDll))).WaitForExit();
            Console.WriteLine("Registration: {0}", a_sDll);
        }
        /// <summary>
        /// Runs pmpCOMSrv to register native COM server.
        /// </summary>
        /// <param name="a_sExecutable">Path to pmpCOMSrv.exe</param>
        static void RegisterComServerNative(string a_sExecutable)
        {
            Process.Start(new ProcessStartInfo(a_sExecutable, "-RegServer")).WaitForExit();
            Console.WriteLine("Registration: {0}", a_sExecutable);
        }

        /// <summary>
        /// Restores some registry keys.
        /// </summary>
        /// <param name="a_sProduct">Didn't rename registry keys (such we have used to perform installation.</param>
        /// <param name="a_sVersion">Version that could have gone missing.</param>
        static void RecoverExecEntries(string a_sProduct, string a_sVersion)
        {
            using (RegistryKey keyProduct = GetExecProductSubKey(a_sProduct))
            {
                if (keyProduct != null)
                    keyProduct.SetValue("CurrentVersion", a_sVersion);
            }
        }

        /// <param name="a_sProduct">Either "PostProcessor", "PMPost" or "Manufacturing Post Processor Utility"</param>
        /// <returns>Registry subkey of the Exec\'product' or null if such a subkey is missing.</returns>
        static RegistryKey GetExecProductSubKey(string a_sProduct)
        {
            foreach (string sCompany in new [] { "Autodesk\\Exec", "Veltelio\\Exec" })
            {
                // Opened writable because the caller sets CurrentVersion. Without admin rights
                // this can throw rather than return null.
                using (RegistryKey keyExec = Registry.LocalMachine.OpenSubKey(s_sKeyHklmSoftware + sCompany, true))
                {
                    if (keyExec == null)
                        continue;
                    if (Array.Exists(keyExec.GetSubKeyNames(), n => string.Equals(n, a_sProduct, StringComparison.OrdinalIgnoreCase)))
                        return keyExec.OpenSubKey(a_sProduct, true);
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the latest version subkey that is not equal to the current being installed.
        /// </summary>
        /// <param name="a_sOwnVersion">Current version to skip.</param>
        /// <returns>Registry subkey or null if none is found.</returns>
        static RegistryKey GetLatestVersionKey(string a_sOwnVersion)
        {
            // Product roots are searched in this order, and the first root with a usable version
            // wins, even when a later root holds a higher version.
            foreach (string sProduct in new [] {  "Autodesk\\Manufacturing Post Processor Utility", "Veltelio\\PostProcessor", "Veltelio\\PMPost" })
            {
                using (RegistryKey keyProduct = Registry.LocalMachine.OpenSubKey(s_sKeyHklmSoftware + sProduct))
                {
                    RegistryKey keyVersion = GetLatestVersionKey(keyProduct, a_sOwnVersion);
                    if (keyVersion != null)
                        return keyVersion;
                }
            }

            return null;
        }
        /// <summary>
        /// Finds the latest version subkey that is not equal to the current being installed.
        /// Additionally reads everything from it and directories it points to (to be used later).
        /// </summary>
        /// <param name="a_keyProduct">Registry subkey that contains posptorpocessor versions.</param>
        /// <param name="a_sOwnVersion">Version that should be skipped.</param>
        /// <returns>Registry subkey or null if none is found.</returns>
        static RegistryKey GetLatestVersionKey(RegistryKey a_keyProduct, string a_sOwnVersion)
        {
            if (a_keyProduct == null)
                return null;
            List<string> versions = new List<string>(a_keyProduct.GetSubKeyNames());
            // The last entry is the greatest version. The loop below walks from that end.
            versions.Sort(s_versionComparer);
            if (versions.Contains(a_sOwnVersion))
                versions.Remove(a_sOwnVersion);
            for (int i = versions.Count - 1; i >= 0; --i)
            {
                // The returned key is not closed here. It stays open as s_keyLatestVersion for
                // later reads. The keys opened for versions that are rejected are not disposed
                // either.
                RegistryKey key = a_keyProduct.OpenSubKey(versions[i]);
                object o;
                if (key != null)
                {
                    o = key.GetValue("ConfigDir");
                    // A version counts only if its ConfigDir folder and its ExecutablePath file
                    // both still exist. An uninstalled version whose key was left behind is
                    // skipped this way.
                    if (o != null && Directory.Exists(o.ToString()))
                    {
                        o = key.GetValue("ExecutablePath");
                        if (o != null && File.Exists(o.ToString()))
                            return key;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Reinstalls product using MSI by its code.
        /// </summary>
        static void RecoverProductByMsi()
        {
            string sMaxProductCode = s_msiProducts.Values[s_msiProducts.Count - 1];
            Console.WriteLine("Repairing PostProcessor version {0}", s_msiProducts.Keys[s_msiProducts.Count - 1]);
            // A short pause before the repair starts; the reason is not visible in this code.
            Thread.Sleep(1000);
            // The reinstall mode combines the machine-data and user-data flags, so the registry
            // entries for the machine and the user are rewritten. The return code is not checked.
            MsiReinstallProduct(sMaxProductCode, REINSTALLMODE_MACHINEDATA | REINSTALLMODE_USERDATA);
        }


        #endregion

        #region MSI related work

        static SortedList<string, string> GetMsiProducts()
        {
            const int INT_BUFSIZE = 4096;
            int iIndex = 0;
            StringBuilder sbProductCode = new StringBuilder(100);
            SortedList<string, string> products = new SortedList<string, string>(s_versionComparer);
            // Index is post-incremented so each call asks for the next product. The loop stops on
            // the first nonzero return, whether that is the end of the list or an error.
            while (MsiEnumProducts(iIndex++, sbProductCode) == 0)
            {
                string sProductCode = sbProductCode.ToString();
                int iBufsize = INT_BUFSIZE;
                StringBuilder sbPropertyValue = new StringBuilder(iBufsize);
                // The buffer size is reset before each call because it is passed by ref and comes
                // back holding the length that was written.
                MsiGetProductInfo(sProductCode, "InstalledProductName", sbPropertyValue, ref iBufsize);
                string sProductName = sbPropertyValue.ToString();
                if (sProductName.Contains("Veltelio PostProcessor") ||
                    sProductName.Contains("Autodesk Manufacturing Post Processor"))
                {
                    iBufsize = INT_BUFSIZE;
                    MsiGetProductInfo(sProductCode, "InstallLocation", sbPropertyValue, ref iBufsize);
                    // A product without InstallLocation cannot be in one of the acceptable ConfigDirs.
                    if (sbPropertyValue.Length == 0)
                        continue;
                    // InstallLocation is normalized with GetFullPath so it matches the ConfigDir
                    // entries, which were normalized the same way. Without this, trailing-slash or
                    // case-free path differences would still fail Contains, which is
                    // case-sensitive.
                    string strDirName = Path.GetFullPath(sbPropertyValue.ToString());
                    // Only products whose install folder is also a registered ConfigDir are kept.
                    // The acceptable-dirs list must therefore be filled before this method runs.
                    if (s_acceptableDirs.Contains(strDirName))
                    {
                        iBufsize = INT_BUFSIZE;
                        MsiGetProductInfo(sProductCode, "VersionString", sbPropertyValue, ref iBufsize);
                        // Keys are the version strings, so the SortedList keeps the highest
                        // version last. Two qualifying products with the same version string make
                        // Add throw, and the catch in Main then ends the run.
                        products.Add(sbPropertyValue.ToString(), sProductCode);
                    }
                }
            }
            return products;
        }

        /// <summary>
        /// Collects directories that MSI believes contain correctly registered PostProcessor.
        /// </summary>
        /// <param name="a_productName">Name of the product's registry entry - "Manufacturing.." or "Veltelio\\..."</param>
        static void CollectAcceptableDirs(string a_productName)
        {
            // HKEY_LOCAL_MACHINE\SOFTWARE\a_productName\x.y\ConfigDir
            string productEntry = s_sKeyHklmSoftware + a_productName;
            using (RegistryKey keyProduct = Registry.LocalMachine.OpenSubKey(productEntry))
            {
                if (keyProduct == null)
                    return;

                string[] versions = keyProduct.GetSubKeyNames();
                productEntry += '\\';
                foreach (string version in versions)
                {
                    using (RegistryKey keyVersion = Registry.LocalMachine.OpenSubKey(productEntry + version))
                    {
                        if (keyVersion == null)
                            continue;
                        object oConfigDir = keyVersion.GetValue("ConfigDir");
                        if (oConfigDir == null)
                            continue;
                        string strDirName = Path.GetFullPath(oConfigDir.ToString());
                        if (!s_acceptableDirs.Contains(strDirName))
                            s_acceptableDirs.Add(strDirName);
                    }
                }
            }
        }


        #endregion

        #region Member variables

        static RegistryKey s_keyLatestVersion = null;
        static string s_sKeyHklmSoftware = @"SOFTWARE\";
        static List<string> s_acceptableDirs = new List<string>();

        #endregion
    }
}
