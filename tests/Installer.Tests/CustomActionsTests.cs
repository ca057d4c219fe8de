/*
 * Runs the installer's custom actions on a Session filled by hand, then reads its properties and
 * log lines. One test saves the option files of a Generic folder into a folder under TEMP and
 * checks that only the .pmopt file is kept. It then restores that file after the folder has
 * changed, and fixes INSTALLLOCATION. The other tests check when FixInstallLocation appends
 * FORCEDFOLDERNAME. Each instance has its own root folder under the temp path, which Dispose
 * deletes if a test created it.
 */
using System;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace Installer.Tests
{
    /// <summary>
    /// The installer's custom actions, run on a session as Windows Installer would run them.
    /// </summary>
    public class CustomActionsTests : IDisposable
    {
        readonly string m_sRoot = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            if (Directory.Exists(m_sRoot))
                Directory.Delete(m_sRoot, true);
        }

        [Fact]
        public void OptionFilesAreSavedAndRestoredAndInstallLocationFixed()
        {
            string sGeneric = Path.Combine(m_sRoot, "Generic");
            string sTemp = Path.Combine(m_sRoot, "temp");
            Directory.CreateDirectory(sGeneric);
            File.WriteAllText(Path.Combine(sGeneric, "a.pmopt"), "user's");
            // Two files: only the .pmopt one may be saved, never the .pmoptz one.
            File.WriteAllText(Path.Combine(sGeneric, "b.pmoptz"), "shipped");
            Session session = new Session();
            session["Generic"] = sGeneric;
            session["INSTALLLOCATION"] = "/opt/Veltelio/";
            session["FORCEDFOLDERNAME"] = "PostProcessor";
            string sTempOld = Environment.GetEnvironmentVariable("TEMP");
            // TEMP points at the test's own folder while SaveOptfiles runs, and finally puts it
            // back even if the action throws.
            Environment.SetEnvironmentVariable("TEMP", sTemp);
            try
            {
                Assert.Equal(ActionResult.Success, CustomActions.CustomActions.SaveOptfiles(session));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TEMP", sTempOld);
            }

            string sSaved = Path.Combine(session["SaveFolder"], "Generic");
            // The action sets SaveFolder, which must sit directly under the TEMP folder the test
            // chose.
            Assert.Equal(sTemp, Path.GetDirectoryName(session["SaveFolder"]));
            Assert.Equal(new[] { Path.Combine(sSaved, "a.pmopt") }, Directory.GetFiles(sSaved));
            Assert.Contains("Saved 1 files.", session.LogLines);

            // The old version's removal empties the folder; the new install ships b.pmoptz again.
            File.Delete(Path.Combine(sGeneric, "a.pmopt"));
            File.WriteAllText(Path.Combine(sGeneric, "b.pmoptz"), "new");
            // Restore must bring a.pmopt back with its saved text and leave the newly written
            // b.pmoptz as it is.
            Assert.Equal(ActionResult.Success, CustomActions.CustomActions.RestoreOptfiles(session));
            Assert.Equal("user's", File.ReadAllText(Path.Combine(sGeneric, "a.pmopt")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(sGeneric, "b.pmoptz")));

            Assert.Equal(ActionResult.Success, CustomActions.CustomActions.FixInstallLocation(session));
            // The forced name is appended after the trailing slash, and a slash is kept at the
            // end.
            Assert.Equal("/opt/Veltelio/PostProcessor/", session["INSTALLLOCATION"]);
            Assert.Contains("Current INSTALLLOCATION : /opt/Veltelio/", session.LogLines);
            Assert.Contains("Updated INSTALLLOCATION : /opt/Veltelio/PostProcessor/", session.LogLines);
        }

        [Fact]
        public void InstallLocationWhoseLastFolderOnlyEndsWithTheForcedNameGetsIt()
        {
            Session session = new Session();
            session["INSTALLLOCATION"] = "/opt/MyPostProcessor/";
            session["FORCEDFOLDERNAME"] = "PostProcessor";

            CustomActions.CustomActions.FixInstallLocation(session);

            // A last folder that only ends with the forced name doesn't count, so the name is
            // still appended.
            Assert.Equal("/opt/MyPostProcessor/PostProcessor/", session["INSTALLLOCATION"]);
        }

        [Fact]
        public void InstallLocationEndingWithTheForcedNameIsKept()
        {
            Session session = new Session();
            session["INSTALLLOCATION"] = "/opt/PostProcessor/";
            session["FORCEDFOLDERNAME"] = "PostProcessor";

            CustomActions.CustomActions.FixInstallLocation(session);

            Assert.Equal("/opt/PostProcessor/", session["INSTALLLOCATION"]);
            // When nothing changes, the log holds only the begin and end lines, with no line about
            // the location.
            Assert.Equal(new[] { "Begin FixInstallLocation custom action", "End FixInstallLocation custom action" }, session.LogLines);
        }
    }
}
