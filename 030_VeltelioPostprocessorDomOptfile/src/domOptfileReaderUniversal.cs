/*
 * Loads option files and their satellites in any supported version. A data provider is chosen from
 * the extension or from the detected pmoptz container, and the normalized version is read from the
 * XML header. That version selects a descriptor naming the reader class and, for later versions, a
 * schema that the document is validated against before reading. The chosen reader builds the
 * result. A main file then loads its satellites through fresh instances of this class. Update
 * texts of all later versions are joined into one Upgraded revision on the loaded object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml;
using System.Xml.Schema;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile.Properties;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Each version reader is created by reflection, with this instance as its only constructor
    /// argument.
    /// </summary>
    public class domOptfileReaderUniversal : domOptfileReaderBase
    {
        //---------------------------------------------------------------------------
        protected Dictionary<int, domVersionDescriptor> m_versionDescriptors = new Dictionary<int, domVersionDescriptor>();

        //---------------------------------------------------------------------------
        public domOptfileReaderUniversal(INotifierInteractive a_notifier): base(a_notifier)
        {
            // The whole table, resource lookups included, is rebuilt for every instance, including
            // each one created for a satellite.
            InitialiseDescriptors();
        }

        //---------------------------------------------------------------------------
        public domOptfile Load(string a_sFile)
        {
            // The provider is disposed when Load returns or throws, so it lives only for the
            // duration of the load.
            using (IOptfileDataProvider dataProvider = GetDataProvider(a_sFile))
            {
                return Load(dataProvider);
            }
        }

        //---------------------------------------------------------------------------
        public domOptfileSatellite LoadSatellite(string a_sFile)
        {
            using (IOptfileDataProvider dataProvider = GetDataProvider(a_sFile))
            {
                return LoadSatellite(dataProvider);
            }
        }

        /// <summary>
        /// Follows the same steps as Load, but loads no nested satellites and does not clear
        /// IsDirty.
        /// </summary>
        public override domOptfileSatellite LoadSatellite(IOptfileDataProvider a_dataProvider)
        {
            //Get the xml structure from the file
            XmlDocument xmlDocument = a_dataProvider.GetData();

            string appVersion;
            int iVersion = GetVersion(xmlDocument, out appVersion);
            // GetReader also validates xmlDocument against the version's schema, when the
            // descriptor has one, through GetVersionDescriptor.
            IOptfileReader reader = GetReader(xmlDocument, iVersion);
            if (reader == null)
            {
                // Raised both for a version with no descriptor and for a reader class that is not
                // an IOptfileReader. The argument is the pmpost application version, or "unknown"
                // when the header lacks it.
                throw new uExceptionLocalised("s71378002", appVersion);
            }

            domOptfileSatellite optfileSatellite = reader.LoadSatellite(a_dataProvider);
            // File is cleared before AddUpdateInfoRevision, so the revision added to a satellite
            // always carries an empty file path.
            optfileSatellite.File = null;

            // When the Id is a path to an existing file, only the file name is kept, so
            // C:\x\sat.pmopt becomes sat.pmopt. Other Ids are left unchanged.
            if(File.Exists(optfileSatellite.Id))
            {
                optfileSatellite.SetId(Path.GetFileName(optfileSatellite.Id));
            }

            //Add update info to the optfile Satellite
            AddUpdateInfoRevision(iVersion, optfileSatellite);
            return optfileSatellite;
        }

        //---------------------------------------------------------------------------
        public override domOptfile Load(IOptfileDataProvider a_dataProvider)
        {
            //Get the xml structure from the file
            XmlDocument xmlDocument = a_dataProvider.GetData();

            string appVersion;
            int iVersion = GetVersion(xmlDocument, out appVersion);
            IOptfileReader reader = GetReader(xmlDocument, iVersion);
            if (reader == null)
            {
                throw new uExceptionLocalised("s71378002", appVersion);
            }

            domOptfile optfile = reader.Load(a_dataProvider);

            // Satellites are loaded after the main reader finishes and before the main file's own
            // upgrade revision is added.
            LoadOptfileSatelliteFiles(optfile, a_dataProvider);

            //Add update info to the optfile
            AddUpdateInfoRevision(iVersion, optfile);

            // IsDirty is cleared last, after the revision entry has been appended, so the returned
            // optfile reports no unsaved changes.
            optfile.IsDirty = false;
            return optfile;
        }

        //---------------------------------------------------------------------------
        private void LoadOptfileSatelliteFiles(domOptfile a_optfile, IOptfileDataProvider a_dataProvider)
        {
            // A satellite never loads satellites of its own, which keeps the nesting one level
            // deep.
            if (a_optfile.IsSatellite)
            {
                return;
            }

            // Each satellite provider gets a new reader that shares only the notifier. Through
            // LoadSatellite, every satellite is version-checked, schema-validated and given its
            // own upgrade revision, independently of the main file's version.
            foreach (IOptfileDataProvider satelliteDataProvider in a_dataProvider.SatelliteProviders.Values)
            {
                var optfileReaderUniversal = new domOptfileReaderUniversal(m_notifier);

                a_optfile.OptfileSatellites.Add(optfileReaderUniversal.LoadSatellite(satelliteDataProvider));
            }
        }

        //---------------------------------------------------------------------------
        public static IOptfileDataProvider GetDataProvider(string a_sPath)
        {
            // A .pmopt extension, in any letter case, goes straight to the XML provider without
            // inspecting the content. Every other extension is identified by the file's bytes.
            if (Path.GetExtension(a_sPath).ToLowerInvariant() == ".pmopt")
            {
                return new domOptfileDataProviderXml(a_sPath);
            }

            // A missing file is reported as Undefined by GetPmoptzFormat, so it ends in the
            // generic exception at the bottom.
            ePmoptzFormat pmoptzFormat = domOptfileFormatDetector.GetPmoptzFormat(a_sPath);

            if (pmoptzFormat == ePmoptzFormat.Pmoptz1)
            {
                return new domOptfileDataProviderPmoptz1(a_sPath);
            }

            if (pmoptzFormat == ePmoptzFormat.Pmoptz2)
            {
                return new domOptfileDataProviderPmoptz2(a_sPath);
            }

            if (pmoptzFormat == ePmoptzFormat.Pmoptz3)
            {
                return new domOptfileDataProviderPmoptz3(a_sPath);
            }

            // Encrypted archives are recognized but never opened; they get their own localized
            // error instead of the generic one.
            if ((pmoptzFormat == ePmoptzFormat.Pmoptz2Encrypted) || (pmoptzFormat == ePmoptzFormat.Pmoptz3Encrypted))
            {
                throw new uExceptionLocalised("s97665001");
            }

            // Reached for Undefined, which covers missing files, unrecognized content and ZIP
            // archives that are empty or use other encryption.
            throw new uException("Unknown file format");
        }

        //---------------------------------------------------------------------------
        private IOptfileReader GetReader(XmlDocument a_xmlDocument, int a_version)
        {
            // Lookup and schema validation happen in the same call, and an unknown version comes
            // back as null.
            domVersionDescriptor descriptor = GetVersionDescriptor(a_xmlDocument, a_version);
            if (descriptor == null)
            {
                return null;
            }

            // ReaderClass needs a constructor accepting this instance. If the created object is
            // not an IOptfileReader, the as cast yields null and the caller raises the
            // unsupported-version error.
            return Activator.CreateInstance(descriptor.ReaderClass, new object[] { this }) as IOptfileReader;
        }

        //---------------------------------------------------------------------------
        private void AddUpdateInfoRevision(int iVersion, domOptfile optfile)
        {
            // 3186 is the highest key in the table, so no later update text exists and the scan is
            // skipped. A file at 3186 returns here even when higher keys are added to the table.
            if (iVersion == 3186)
            {
                return;
            }

            //Create the message describing the update
            string sUpdateInfo = string.Empty;
            // Collects the update text of every descriptor whose key is above the file's version,
            // each preceded by two line breaks. A 3184 file, for example, takes the texts of 3185
            // and 3186. A key with empty text, such as 3031, adds nothing.
            foreach (int iSubsequentVersion in m_versionDescriptors.Keys)
            {
                if (iSubsequentVersion > iVersion)
                {
                    string sThisUpdateInfo = m_versionDescriptors[iSubsequentVersion].CreateUpdateEntry();
                    if (!string.IsNullOrEmpty(sThisUpdateInfo))
                    {
                        sUpdateInfo += Environment.NewLine + Environment.NewLine + sThisUpdateInfo;
                    }
                }
            }

            // When no later descriptor contributed text, no revision is recorded. This covers a
            // file at the newest key and one whose later keys all have empty texts.
            if (string.IsNullOrEmpty(sUpdateInfo))
            {
                return;
            }

            // An optfile without File, which is always the case for a satellite at this point,
            // records an empty path.
            string sNewFilePath = string.Empty;
            if (optfile.File != null)
            {
                sNewFilePath = optfile.File.Name;
            }

            // Trim strips the two line breaks in front of the first paragraph. User falls back to
            // an empty string when it is null.
            optfile.Info.RevisionList.Add(domFactory<domOptfileFactory>.Instance.CreateRevision(
                eRevisionAction.Upgraded,
                DateTime.Now,
                User ?? "",
                domApplicationVersion.FullyQualifiedVersionString,
                domApplicationVersion.Version,
                sNewFilePath,
                sUpdateInfo.Trim(),
                false
                ));
        }

        //---------------------------------------------------------------------------
        public int GetVersion(XmlDocument a_xmlDocument, out string a_appVersion)
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(a_xmlDocument.NameTable);
            {
                // Option files use the urn:dorvitro namespace under the pmp prefix. The header
                // version attribute "value" is the file version, and "pmpost" is the application
                // version.
                nsmgr.AddNamespace("pmp", "urn:dorvitro");
            };

            // Both attributes are read from the document root. A missing pmpost attribute only
            // changes the error text, while a missing value attribute is fatal below.
            XmlNode versionNode = a_xmlDocument.SelectSingleNode("/pmp:option-file/pmp:header/pmp:version/attribute::value", nsmgr);
            XmlNode pmpostNode = a_xmlDocument.SelectSingleNode("/pmp:option-file/pmp:header/pmp:version/attribute::pmpost", nsmgr);

            // Old option files were XSL stylesheets. Look for version details
            // assuming that to be the case.
            if (versionNode == null)
            {
                nsmgr.AddNamespace("xsl", "http://www.w3.org/1999/XSL/Transform");
                nsmgr.AddNamespace("oe", "http://www.dorvitro.ru");
                versionNode = a_xmlDocument.SelectSingleNode("/xsl:stylesheet/oe:version/attribute::value", nsmgr);
                pmpostNode = a_xmlDocument.SelectSingleNode("/xsl:stylesheet/oe:version/attribute::pmpost", nsmgr);
            }

            if (pmpostNode == null)
            {
                a_appVersion = "unknown";
            }
            else
            {
                // Commas become dots, so 3,1,86 becomes 3.1.86. In this class the string only
                // feeds the error messages.
                a_appVersion = pmpostNode.Value.Replace(",", ".");
            }

            if (versionNode == null)
            {
                throw new ApplicationException("Cannot retrieve the option file version");
            }

            string sFileVersion = versionNode.Value.Replace(".", "").Replace(",", "");

            if (Convert.ToInt32(sFileVersion.Substring(0, 4)) < 2500)
            {
                // A 0 is appended to the first three digits, so 1721 becomes 1720. This matches
                // the table, whose keys below 2500 all end in 0.
                return Convert.ToInt32(sFileVersion.Substring(0, 3) + "0");
            }

            // From 2500 up every digit counts, so 2.5.1.0.3 becomes 25103, which has no descriptor
            // and fails in GetReader.
            return Convert.ToInt32(sFileVersion);
        }

        //---------------------------------------------------------------------------
        public domVersionDescriptor GetDescriptor(int a_iVersion)
        {
            // Unknown versions give null rather than an exception; callers treat null as an
            // unsupported version.
            if (!m_versionDescriptors.ContainsKey(a_iVersion))
            {
                return null;
            }
            else
            {
                return m_versionDescriptors[a_iVersion];
            }
        }

        //---------------------------------------------------------------------------
        public override domClipboard LoadClipboard(IOptfileDataProvider a_dataProvider)
        {
            // The flag lives in the base class and is never reset here, so this instance keeps it
            // set for any later call.
            m_isLoadingClipboard = true;

            string _dummy;
            int iVersion = GetVersion(a_dataProvider.GetData(), out _dummy);
            // Unlike Load, an unknown version or a reader class that is not an IClipboardReader is
            // not turned into the localized error. The null reaches the member access and throws
            // NullReferenceException.
            return (Activator.CreateInstance(GetVersionDescriptor(a_dataProvider.GetData(), iVersion).ReaderClass, new object[] { this }) as IClipboardReader)
                .LoadClipboard(a_dataProvider);
        }

        //---------------------------------------------------------------------------
        protected domVersionDescriptor GetVersionDescriptor(XmlDocument a_xmlDocument, int a_iVersion)
        {
            domVersionDescriptor descriptor = GetDescriptor(a_iVersion);
            if (descriptor == null)
            {
                return null;
            }

            // Add the schema for the appropriate version of the pmopt file
            XmlSchema schema = descriptor.Schema;
            // Validation only runs when the descriptor carries a schema. Errors are passed to
            // domVersionDescriptor.OnValidationError, and that handler decides whether an invalid
            // document stops the load. The schema stays in the document's schema set after this
            // call.
            if (schema != null)
            {
                a_xmlDocument.Schemas.Add(schema);
                a_xmlDocument.Validate(domVersionDescriptor.OnValidationError);
            }

            return descriptor;
        }

        //---------------------------------------------------------------------------
        private void InitialiseDescriptors()
        {
            // Update texts are looked up by name, UpdateInfo followed by the version, in resources
            // embedded in this assembly. GetString returns null when a name is missing.
            ResourceManager resources = new ResourceManager("Veltelio.Postprocessor.Dom.Optfile.ResourceVersionUpdates", GetType().Assembly);
            // Each entry gives the reader class that GetReader creates and the number shown in the
            // third field of its comment. It also gives the update text that AddUpdateInfoRevision
            // joins and, for later versions, a schema resource. Keys 1700 to 3016 all use the 3017
            // reader and pass no schema argument.
            m_versionDescriptors.Add(1700, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(1710, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(1720, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(1730, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(1800, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(1810, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(1900, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(2000, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(2100, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(2110, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(2200, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(2300, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(2310, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(2400, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            // From 2500 on, keys keep every digit that GetVersion reads, so 2510, 2511 and 2512
            // are separate entries rather than collapsing onto 2510.
            m_versionDescriptors.Add(2500, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(2510, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(2511, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(2512, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));

            // Keys jump from 2512 to 3000. A file whose version normalizes to a number in between
            // has no descriptor and fails to load.
            m_versionDescriptors.Add(3000, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(3001, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(3002, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            m_versionDescriptors.Add(3003, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));
            // Like the older keys, 3000 to 3004 pass 0 and an empty update text, so an upgrade
            // across them adds no revision text.
            m_versionDescriptors.Add(3004, new domVersionDescriptor(typeof(domOptfileReader3017), 0, string.Empty));

            // The following versions' XSD was the same, so these versions can all be used with the 151 reader
            //  - 3005 - 12-05-07 - 151 - Options for various bug fixes
            //  - 3006 - 30-05-07 - 153 - Installable kernel, Replace options
            //  - 3007 - 19-06-07 - 155 - Installable kernel, Kernel mode, MMS merge
            //  - 3008 - 30-07-07 - 162 - Added x to ABC, z to AB and ABCD
            //  - 3009 - 01-08-07 - 164 - Added x to BC, BCD
            //  - 3010 - 13-08-07 - 169 - Added Q buyer to post details, Added a-h and z to ABCD
            m_versionDescriptors.Add(3005, new domVersionDescriptor(typeof(domOptfileReader3017), 151, string.Empty));
            // 3005 to 3010 differ only in their number argument. All of them still have empty
            // update text, so the first text an upgrade can collect comes from 3011.
            m_versionDescriptors.Add(3006, new domVersionDescriptor(typeof(domOptfileReader3017), 153, string.Empty));
            m_versionDescriptors.Add(3007, new domVersionDescriptor(typeof(domOptfileReader3017), 155, string.Empty));
            m_versionDescriptors.Add(3008, new domVersionDescriptor(typeof(domOptfileReader3017), 162, string.Empty));
            m_versionDescriptors.Add(3009, new domVersionDescriptor(typeof(domOptfileReader3017), 164, string.Empty));
            m_versionDescriptors.Add(3010, new domVersionDescriptor(typeof(domOptfileReader3017), 169, string.Empty));

            // 3011 - 13-08-07 - 171 - Added new entries for Machine Type
            m_versionDescriptors.Add(3011, new domVersionDescriptor(typeof(domOptfileReader3017), 171, resources.GetString("UpdateInfo3011")));

            // 3012 - 16-08-07 - 178 - Added Post File Format
            m_versionDescriptors.Add(3012, new domVersionDescriptor(typeof(domOptfileReader3017), 178, resources.GetString("UpdateInfo3012")));

            // 3013 - 04-09-07 - 183 - Added Comment Separator
            m_versionDescriptors.Add(3013, new domVersionDescriptor(typeof(domOptfileReader3017), 183, resources.GetString("UpdateInfo3013")));

            // 3014 - 12-09-07 - 184 - Added show error with move
            m_versionDescriptors.Add(3014, new domVersionDescriptor(typeof(domOptfileReader3017), 184, resources.GetString("UpdateInfo3014")));

            // 3015 - 27-09-07 - 185 - Added optfile extensions for word and tab to drop-down lists
            m_versionDescriptors.Add(3015, new domVersionDescriptor(typeof(domOptfileReader3017), 185, resources.GetString("UpdateInfo3015")));

            // 3016 - 08-10-07 - 191 - Added user defined block number interpolation and 7 datum movement options
            m_versionDescriptors.Add(3016, new domVersionDescriptor(typeof(domOptfileReader3017), 191, resources.GetString("UpdateInfo3016")));

            // 3017 - 09-10-07 - 193 - Added new condition, conditional, conditions and optfileVariable tags
            m_versionDescriptors.Add(3017, new domVersionDescriptor(typeof(domOptfileReader3017), 193, resources.GetString("UpdateInfo3017"), Resources.pmopt3017));

            // 3018 - 12-10-07 - 195
            m_versionDescriptors.Add(3018, new domVersionDescriptor(typeof(domOptfileReader3018), 195, resources.GetString("UpdateInfo3018"), Resources.pmopt3018));

            // 3019 - 08-11-07 - 204
            m_versionDescriptors.Add(3019, new domVersionDescriptor(typeof(domOptfileReader3018), 204, resources.GetString("UpdateInfo3019"), Resources.pmopt3018));

            // 3020 - @@-12-07 - 204
            // 3021 - 20-12-07 - 207
            m_versionDescriptors.Add(3020, new domVersionDescriptor(typeof(domOptfileReader3020), 204, string.Empty, Resources.pmopt3020));
            // 3020 has an empty update text, while 3021 has one, and both share the 3020 reader
            // and schema. A 3019 file therefore gets only 3021's paragraph from this pair.
            m_versionDescriptors.Add(3021, new domVersionDescriptor(typeof(domOptfileReader3020), 207, resources.GetString("UpdateInfo3021"), Resources.pmopt3020));

            // 3022 - 22-01-08 - 217
            m_versionDescriptors.Add(3022, new domVersionDescriptor(typeof(domOptfileReader3022), 217, resources.GetString("UpdateInfo3022"), Resources.pmopt3022));

            // 3023 - 20-01-08 - 208
            m_versionDescriptors.Add(3023, new domVersionDescriptor(typeof(domOptfileReader3023), 208, resources.GetString("UpdateInfo3023"), Resources.pmopt3023));

            // 3024 - 08-02-08 - 228
            m_versionDescriptors.Add(3024, new domVersionDescriptor(typeof(domOptfileReader3024), 228, resources.GetString("UpdateInfo3024"), Resources.pmopt3024));

            // 3025 - 12-02-08 - 228
            m_versionDescriptors.Add(3025, new domVersionDescriptor(typeof(domOptfileReader3024), 228, string.Empty, Resources.pmopt3024));

            // 3026 - 19-02-08 - 489
            m_versionDescriptors.Add(3026, new domVersionDescriptor(typeof(domOptfileReader3026), 489, resources.GetString("UpdateInfo3026"), Resources.pmopt3026));

            // 3027 - 21-02-08 - 497
            // 3028 - 28-02-08 - 502
            m_versionDescriptors.Add(3027, new domVersionDescriptor(typeof(domOptfileReader3027), 497, resources.GetString("UpdateInfo3027"), Resources.pmopt3027));
            // 3027 and 3028 share reader and schema and differ only in number and update text, a
            // pattern repeated in many later entries.
            m_versionDescriptors.Add(3028, new domVersionDescriptor(typeof(domOptfileReader3027), 502, resources.GetString("UpdateInfo3028"), Resources.pmopt3027));

            // 3029 - 03-03-08 - 506
            m_versionDescriptors.Add(3029, new domVersionDescriptor(typeof(domOptfileReader3029), 506, resources.GetString("UpdateInfo3029"), Resources.pmopt3029));

            // 3030 - 04-03-08 - 565
            // 3031 - 10-03-08 - 565
            // 3032 - 11-03-08 - 574
            m_versionDescriptors.Add(3030, new domVersionDescriptor(typeof(domOptfileReader3029), 565, resources.GetString("UpdateInfo3030"), Resources.pmopt3029));
            // 3031 has an empty update text and the same number as 3030, so it contributes nothing
            // to an upgrade revision.
            m_versionDescriptors.Add(3031, new domVersionDescriptor(typeof(domOptfileReader3029), 565, string.Empty, Resources.pmopt3029));
            // All of 3029 to 3032 are read by the 3029 reader and validated against the 3029
            // schema.
            m_versionDescriptors.Add(3032, new domVersionDescriptor(typeof(domOptfileReader3029), 574, resources.GetString("UpdateInfo3032"), Resources.pmopt3029));

            // 3033 - 13-03-08 - 576
            m_versionDescriptors.Add(3033, new domVersionDescriptor(typeof(domOptfileReader3033), 576, resources.GetString("UpdateInfo3033"), Resources.pmopt3033));

            // 3034 - 15-03-08 - 604
            m_versionDescriptors.Add(3034, new domVersionDescriptor(typeof(domOptfileReader3034), 604, resources.GetString("UpdateInfo3034"), Resources.pmopt3034));

            // 3035 - 08-04-08 - 606
            m_versionDescriptors.Add(3035, new domVersionDescriptor(typeof(domOptfileReader3035), 606, resources.GetString("UpdateInfo3035"), Resources.pmopt3035));

            // 3036 - 09-04-08 - 607
            m_versionDescriptors.Add(3036, new domVersionDescriptor(typeof(domOptfileReader3035), 607, resources.GetString("UpdateInfo3036"), Resources.pmopt3035));

            // 3037 - 14-04-08 - 648
            m_versionDescriptors.Add(3037, new domVersionDescriptor(typeof(domOptfileReader3035), 648, resources.GetString("UpdateInfo3037"), Resources.pmopt3035));

            // 3038 - 17-04-08 - 649
            m_versionDescriptors.Add(3038, new domVersionDescriptor(typeof(domOptfileReader3038), 649, resources.GetString("UpdateInfo3038"), Resources.pmopt3038));

            // 3039 - 03-05-08 - 649
            m_versionDescriptors.Add(3039, new domVersionDescriptor(typeof(domOptfileReader3039), 649, resources.GetString("UpdateInfo3039"), Resources.pmopt3039));

            // 3040 - 06-05-08 - 654
            m_versionDescriptors.Add(3040, new domVersionDescriptor(typeof(domOptfileReader3039), 654, resources.GetString("UpdateInfo3040"), Resources.pmopt3040));

            // 3041 - 07-05-08 - 655
            m_versionDescriptors.Add(3041, new domVersionDescriptor(typeof(domOptfileReader3041), 655, resources.GetString("UpdateInfo3041"), Resources.pmopt3041));

            // 3042 - 12-05-08 - 657
            // 3043 - 13-05-08 - 660
            m_versionDescriptors.Add(3042, new domVersionDescriptor(typeof(domOptfileReader3042), 657, resources.GetString("UpdateInfo3042"), Resources.pmopt3042));
            // 3042 and 3043 each get their own reader and schema, so a file of each is read by a
            // different class.
            m_versionDescriptors.Add(3043, new domVersionDescriptor(typeof(domOptfileReader3043), 660, resources.GetString("UpdateInfo3043"), Resources.pmopt3043));

            // 3044 - 15-05-08 - 699
            // 3045 - 15-05-08 - 797
            m_versionDescriptors.Add(3044, new domVersionDescriptor(typeof(domOptfileReader3044), 699, resources.GetString("UpdateInfo3044"), Resources.pmopt3044));
            // 3045 keeps the 3044 reader and schema, so files of both versions are read the same
            // way and differ only in which update texts apply.
            m_versionDescriptors.Add(3045, new domVersionDescriptor(typeof(domOptfileReader3044), 797, resources.GetString("UpdateInfo3045"), Resources.pmopt3044));

            // 3046 - 06-06-08 - 800
            // 3047 - 09-06-08 - 806
            // 3048 - 02-07-08 - 828
            m_versionDescriptors.Add(3046, new domVersionDescriptor(typeof(domOptfileReader3046), 800, resources.GetString("UpdateInfo3046"), Resources.pmopt3046));
            m_versionDescriptors.Add(3047, new domVersionDescriptor(typeof(domOptfileReader3046), 806, resources.GetString("UpdateInfo3047"), Resources.pmopt3046));
            // 3046 to 3048 share the 3046 reader and schema. 3049 below keeps that reader but
            // switches to the 3049 schema, and 3050 takes a new reader with that same schema, so
            // reader and schema do not always change together.
            m_versionDescriptors.Add(3048, new domVersionDescriptor(typeof(domOptfileReader3046), 828, resources.GetString("UpdateInfo3048"), Resources.pmopt3046));

            // 3049 - 14-07-08 - 839
            m_versionDescriptors.Add(3049, new domVersionDescriptor(typeof(domOptfileReader3046), 839, resources.GetString("UpdateInfo3049"), Resources.pmopt3049));

            // 3050 - 15-07-08 - 839
            m_versionDescriptors.Add(3050, new domVersionDescriptor(typeof(domOptfileReader3050), 839, resources.GetString("UpdateInfo3050"), Resources.pmopt3049));

            // 3060 - 10-09-08 - 1016
            m_versionDescriptors.Add(3060, new domVersionDescriptor(typeof(domOptfileReader3060), 1016, resources.GetString("UpdateInfo3060"), Resources.pmopt3060));

            // 3061 - 11-09-08 - 1017
            m_versionDescriptors.Add(3061, new domVersionDescriptor(typeof(domOptfileReader3061), 1017, resources.GetString("UpdateInfo3061"), Resources.pmopt3061));

            // 3062 - 08-10-08 - 1243
            m_versionDescriptors.Add(3062, new domVersionDescriptor(typeof(domOptfileReader3061), 1243, resources.GetString("UpdateInfo3062"), Resources.pmopt3061));

            // 3063 - 14-10-08 - 1243
            m_versionDescriptors.Add(3063, new domVersionDescriptor(typeof(domOptfileReader3063), 1243, resources.GetString("UpdateInfo3063"), Resources.pmopt3063));

            // 3064 - 04-11-08 - 1277
            m_versionDescriptors.Add(3064, new domVersionDescriptor(typeof(domOptfileReader3064), 1277, resources.GetString("UpdateInfo3064"), Resources.pmopt3064));

            // 3065 - 10-11-08 - 1280
            m_versionDescriptors.Add(3065, new domVersionDescriptor(typeof(domOptfileReader3064), 1280, resources.GetString("UpdateInfo3065"), Resources.pmopt3065));

            // 3066 - 10-11-08 - 1495
            m_versionDescriptors.Add(3066, new domVersionDescriptor(typeof(domOptfileReader3064), 1495, resources.GetString("UpdateInfo3066"), Resources.pmopt3065));

            // 3070 - 12-12-08 - 1255
            m_versionDescriptors.Add(3070, new domVersionDescriptor(typeof(domOptfileReader3070), 1255, resources.GetString("UpdateInfo3070"), Resources.pmopt3070));

            // 3071 - 16-01-09 - 1490
            m_versionDescriptors.Add(3071, new domVersionDescriptor(typeof(domOptfileReader3071), 1490, resources.GetString("UpdateInfo3071"), Resources.pmopt3071));

            // 3072 - 18-02-09 - 1561
            m_versionDescriptors.Add(3072, new domVersionDescriptor(typeof(domOptfileReader3072), 1561, resources.GetString("UpdateInfo3072"), Resources.pmopt3072));

            // 3073 - 24-02-09 - 1514
            // 3074 - 01-04-09 - 1585
            m_versionDescriptors.Add(3073, new domVersionDescriptor(typeof(domOptfileReader3073), 1514, resources.GetString("UpdateInfo3073"), Resources.pmopt3073));
            // The table skips 3051 to 3059 and 3067 to 3069, so a file normalizing to one of those
            // numbers has no descriptor and raises the unsupported-version error.
            m_versionDescriptors.Add(3074, new domVersionDescriptor(typeof(domOptfileReader3074), 1585, resources.GetString("UpdateInfo3074"), Resources.pmopt3074));

            // 3075 - 03-04-09 - 1587
            m_versionDescriptors.Add(3075, new domVersionDescriptor(typeof(domOptfileReader3075), 1587, resources.GetString("UpdateInfo3075"), Resources.pmopt3075));

            // 3076 - 13-04-09 - 1617
            m_versionDescriptors.Add(3076, new domVersionDescriptor(typeof(domOptfileReader3076), 1617, resources.GetString("UpdateInfo3076"), Resources.pmopt3076));

            // 3077 - 14-04-09 - 1623
            m_versionDescriptors.Add(3077, new domVersionDescriptor(typeof(domOptfileReader3077), 1623, resources.GetString("UpdateInfo3077"), Resources.pmopt3077));

            // 3078 - 30-04-09 - 1676
            m_versionDescriptors.Add(3078, new domVersionDescriptor(typeof(domOptfileReader3078), 1676, resources.GetString("UpdateInfo3078"), Resources.pmopt3078));

            // 3079 - 13-05-09 - 1683
            m_versionDescriptors.Add(3079, new domVersionDescriptor(typeof(domOptfileReader3079), 1683, resources.GetString("UpdateInfo3079"), Resources.pmopt3079));

            // 3080 - 14-05-09 - 1690
            m_versionDescriptors.Add(3080, new domVersionDescriptor(typeof(domOptfileReader3080), 1690, resources.GetString("UpdateInfo3080"), Resources.pmopt3080));

            // 3081 - 21-05-09 - 1713
            m_versionDescriptors.Add(3081, new domVersionDescriptor(typeof(domOptfileReader3081), 1713, resources.GetString("UpdateInfo3081"), Resources.pmopt3081));

            // 3082 - 25-05-09 - 1719
            m_versionDescriptors.Add(3082, new domVersionDescriptor(typeof(domOptfileReader3082), 1719, resources.GetString("UpdateInfo3082"), Resources.pmopt3082));

            // 3083 - 27-05-09 - 1725
            m_versionDescriptors.Add(3083, new domVersionDescriptor(typeof(domOptfileReader3083), 1725, resources.GetString("UpdateInfo3083"), Resources.pmopt3083));

            // 3084 - 05-06-09 - 1772
            m_versionDescriptors.Add(3084, new domVersionDescriptor(typeof(domOptfileReader3083), 1772, resources.GetString("UpdateInfo3084"), Resources.pmopt3083));

            // 3085 - 23-07-09 - 1807
            m_versionDescriptors.Add(3085, new domVersionDescriptor(typeof(domOptfileReader3085), 1807, resources.GetString("UpdateInfo3085"), Resources.pmopt3085));

            // 3086 - 27-07-09 - 1811
            m_versionDescriptors.Add(3086, new domVersionDescriptor(typeof(domOptfileReader3086), 1811, resources.GetString("UpdateInfo3086"), Resources.pmopt3086));

            // 3087 - 28-07-09 - 1813
            m_versionDescriptors.Add(3087, new domVersionDescriptor(typeof(domOptfileReader3087), 1813, resources.GetString("UpdateInfo3087"), Resources.pmopt3087));

            // 3088 - 03-08-09 - 1816
            m_versionDescriptors.Add(3088, new domVersionDescriptor(typeof(domOptfileReader3088), 1816, resources.GetString("UpdateInfo3088"), Resources.pmopt3088));

            // 3089 - 27-08-09 - 1840
            m_versionDescriptors.Add(3089, new domVersionDescriptor(typeof(domOptfileReader3089), 1840, resources.GetString("UpdateInfo3089"), Resources.pmopt3089));

            // 3090 - 31-08-09 - 1855
            m_versionDescriptors.Add(3090, new domVersionDescriptor(typeof(domOptfileReader3090), 1855, resources.GetString("UpdateInfo3090"), Resources.pmopt3090));

            // 3091 - 03-09-09 - 1875
            // 3092 - 09-02-10 - 2018
            m_versionDescriptors.Add(3091, new domVersionDescriptor(typeof(domOptfileReader3091), 1875, resources.GetString("UpdateInfo3091"), Resources.pmopt3091));
            // 3092 keeps the 3091 reader and schema; only its number argument and update text
            // differ.
            m_versionDescriptors.Add(3092, new domVersionDescriptor(typeof(domOptfileReader3091), 2018, resources.GetString("UpdateInfo3092"), Resources.pmopt3091));

            // 3093 - 25-03-10 - 2121
            m_versionDescriptors.Add(3093, new domVersionDescriptor(typeof(domOptfileReader3093), 2121, resources.GetString("UpdateInfo3093"), Resources.pmopt3093));

            // 3094 - 31-03-10 - 2151
            m_versionDescriptors.Add(3094, new domVersionDescriptor(typeof(domOptfileReader3094), 2151, resources.GetString("UpdateInfo3094"), Resources.pmopt3094));

            // 3095 - 12-04-10 - 2171
            m_versionDescriptors.Add(3095, new domVersionDescriptor(typeof(domOptfileReader3095), 2171, resources.GetString("UpdateInfo3095"), Resources.pmopt3095));

            // 3096 - 15-04-10 - 2278
            // 3098 - 15-05-10 - 2442
            m_versionDescriptors.Add(3096, new domVersionDescriptor(typeof(domOptfileReader3096), 2278, resources.GetString("UpdateInfo3096"), Resources.pmopt3095));
            // 3097 has a reader of its own but keeps the 3095 schema, as do 3096 and 3098. 3098
            // reuses the 3097 reader.
            m_versionDescriptors.Add(3097, new domVersionDescriptor(typeof(domOptfileReader3097), 2340, resources.GetString("UpdateInfo3097"), Resources.pmopt3095));
            // The next key is 3106, so 3099 to 3105 have no descriptor.
            m_versionDescriptors.Add(3098, new domVersionDescriptor(typeof(domOptfileReader3097), 2442, resources.GetString("UpdateInfo3098"), Resources.pmopt3095));

            // 3106 - 13-06-10 - 2342
            m_versionDescriptors.Add(3106, new domVersionDescriptor(typeof(domOptfileReader3106), 2342, resources.GetString("UpdateInfo3106"), Resources.pmopt3106));

            // 3107 - 02-07-10 - 2363
            m_versionDescriptors.Add(3107, new domVersionDescriptor(typeof(domOptfileReader3107), 2363, resources.GetString("UpdateInfo3107"), Resources.pmopt3107));

            // 3108 - 07-07-10 - 2387
            m_versionDescriptors.Add(3108, new domVersionDescriptor(typeof(domOptfileReader3108), 2387, resources.GetString("UpdateInfo3108"), Resources.pmopt3108));

            // 3109 - 20-07-10 - 2408
            m_versionDescriptors.Add(3109, new domVersionDescriptor(typeof(domOptfileReader3109), 2408, resources.GetString("UpdateInfo3109"), Resources.pmopt3109));

            // 3110 - 28-07-10 - 2426
            m_versionDescriptors.Add(3110, new domVersionDescriptor(typeof(domOptfileReader3110), 2426, resources.GetString("UpdateInfo3110"), Resources.pmopt3110));

            // 3111 - 03-08-10 - 2464
            m_versionDescriptors.Add(3111, new domVersionDescriptor(typeof(domOptfileReader3111), 2464, resources.GetString("UpdateInfo3111"), Resources.pmopt3111));

            // 3112 - 06-08-10 - 2471
            m_versionDescriptors.Add(3112, new domVersionDescriptor(typeof(domOptfileReader3112), 2471, resources.GetString("UpdateInfo3112"), Resources.pmopt3111));

            // 3113 - 09-08-10 - 2474
            m_versionDescriptors.Add(3113, new domVersionDescriptor(typeof(domOptfileReader3113), 2474, resources.GetString("UpdateInfo3113"), Resources.pmopt3113));

            // 3114 - 10-08-10 - 2472
            m_versionDescriptors.Add(3114, new domVersionDescriptor(typeof(domOptfileReader3114), 2472, resources.GetString("UpdateInfo3114"), Resources.pmopt3114));

            // 3115 - 30-09-10 - 2583
            // 3116 - 18-11-10 - 2663
            m_versionDescriptors.Add(3115, new domVersionDescriptor(typeof(domOptfileReader3115), 2583, resources.GetString("UpdateInfo3115"), Resources.pmopt3115));
            // 3116 takes a reader of its own but keeps the 3115 schema.
            m_versionDescriptors.Add(3116, new domVersionDescriptor(typeof(domOptfileReader3116), 2663, resources.GetString("UpdateInfo3116"), Resources.pmopt3115));

            // 3117 - 01-10-10 - 2627
            m_versionDescriptors.Add(3117, new domVersionDescriptor(typeof(domOptfileReader3117), 2627, resources.GetString("UpdateInfo3117"), Resources.pmopt3117));

            // 3118 - 09-11-10 - 2709
            m_versionDescriptors.Add(3118, new domVersionDescriptor(typeof(domOptfileReader3118), 2709, resources.GetString("UpdateInfo3118"), Resources.pmopt3118));

            // 3119 - 12-11-10 - 2730
            // 3120 - 12-11-10 - 2753
            m_versionDescriptors.Add(3119, new domVersionDescriptor(typeof(domOptfileReader3119), 2730, resources.GetString("UpdateInfo3119"), Resources.pmopt3118));
            // 3118 to 3120 validate against one schema, while 3119 and 3120 each have a separate
            // reader.
            m_versionDescriptors.Add(3120, new domVersionDescriptor(typeof(domOptfileReader3120), 2753, resources.GetString("UpdateInfo3120"), Resources.pmopt3118));

            // 3121 - 24-11-10 - 2760
            m_versionDescriptors.Add(3121, new domVersionDescriptor(typeof(domOptfileReader3121), 2760, resources.GetString("UpdateInfo3121"), Resources.pmopt3121));

            // 3122 - 25-11-10 - 2765
            // 3123 - 01-12-10 - 2780
            // 3124 - 25-01-11 - 2844
            // 3125 - 28-01-11 - 2859
            m_versionDescriptors.Add(3122, new domVersionDescriptor(typeof(domOptfileReader3122), 2765, resources.GetString("UpdateInfo3122"), Resources.pmopt3122));
            // 3122 to 3125 use one reader and one schema. A 3122 file upgraded to the current
            // table collects update texts from 3123 onward.
            m_versionDescriptors.Add(3123, new domVersionDescriptor(typeof(domOptfileReader3122), 2780, resources.GetString("UpdateInfo3123"), Resources.pmopt3122));
            m_versionDescriptors.Add(3124, new domVersionDescriptor(typeof(domOptfileReader3122), 2844, resources.GetString("UpdateInfo3124"), Resources.pmopt3122));
            m_versionDescriptors.Add(3125, new domVersionDescriptor(typeof(domOptfileReader3122), 2859, resources.GetString("UpdateInfo3125"), Resources.pmopt3122));

            // 3126 - 12-04-11 - 2953
            // 3127 - 14-04-11 - 2983
            m_versionDescriptors.Add(3126, new domVersionDescriptor(typeof(domOptfileReader3126), 2953, resources.GetString("UpdateInfo3126"), Resources.pmopt3126));
            // 3126 and 3127 each have their own reader and schema, although one comment covers
            // both.
            m_versionDescriptors.Add(3127, new domVersionDescriptor(typeof(domOptfileReader3127), 2983, resources.GetString("UpdateInfo3127"), Resources.pmopt3127));

            // 3128 - 06-06-11 - 3059
            m_versionDescriptors.Add(3128, new domVersionDescriptor(typeof(domOptfileReader3128), 3059, resources.GetString("UpdateInfo3128"), Resources.pmopt3128));

            // 3129 - 14-06-11 - 3067
            // 3130 - 15-06-11 - 3068
            // 3131 - 15-06-11 - 3059
            m_versionDescriptors.Add(3129, new domVersionDescriptor(typeof(domOptfileReader3129), 3067, resources.GetString("UpdateInfo3129"), Resources.pmopt3129));
            // 3129 and 3130 each have their own reader and schema.
            m_versionDescriptors.Add(3130, new domVersionDescriptor(typeof(domOptfileReader3130), 3068, resources.GetString("UpdateInfo3130"), Resources.pmopt3130));
            // 3131 passes 3059, which is lower than the numbers for 3129 and 3130. The number
            // arguments are not ascending by key, and nothing in this class compares them.
            m_versionDescriptors.Add(3131, new domVersionDescriptor(typeof(domOptfileReader3131), 3059, resources.GetString("UpdateInfo3131"), Resources.pmopt3131));

            // 3132 - 13-07-11 - 3078 
            m_versionDescriptors.Add(3132, new domVersionDescriptor(typeof(domOptfileReader3132), 3078, resources.GetString("UpdateInfo3132"), Resources.pmopt3132));

            // 3133 - 25-07-11 - 3089
            m_versionDescriptors.Add(3133, new domVersionDescriptor(typeof(domOptfileReader3133), 3089, resources.GetString("UpdateInfo3133"), Resources.pmopt3133));

            // 3134 - 25-07-11 - 3090
            m_versionDescriptors.Add(3134, new domVersionDescriptor(typeof(domOptfileReader3134), 3090, resources.GetString("UpdateInfo3134"), Resources.pmopt3134));

            // 3135 - 11-08-11 - 3114
            m_versionDescriptors.Add(3135, new domVersionDescriptor(typeof(domOptfileReader3135), 3114, resources.GetString("UpdateInfo3135"), Resources.pmopt3135));

            // 3136 - 19-08-11 - 3091
            m_versionDescriptors.Add(3136, new domVersionDescriptor(typeof(domOptfileReader3136), 3091, resources.GetString("UpdateInfo3136"), Resources.pmopt3136));

            // 3137 - 22-08-11 - 3129
            m_versionDescriptors.Add(3137, new domVersionDescriptor(typeof(domOptfileReader3137), 3129, resources.GetString("UpdateInfo3137"), Resources.pmopt3136));

            // 3138 - 08-10-11 - 3136
            m_versionDescriptors.Add(3138, new domVersionDescriptor(typeof(domOptfileReader3138), 3136, resources.GetString("UpdateInfo3138"), Resources.pmopt3138));

            //3139 - 19-10-11 3146
            m_versionDescriptors.Add(3139, new domVersionDescriptor(typeof(domOptfileReader3139), 3146, resources.GetString("UpdateInfo3139"), Resources.pmopt3139));

            //3140 - 02-12-11 3213
            m_versionDescriptors.Add(3140, new domVersionDescriptor(typeof(domOptfileReader3140), 3213, resources.GetString("UpdateInfo3140"), Resources.pmopt3140));

            //3141 - 05-12-11 3225
            m_versionDescriptors.Add(3141, new domVersionDescriptor(typeof(domOptfileReader3140), 3225, resources.GetString("UpdateInfo3141"), Resources.pmopt3140));

            //3142 - 06-12-11 3257
            m_versionDescriptors.Add(3142, new domVersionDescriptor(typeof(domOptfileReader3140), 3257, resources.GetString("UpdateInfo3142"), Resources.pmopt3142));

            //3143 - 16-07-12 3421
            m_versionDescriptors.Add(3143, new domVersionDescriptor(typeof(domOptfileReader3143), 3421, resources.GetString("UpdateInfo3143"), Resources.pmopt3143));

            //3144 - 17-07-12 3420
            m_versionDescriptors.Add(3144, new domVersionDescriptor(typeof(domOptfileReader3144), 3420, resources.GetString("UpdateInfo3144"), Resources.pmopt3144));

            //3145 - 18-07-12 3424
            m_versionDescriptors.Add(3145, new domVersionDescriptor(typeof(domOptfileReader3144), 3424, resources.GetString("UpdateInfo3145"), Resources.pmopt3144));

            //3146 - 27-07-12 3437
            m_versionDescriptors.Add(3146, new domVersionDescriptor(typeof(domOptfileReader3144), 3437, resources.GetString("UpdateInfo3146"), Resources.pmopt3144));

            //3147 - 17-08-12 3533
            m_versionDescriptors.Add(3147, new domVersionDescriptor(typeof(domOptfileReader3147), 3533, resources.GetString("UpdateInfo3147"), Resources.pmopt3147));
            
            //3148 - 21-08-12 3533
            m_versionDescriptors.Add(3148, new domVersionDescriptor(typeof(domOptfileReader3148), 3533, resources.GetString("UpdateInfo3148"), Resources.pmopt3148));

            //3149 - 21-08-12 3533
            m_versionDescriptors.Add(3149, new domVersionDescriptor(typeof(domOptfileReader3148), 3533, resources.GetString("UpdateInfo3149"), Resources.pmopt3148));

            //3150 - 05-10-12 3717
            m_versionDescriptors.Add(3150, new domVersionDescriptor(typeof(domOptfileReader3150), 3717, resources.GetString("UpdateInfo3150"), Resources.pmopt3150));

            //3151 - 11-10-12 3758
            m_versionDescriptors.Add(3151, new domVersionDescriptor(typeof(domOptfileReader3151), 3758, resources.GetString("UpdateInfo3151"), Resources.pmopt3151));

            //3153 - 14-11-12 3812
            m_versionDescriptors.Add(3153, new domVersionDescriptor(typeof(domOptfileReader3153), 3812, resources.GetString("UpdateInfo3153"), Resources.pmopt3153));

            //3154 - 16-11-12 3856
            m_versionDescriptors.Add(3154, new domVersionDescriptor(typeof(domOptfileReader3153), 3856, resources.GetString("UpdateInfo3154"), Resources.pmopt3153));

            //3155 - 20-11-12 3856
            m_versionDescriptors.Add(3155, new domVersionDescriptor(typeof(domOptfileReader3153), 3856, resources.GetString("UpdateInfo3155"), Resources.pmopt3153));

            //3156 - 28-11-12 3890
            m_versionDescriptors.Add(3156, new domVersionDescriptor(typeof(domOptfileReader3153), 3890, resources.GetString("UpdateInfo3156"), Resources.pmopt3153));

            //3157 - 29-11-12 3896
            m_versionDescriptors.Add(3157, new domVersionDescriptor(typeof(domOptfileReader3153), 3896, resources.GetString("UpdateInfo3157"), Resources.pmopt3157));

            //3158 - 10-12-12 3956
            m_versionDescriptors.Add(3158, new domVersionDescriptor(typeof(domOptfileReader3158), 3956, resources.GetString("UpdateInfo3158"), Resources.pmopt3158));

            //3159 - 12-12-12 3973
            m_versionDescriptors.Add(3159, new domVersionDescriptor(typeof(domOptfileReader3153), 3973, resources.GetString("UpdateInfo3159"), Resources.pmopt3159));

            //3160 - 14-01-13 4029
            m_versionDescriptors.Add(3160, new domVersionDescriptor(typeof(domOptfileReader3160), 4029, resources.GetString("UpdateInfo3160"), Resources.pmopt3160));

            //3161 - 17-01-13 4030
            m_versionDescriptors.Add(3161, new domVersionDescriptor(typeof(domOptfileReader3161), 4030, resources.GetString("UpdateInfo3161"), Resources.pmopt3161));

            //3162 - 31-01-13 4046
            m_versionDescriptors.Add(3162, new domVersionDescriptor(typeof(domOptfileReader3162), 4046, resources.GetString("UpdateInfo3162"), Resources.pmopt3161));

            //3163 - 25-02-13 4071
            m_versionDescriptors.Add(3163, new domVersionDescriptor(typeof(domOptfileReader3163), 4071, resources.GetString("UpdateInfo3163"), Resources.pmopt3163));

            //3164 - 07-03-13 4110
            m_versionDescriptors.Add(3164, new domVersionDescriptor(typeof(domOptfileReader3164), 4110, resources.GetString("UpdateInfo3164"), Resources.pmopt3164));

            //3165 - 09-03-13 4113
            m_versionDescriptors.Add(3165, new domVersionDescriptor(typeof(domOptfileReader3165), 4113, resources.GetString("UpdateInfo3165"), Resources.pmopt3164));

            //3166 - 10-03-13 4127
            m_versionDescriptors.Add(3166, new domVersionDescriptor(typeof(domOptfileReader3165), 4127, resources.GetString("UpdateInfo3166"), Resources.pmopt3164));

            //3167 - 17-03-13 4144
            m_versionDescriptors.Add(3167, new domVersionDescriptor(typeof(domOptfileReader3165), 4144, resources.GetString("UpdateInfo3167"), Resources.pmopt3164));

            //3168 - 04-04-13 4153
            m_versionDescriptors.Add(3168, new domVersionDescriptor(typeof(domOptfileReader3165), 4153, resources.GetString("UpdateInfo3168"), Resources.pmopt3164));

            //3169 - 10-04-13 4155
            m_versionDescriptors.Add(3169, new domVersionDescriptor(typeof(domOptfileReader3169), 4155, resources.GetString("UpdateInfo3169"), Resources.pmopt3169));

            //3170 - 23-04-13 4161
            m_versionDescriptors.Add(3170, new domVersionDescriptor(typeof(domOptfileReader3169), 4161, resources.GetString("UpdateInfo3170"), Resources.pmopt3169));

            //3171 - 05-06-13 4323
            m_versionDescriptors.Add(3171, new domVersionDescriptor(typeof(domOptfileReader3169), 4323, resources.GetString("UpdateInfo3171"), Resources.pmopt3169));

            //3172 - 25-06-13 4376
            m_versionDescriptors.Add(3172, new domVersionDescriptor(typeof(domOptfileReader3169), 4376, resources.GetString("UpdateInfo3172"), Resources.pmopt3169));

            //3173 - 26-06-13 4388
            m_versionDescriptors.Add(3173, new domVersionDescriptor(typeof(domOptfileReader3173), 4388, resources.GetString("UpdateInfo3173"), Resources.pmopt3173));

            //3174 - 10-07-13 4403
            m_versionDescriptors.Add(3174, new domVersionDescriptor(typeof(domOptfileReader3173), 4403, resources.GetString("UpdateInfo3174"), Resources.pmopt3173));

            //3175 - 03-10-13 4715
            m_versionDescriptors.Add(3175, new domVersionDescriptor(typeof(domOptfileReader3173), 4715, resources.GetString("UpdateInfo3175"), Resources.pmopt3173));

            //3176 - 07-10-13 4716
            m_versionDescriptors.Add(3176, new domVersionDescriptor(typeof(domOptfileReader3176), 4716, resources.GetString("UpdateInfo3176"), Resources.pmopt3176));

            //3177 - 19-02-14 4927
            m_versionDescriptors.Add(3177, new domVersionDescriptor(typeof(domOptfileReader3176), 4927, resources.GetString("UpdateInfo3177"), Resources.pmopt3176));

            //3178 - 25-02-14 4935
            m_versionDescriptors.Add(3178, new domVersionDescriptor(typeof(domOptfileReader3176), 4935, resources.GetString("UpdateInfo3178"), Resources.pmopt3176));

            //3179 - 26-02-14 4947
            m_versionDescriptors.Add(3179, new domVersionDescriptor(typeof(domOptfileReader3179), 4947, resources.GetString("UpdateInfo3179"), Resources.pmopt3179));

            //3180 - 03-03-14 4958
            m_versionDescriptors.Add(3180, new domVersionDescriptor(typeof(domOptfileReader3179), 4958, resources.GetString("UpdateInfo3180"), Resources.pmopt3179));

            //3181 - 19-23-14 4981
            m_versionDescriptors.Add(3181, new domVersionDescriptor(typeof(domOptfileReader3181), 4981, resources.GetString("UpdateInfo3181"), Resources.pmopt3181));

            //3182 - 21-03-14 4983
            m_versionDescriptors.Add(3182, new domVersionDescriptor(typeof(domOptfileReader3182), 4983, resources.GetString("UpdateInfo3182"),  Resources.pmopt3182));

            // 3183 has its own reader but reuses the 3182 schema.
            m_versionDescriptors.Add(3183, new domVersionDescriptor(typeof(domOptfileReader3183), 4984, resources.GetString("UpdateInfo3183"), Resources.pmopt3182));

            // 3184, 3185 and 3186 all validate against the 3184 schema, and 3185 reuses the 3184
            // reader.
            m_versionDescriptors.Add(3184, new domVersionDescriptor(typeof(domOptfileReader3184), 4988, resources.GetString("UpdateInfo3184"), Resources.pmopt3184));

            m_versionDescriptors.Add(3185, new domVersionDescriptor(typeof(domOptfileReader3184), 4992, resources.GetString("UpdateInfo3185"), Resources.pmopt3184));

            // This is the highest key and matches the constant in AddUpdateInfoRevision. A file at
            // this version gets no upgrade revision, and a file normalizing above it has no
            // descriptor. The table also has no 3152.
            m_versionDescriptors.Add(3186, new domVersionDescriptor(typeof(domOptfileReader3186), 5000, resources.GetString("UpdateInfo3186"), Resources.pmopt3184));
        }
    }
}
