/*
 * Windows Installer custom actions that set or adjust session properties and back up and restore
 * files. SaveOptfiles copies the files in the folder named by the Generic property into a new
 * GUID-named temporary folder and records that folder in SaveFolder. RestoreOptfiles reads
 * SaveFolder and copies those files back into Generic, so it depends on SaveOptfiles having set
 * that property first. FixInstallLocation appends FORCEDFOLDERNAME to INSTALLLOCATION unless that
 * name is already its last folder. Each action returns Success, and copy errors inside the try
 * blocks are only logged.
 */
using System;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;

namespace CustomActions
{
    public class CustomActions
    {
        [CustomAction]
        public static ActionResult SetProperties(Session a_session)
        {
            a_session.Log("Begin SetProperties custom action");
            // Stores the all-users Documents path in DocsFolder.
            a_session["DocsFolder"] = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            a_session.Log("End SetProperties custom action");
            return ActionResult.Success;
        }


        [CustomAction]
        public static ActionResult SaveOptfiles(Session a_session)
        {
            a_session.Log("Begin SaveOptfiles custom action");

            // Falls back from TEMP to TMP and then to the user's Personal folder; the GUID
            // subfolder keeps this run's backup apart from any other.
            string tempFolder = Environment.GetEnvironmentVariable("TEMP");
            if(string.IsNullOrEmpty(tempFolder)) { tempFolder = Environment.GetEnvironmentVariable("TMP"); }
            if (string.IsNullOrEmpty(tempFolder)) { tempFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal); }
            tempFolder = Path.Combine(tempFolder, Guid.NewGuid().ToString());

            a_session.Log("Save directory: " + tempFolder);
            
            // RestoreOptfiles reads this property to locate the backup.
            a_session["SaveFolder"] = tempFolder;
            string saveGenericFolder = Path.Combine(tempFolder, "Generic");
            // The folder is created even when Generic has no files, so restore then finds an empty
            // folder and copies nothing.
            Directory.CreateDirectory(saveGenericFolder);
            
            a_session.Log("Save Generic option files");
            try
            {
                int filesSaved = 0;
                // A missing Generic folder copies nothing and logs a count of 0.
                if (Directory.Exists(a_session["Generic"]))
                {
                    string[] archiveFiles = Directory.GetFiles(a_session["Generic"]);
                    foreach(string archiveFile in archiveFiles)
                    {
                        // The comparison is ordinal and so case-sensitive: ".pmoptz" is skipped
                        // but ".PMOPTZ" is copied. GetFiles is not recursive, so subfolders are
                        // not backed up.
                        if (string.CompareOrdinal(Path.GetExtension(archiveFile), ".pmoptz") != 0)
                        {
                            File.Copy(archiveFile, Path.Combine(saveGenericFolder, Path.GetFileName(archiveFile)), true);
                            filesSaved++;
                        }
                    }
                }
                a_session.Log("Saved {0} files.", filesSaved);
            }
            catch (Exception exc)
            {
                // The first failing copy ends the loop, but the action still reports Success.
                a_session.Log("Exception: " + exc.Message);
            }

            
            a_session.Log("End SaveOptfiles custom action");
            return ActionResult.Success;
        }


        [CustomAction]
        public static ActionResult RestoreOptfiles(Session a_session)
        {
            a_session.Log("Begin RestoreOptfiles custom action");

            string tempFolder = a_session["SaveFolder"];

            a_session.Log("Restore Generic option files");
            try
            {
                string saveGenericFolder = Path.Combine(tempFolder, "Generic");
                if (Directory.Exists(saveGenericFolder))
                {
                    // Files already in Generic with the same names are overwritten.
                    string destFolder = a_session["Generic"];
                    string[] genericFiles = Directory.GetFiles(saveGenericFolder);
                    foreach (string genericFile in genericFiles)
                    {
                        if (string.CompareOrdinal(Path.GetExtension(genericFile), ".pmoptz") != 0)
                        {
                            File.Copy(genericFile, Path.Combine(destFolder, Path.GetFileName(genericFile)), true);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                a_session.Log("Exception: " + exc.Message);
            }


            a_session.Log("End RestoreOptfiles custom action");
            return ActionResult.Success;
        }


        [CustomAction]
        public static ActionResult FixInstallLocation(Session a_session)
        {
            a_session.Log("Begin FixInstallLocation custom action");

            // Trailing separators are trimmed so that "C:\App\" yields "App" as the last segment
            // and not an empty string.
            string currentInstallLocation = a_session["INSTALLLOCATION"].TrimEnd(new char[] { '\\', '/' });
            string requiredSuffix = a_session["FORCEDFOLDERNAME"];

            // The last folder must be the name itself: "C:\MyName" still gets "Name" appended.
            if (currentInstallLocation.Substring(currentInstallLocation.LastIndexOfAny(new char[] { '\\', '/' }) + 1) != requiredSuffix)
            {
                a_session.Log("Current INSTALLLOCATION : " + a_session["INSTALLLOCATION"]);
              
                // For example, "C:\Tools\" with FORCEDFOLDERNAME "App" is trimmed to "C:\Tools",
                // its last segment "Tools" differs, and it becomes "C:\Tools\App".
                a_session.SetTargetPath("INSTALLLOCATION", Path.Combine(currentInstallLocation, requiredSuffix));
                
                a_session.Log("Updated INSTALLLOCATION : " + a_session["INSTALLLOCATION"]);
            }

            a_session.Log("End FixInstallLocation custom action");
            return ActionResult.Success;
        }

    }
}
