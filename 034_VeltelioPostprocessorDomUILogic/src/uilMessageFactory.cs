/*
 * Builds the catalogue of user-facing messages that this factory hands out as prototypes.
 * CreatePrototypes fills a list with one uilMessage per message code. Each message pairs its code
 * with localized text read from the shared string resources, and most also carry a relative path
 * to an HTML help page under the errors folder. GetText does every resource lookup and turns a
 * missing or empty entry into an empty string, so each message is built with non-null text. The
 * empty list comes from CreateEmptyList on the generic base factory, and the filled list is the
 * return value of the override.
 */
using System;
using System.Text;
using System.Resources;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// The base type is given this class and uilMessageList as its type arguments, which ties
    /// CreateEmptyList and CreatePrototypes to uilMessageList rather than to a general list type.
    /// </summary>
    public class uilMessageFactory : domFactoryWithPrototypeList<uilMessageFactory, uilMessageList>
    {
        /// <summary>
        /// Each factory instance keeps its own reference to the resource manager of the shared
        /// Strings resources, and every GetText call reads through it. Keys are looked up by name,
        /// so renaming a resource entry changes what the matching message shows.
        /// </summary>
        private ResourceManager m_rm = Strings.ResourceManager;

        /// <summary>
        /// Returns the localized string stored under a_name, or string.Empty when there is none.
        /// For example, a key with no entry in the resources makes GetString return null, and the
        /// caller still gets "" instead of null. An entry whose stored value is empty also gives
        /// "".
        /// </summary>
        private string GetText(string a_name)
        {
            try
            {
                // ResourceManager.GetString with only a name resolves the string for the current
                // UI culture. So the text baked into a message depends on the culture active on
                // the calling thread when CreatePrototypes runs.
                string text = m_rm.GetString(a_name);

                // Null and empty are collapsed into one result, so callers of GetText never need a
                // null check on the text they pass on.
                return string.IsNullOrEmpty(text) ? string.Empty : text;
            }
            catch(Exception ex)
            {
                // Any exception from the lookup is passed on rather than swallowed. An example is
                // the resource set itself not being found. CreatePrototypes then stops partway and
                // returns no list at all.
                throw ex;
            }
        }
        /// <summary>
        /// Builds and returns a new list of every known message. Each entry is a code string, the
        /// text stored under the resource key "m" followed by that same code, and either a relative
        /// help-page path or null. For example, code "0010" reads resource "m0010" and points to
        /// errors\Error_NCB0010.html. A new code needs a matching resource entry; without one, its
        /// message is still added, just with empty text.
        /// </summary>
        public override uilMessageList CreatePrototypes()
        {
            // The list is obtained from the base factory instead of being constructed here, so any
            // setup the base type applies to an empty list also applies to this one.
            uilMessageList out_list = CreateEmptyList();

            // Numeric codes are kept as four-character strings with leading zeros, so "0003" is
            // the code, not "3". The resource key and the page name both repeat those exact
            // characters.
            out_list.Add(new uilMessage("0003", GetText("m0003"), @"errors\Error_NCB0003.html"));
            out_list.Add(new uilMessage("0010", GetText("m0010"), @"errors\Error_NCB0010.html"));
            out_list.Add(new uilMessage("0011", GetText("m0011"), @"errors\Error_NCB0011.html"));
            out_list.Add(new uilMessage("0028", GetText("m0028"), @"errors\Error_NCB0028.html"));
            out_list.Add(new uilMessage("0032", GetText("m0032"), @"errors\Error_NCB0032.html"));
            out_list.Add(new uilMessage("0034", GetText("m0034"), @"errors\Error_NCB0034.html"));
            out_list.Add(new uilMessage("0037", GetText("m0037"), @"errors\Error_NCB0037.html"));
            out_list.Add(new uilMessage("0039", GetText("m0039"), @"errors\Error_NCB0039.html"));
            out_list.Add(new uilMessage("0045", GetText("m0045"), @"errors\Error_NCB0045.html"));
			out_list.Add(new uilMessage("0054", GetText("m0054"), @"errors\Error_NCB0054.html"));
			out_list.Add(new uilMessage("0058", GetText("m0058"), @"errors\Error_NCB0058.html"));
			out_list.Add(new uilMessage("0059", GetText("m0059"), @"errors\Error_NCB0059.html"));
			out_list.Add(new uilMessage("0075", GetText("m0075"), @"errors\Error_0075.html"));
			out_list.Add(new uilMessage("0083", GetText("m0083"), @"errors\Error_NCB0083.html"));
			out_list.Add(new uilMessage("0084", GetText("m0084"), @"errors\Error_NCB0084.html"));
			out_list.Add(new uilMessage("0085", GetText("m0085"), @"errors\Error_NCB0085.html"));
			out_list.Add(new uilMessage("0086", GetText("m0086"), @"errors\Error_NCB0086.html"));
			out_list.Add(new uilMessage("0087", GetText("m0087"), @"errors\Error_NCB0087.html"));
			out_list.Add(new uilMessage("0088", GetText("m0088"), @"errors\Error_NCB0088.html"));
			out_list.Add(new uilMessage("0089", GetText("m0089"), @"errors\Error_NCB0089.html"));
			out_list.Add(new uilMessage("0090", GetText("m0090"), @"errors\Error_NCB0090.html"));
			out_list.Add(new uilMessage("0092", GetText("m0092"), @"errors\Error_NCB0092.html"));
			out_list.Add(new uilMessage("0093", GetText("m0093"), @"errors\Error_NCB0093.html"));
			out_list.Add(new uilMessage("0095", GetText("m0095"), @"errors\Error_NCB0095.html"));
			out_list.Add(new uilMessage("0096", GetText("m0096"), @"errors\Error_NCB0096.html"));
            out_list.Add(new uilMessage("0098", GetText("m0098"), @"errors\Error_NCB0098.html"));
            out_list.Add(new uilMessage("0099", GetText("m0099"), @"errors\Error_NCB0099.html"));
            out_list.Add(new uilMessage("0100", GetText("m0100"), @"errors\Error_NCB0100.html"));
			out_list.Add(new uilMessage("0101", GetText("m0101"), @"errors\Error_NCB0101.html"));
			out_list.Add(new uilMessage("0106", GetText("m0106"), @"errors\Error_NCB0106.html"));
			out_list.Add(new uilMessage("0107", GetText("m0107"), @"errors\Error_NCB0107.html"));
			out_list.Add(new uilMessage("0108", GetText("m0108"), @"errors\Error_NCB0108.html"));
			out_list.Add(new uilMessage("0109", GetText("m0109"), @"errors\Error_NCB0109.html"));
			out_list.Add(new uilMessage("0110", GetText("m0110"), @"errors\Error_NCB0110.html"));
            out_list.Add(new uilMessage("0116", GetText("m0116"), @"errors\Error_NCB0116.html"));
			out_list.Add(new uilMessage("0125", GetText("m0125"), @"errors\Error_NCB0125.html"));
			out_list.Add(new uilMessage("0129", GetText("m0129"), @"errors\Error_NCB0129.html"));
			out_list.Add(new uilMessage("0130", GetText("m0130"), @"errors\Error_NCB0130.html"));
			out_list.Add(new uilMessage("0132", GetText("m0132"), @"errors\Error_NCB0132.html"));
			out_list.Add(new uilMessage("0133", GetText("m0133"), @"errors\Error_NCB0133.html"));
			out_list.Add(new uilMessage("0134", GetText("m0134"), @"errors\Error_NCB0134.html"));
			out_list.Add(new uilMessage("0135", GetText("m0135"), @"errors\Error_NCB0135.html"));
			out_list.Add(new uilMessage("0136", GetText("m0136"), @"errors\Error_NCB0136.html"));
			out_list.Add(new uilMessage("0137", GetText("m0137"), @"errors\Error_NCB0137.html"));
			out_list.Add(new uilMessage("0138", GetText("m0138"), @"errors\Error_NCB0138.html"));
			out_list.Add(new uilMessage("0139", GetText("m0139"), @"errors\Error_NCB0139.html"));
			out_list.Add(new uilMessage("0140", GetText("m0140"), @"errors\Error_NCB0140.html"));
            out_list.Add(new uilMessage("0199", GetText("m0199"), @"errors\Error_NCB0199.html"));
			out_list.Add(new uilMessage("0207", GetText("m0207"), @"errors\Error_NCB0207.html"));
			out_list.Add(new uilMessage("0213", GetText("m0213"), @"errors\Error_NCB0213.html"));
			out_list.Add(new uilMessage("0219", GetText("m0219"), @"errors\Error_NCB0219.html"));
			out_list.Add(new uilMessage("0227", GetText("m0227"), @"errors\Error_NCB0227.html"));
			out_list.Add(new uilMessage("0229", GetText("m0229"), @"errors\Error_NCB0229.html"));
			out_list.Add(new uilMessage("0230", GetText("m0230"), @"errors\Error_NCB0230.html"));
			out_list.Add(new uilMessage("0232", GetText("m0232"), @"errors\Error_NCB0232.html"));
			out_list.Add(new uilMessage("0233", GetText("m0233"), @"errors\Error_NCB0233.html"));
			out_list.Add(new uilMessage("0234", GetText("m0234"), @"errors\Error_NCB0234.html"));
			out_list.Add(new uilMessage("0235", GetText("m0235"), @"errors\Error_NCB0235.html"));
			out_list.Add(new uilMessage("0236", GetText("m0236"), @"errors\Error_NCB0236.html"));
			out_list.Add(new uilMessage("0237", GetText("m0237"), @"errors\Error_NCB0237.html"));
			out_list.Add(new uilMessage("0238", GetText("m0238"), @"errors\Error_NCB0238.html"));
			out_list.Add(new uilMessage("0239", GetText("m0239"), @"errors\Error_NCB0239.html"));
			out_list.Add(new uilMessage("0240", GetText("m0240"), @"errors\Error_NCB0240.html"));
			out_list.Add(new uilMessage("0242", GetText("m0242"), @"errors\Error_NCB0242.html"));
			out_list.Add(new uilMessage("0243", GetText("m0243"), @"errors\Error_NCB0243.html"));
			out_list.Add(new uilMessage("0244", GetText("m0244"), @"errors\Error_NCB0244.html"));
			out_list.Add(new uilMessage("0245", GetText("m0245"), @"errors\Error_NCB0245.html"));
			out_list.Add(new uilMessage("0246", GetText("m0246"), @"errors\Error_NCB0246.html"));
			out_list.Add(new uilMessage("0247", GetText("m0247"), @"errors\Error_NCB0247.html"));
			out_list.Add(new uilMessage("0248", GetText("m0248"), @"errors\Error_NCB0248.html"));
			out_list.Add(new uilMessage("0249", GetText("m0249"), @"errors\Error_NCB0249.html"));
			out_list.Add(new uilMessage("0251", GetText("m0251"), @"errors\Error_NCB0251.html"));
			out_list.Add(new uilMessage("0252", GetText("m0252"), @"errors\Error_NCB0252.html"));
			out_list.Add(new uilMessage("0253", GetText("m0253"), @"errors\Error_NCB0253.html"));
			out_list.Add(new uilMessage("0254", GetText("m0254"), @"errors\Error_NCB0254.html"));
			out_list.Add(new uilMessage("0256", GetText("m0256"), @"errors\Error_NCB0256.html"));
			out_list.Add(new uilMessage("0257", GetText("m0257"), @"errors\Error_NCB0257.html"));
			out_list.Add(new uilMessage("0258", GetText("m0258"), @"errors\Error_NCB0258.html"));
			out_list.Add(new uilMessage("0259", GetText("m0259"), @"errors\Error_NCB0259.html"));
			out_list.Add(new uilMessage("0260", GetText("m0260"), @"errors\Error_NCB0260.html"));
			out_list.Add(new uilMessage("0261", GetText("m0261"), @"errors\Error_NCB0261.html"));
			out_list.Add(new uilMessage("0262", GetText("m0262"), @"errors\Error_NCB0262.html"));
			out_list.Add(new uilMessage("0263", GetText("m0263"), @"errors\Error_NCB0263.html"));
			out_list.Add(new uilMessage("0264", GetText("m0264"), @"errors\Error_NCB0264.html"));
			out_list.Add(new uilMessage("0265", GetText("m0265"), @"errors\Error_NCB0265.html"));
			out_list.Add(new uilMessage("0266", GetText("m0266"), @"errors\Error_NCB0266.html"));
			out_list.Add(new uilMessage("0270", GetText("m0270"), @"errors\Error_NCB0270.html"));
			out_list.Add(new uilMessage("0271", GetText("m0271"), @"errors\Error_NCB0271.html"));
			out_list.Add(new uilMessage("0272", GetText("m0272"), @"errors\Error_NCB0272.html"));
			out_list.Add(new uilMessage("0273", GetText("m0273"), @"errors\Error_NCB0273.html"));
			out_list.Add(new uilMessage("0274", GetText("m0274"), @"errors\Error_NCB0274.html"));
			out_list.Add(new uilMessage("0275", GetText("m0275"), @"errors\Error_NCB0275.html"));
			out_list.Add(new uilMessage("0276", GetText("m0276"), @"errors\Error_NCB0276.html"));
			out_list.Add(new uilMessage("0277", GetText("m0277"), @"errors\Error_NCB0277.html"));
			out_list.Add(new uilMessage("0278", GetText("m0278"), @"errors\Error_NCB0278.html"));
			// This block, 0400 through 0435, passes null in place of a page path. These codes
			// still get their text from the resources but carry no help-page link.
			out_list.Add(new uilMessage("0400", GetText("m0400"), null));
			out_list.Add(new uilMessage("0406", GetText("m0406"), null));
			out_list.Add(new uilMessage("0407", GetText("m0407"), null));
			out_list.Add(new uilMessage("0411", GetText("m0411"), null));
			out_list.Add(new uilMessage("0412", GetText("m0412"), null));
			out_list.Add(new uilMessage("0416", GetText("m0416"), null));
			out_list.Add(new uilMessage("0417", GetText("m0417"), null));
			out_list.Add(new uilMessage("0418", GetText("m0418"), null));
			out_list.Add(new uilMessage("0419", GetText("m0419"), null));
			out_list.Add(new uilMessage("0421", GetText("m0421"), null));
			out_list.Add(new uilMessage("0422", GetText("m0422"), null));
			out_list.Add(new uilMessage("0423", GetText("m0423"), null));
			out_list.Add(new uilMessage("0424", GetText("m0424"), null));
			out_list.Add(new uilMessage("0426", GetText("m0426"), null));
			out_list.Add(new uilMessage("0427", GetText("m0427"), null));
			out_list.Add(new uilMessage("0429", GetText("m0429"), null));
			out_list.Add(new uilMessage("0430", GetText("m0430"), null));
			out_list.Add(new uilMessage("0431", GetText("m0431"), null));
			out_list.Add(new uilMessage("0432", GetText("m0432"), null));
			out_list.Add(new uilMessage("0433", GetText("m0433"), null));
			out_list.Add(new uilMessage("0434", GetText("m0434"), null));
			out_list.Add(new uilMessage("0435", GetText("m0435"), null));
			// From 0617 the entries go back to giving a help page, still following the
			// errors\Error_NCB plus code plus .html pattern.
			out_list.Add(new uilMessage("0617", GetText("m0617"), @"errors\Error_NCB0617.html"));
			out_list.Add(new uilMessage("0618", GetText("m0618"), @"errors\Error_NCB0618.html"));
			out_list.Add(new uilMessage("0619", GetText("m0619"), @"errors\Error_NCB0619.html"));
			out_list.Add(new uilMessage("0621", GetText("m0621"), @"errors\Error_NCB0621.html"));
			out_list.Add(new uilMessage("0641", GetText("m0641"), @"errors\Error_NCB0641.html"));
			out_list.Add(new uilMessage("0642", GetText("m0642"), @"errors\Error_NCB0642.html"));
			out_list.Add(new uilMessage("0643", GetText("m0643"), @"errors\Error_NCB0643.html"));
			out_list.Add(new uilMessage("0644", GetText("m0644"), @"errors\Error_NCB0644.html"));
			out_list.Add(new uilMessage("0645", GetText("m0645"), @"errors\Error_NCB0645.html"));
			out_list.Add(new uilMessage("0646", GetText("m0646"), @"errors\Error_NCB0646.html"));
			out_list.Add(new uilMessage("0647", GetText("m0647"), @"errors\Error_NCB0647.html"));
			out_list.Add(new uilMessage("0648", GetText("m0648"), @"errors\Error_NCB0648.html"));
			out_list.Add(new uilMessage("0649", GetText("m0649"), @"errors\Error_NCB0649.html"));
			out_list.Add(new uilMessage("0650", GetText("m0650"), @"errors\Error_NCB0650.html"));
			out_list.Add(new uilMessage("0651", GetText("m0651"), @"errors\Error_NCB0651.html"));
			out_list.Add(new uilMessage("0652", GetText("m0652"), @"errors\Error_NCB0652.html"));
			out_list.Add(new uilMessage("0653", GetText("m0653"), @"errors\Error_NCB0653.html"));
			out_list.Add(new uilMessage("0654", GetText("m0654"), @"errors\Error_NCB0654.html"));
			out_list.Add(new uilMessage("0655", GetText("m0655"), @"errors\Error_NCB0655.html"));
			out_list.Add(new uilMessage("0656", GetText("m0656"), @"errors\Error_NCB0656.html"));
			out_list.Add(new uilMessage("0657", GetText("m0657"), @"errors\Error_NCB0657.html"));
			out_list.Add(new uilMessage("0658", GetText("m0658"), @"errors\Error_NCB0658.html"));
			out_list.Add(new uilMessage("0659", GetText("m0659"), @"errors\Error_NCB0659.html"));
			// Codes 0799 through 0809 pass null for the page path, just like the 04xx block, so
			// they have no help page.
			out_list.Add(new uilMessage("0799", GetText("m0799"), null));
			out_list.Add(new uilMessage("0800", GetText("m0800"), null));
			out_list.Add(new uilMessage("0801", GetText("m0801"), null));
			out_list.Add(new uilMessage("0804", GetText("m0804"), null));
			out_list.Add(new uilMessage("0805", GetText("m0805"), null));
			out_list.Add(new uilMessage("0809", GetText("m0809"), null));
			// 0810 and 0811 do carry help pages, even though the neighbouring 0809 and 0812
			// entries do not. The presence of a page is decided code by code rather than by range.
			out_list.Add(new uilMessage("0810", GetText("m0810"), @"errors\Error_NCB0810.html"));
			out_list.Add(new uilMessage("0811", GetText("m0811"), @"errors\Error_NCB0811.html"));
			// 0812 passes null as its page path, while the codes directly before and after it have
			// pages.
			out_list.Add(new uilMessage("0812", GetText("m0812"), null));
			// From 0813 through 0843 each entry is given a help page again, using the same NCB
			// naming.
			out_list.Add(new uilMessage("0813", GetText("m0813"), @"errors\Error_NCB0813.html"));
			out_list.Add(new uilMessage("0814", GetText("m0814"), @"errors\Error_NCB0814.html"));
			out_list.Add(new uilMessage("0815", GetText("m0815"), @"errors\Error_NCB0815.html"));
			out_list.Add(new uilMessage("0816", GetText("m0816"), @"errors\Error_NCB0816.html"));
			out_list.Add(new uilMessage("0817", GetText("m0817"), @"errors\Error_NCB0817.html"));
			out_list.Add(new uilMessage("0818", GetText("m0818"), @"errors\Error_NCB0818.html"));
			out_list.Add(new uilMessage("0819", GetText("m0819"), @"errors\Error_NCB0819.html"));
			out_list.Add(new uilMessage("0820", GetText("m0820"), @"errors\Error_NCB0820.html"));
			out_list.Add(new uilMessage("0821", GetText("m0821"), @"errors\Error_NCB0821.html"));
			out_list.Add(new uilMessage("0822", GetText("m0822"), @"errors\Error_NCB0822.html"));
			out_list.Add(new uilMessage("0823", GetText("m0823"), @"errors\Error_NCB0823.html"));
			out_list.Add(new uilMessage("0824", GetText("m0824"), @"errors\Error_NCB0824.html"));
			out_list.Add(new uilMessage("0825", GetText("m0825"), @"errors\Error_NCB0825.html"));
			out_list.Add(new uilMessage("0830", GetText("m0830"), @"errors\Error_NCB0830.html"));
			out_list.Add(new uilMessage("0831", GetText("m0831"), @"errors\Error_NCB0831.html"));
			out_list.Add(new uilMessage("0832", GetText("m0832"), @"errors\Error_NCB0832.html"));
			out_list.Add(new uilMessage("0833", GetText("m0833"), @"errors\Error_NCB0833.html"));
			out_list.Add(new uilMessage("0834", GetText("m0834"), @"errors\Error_NCB0834.html"));
			out_list.Add(new uilMessage("0835", GetText("m0835"), @"errors\Error_NCB0835.html"));
			out_list.Add(new uilMessage("0836", GetText("m0836"), @"errors\Error_NCB0836.html"));
			out_list.Add(new uilMessage("0837", GetText("m0837"), @"errors\Error_NCB0837.html"));
			out_list.Add(new uilMessage("0838", GetText("m0838"), @"errors\Error_NCB0838.html"));
			out_list.Add(new uilMessage("0839", GetText("m0839"), @"errors\Error_NCB0839.html"));
			out_list.Add(new uilMessage("0840", GetText("m0840"), @"errors\Error_NCB0840.html"));
			out_list.Add(new uilMessage("0841", GetText("m0841"), @"errors\Error_NCB0841.html"));
			out_list.Add(new uilMessage("0842", GetText("m0842"), @"errors\Error_NCB0842.html"));
			out_list.Add(new uilMessage("0843", GetText("m0843"), @"errors\Error_NCB0843.html"));
			// The 5000-series codes pass null as their page path, so none of them is linked to a
			// help page.
			out_list.Add(new uilMessage("5000", GetText("m5000"), null));
			out_list.Add(new uilMessage("5001", GetText("m5001"), null));
			out_list.Add(new uilMessage("5006", GetText("m5006"), null));
			out_list.Add(new uilMessage("5008", GetText("m5008"), null));
			out_list.Add(new uilMessage("5009", GetText("m5009"), null));
			out_list.Add(new uilMessage("5010", GetText("m5010"), null));

			// Codes with a D prefix follow a second naming scheme. The resource key is "m"
			// followed by the full code, such as "mD0070". The page is Error_ plus the full code
			// with no NCB part, for example errors\Error_D0070.html.
			out_list.Add(new uilMessage("D0070", GetText("mD0070"), @"errors\Error_D0070.html"));
			out_list.Add(new uilMessage("D0071", GetText("mD0071"), @"errors\Error_D0071.html"));
			out_list.Add(new uilMessage("D0072", GetText("mD0072"), @"errors\Error_D0072.html"));
			out_list.Add(new uilMessage("D0075", GetText("mD0075"), @"errors\Error_D0075.html"));
			out_list.Add(new uilMessage("D0076", GetText("mD0076"), @"errors\Error_D0076.html"));
			out_list.Add(new uilMessage("D0077", GetText("mD0077"), @"errors\Error_D0077.html"));
			out_list.Add(new uilMessage("D0078", GetText("mD0078"), @"errors\Error_D0078.html"));
			out_list.Add(new uilMessage("D0079", GetText("mD0079"), @"errors\Error_D0079.html"));
			out_list.Add(new uilMessage("D0080", GetText("mD0080"), @"errors\Error_D0080.html"));
			out_list.Add(new uilMessage("D0081", GetText("mD0081"), @"errors\Error_D0081.html"));
			out_list.Add(new uilMessage("D0082", GetText("mD0082"), @"errors\Error_D0082.html"));
			out_list.Add(new uilMessage("D0083", GetText("mD0083"), @"errors\Error_D0083.html"));
			out_list.Add(new uilMessage("D0084", GetText("mD0084"), @"errors\Error_D0084.html"));
			out_list.Add(new uilMessage("D0085", GetText("mD0085"), @"errors\Error_D0085.html"));
			out_list.Add(new uilMessage("D0086", GetText("mD0086"), @"errors\Error_D0086.html"));
			out_list.Add(new uilMessage("D0088", GetText("mD0088"), @"errors\Error_D0088.html"));
			out_list.Add(new uilMessage("D0089", GetText("mD0089"), @"errors\Error_D0089.html"));
			out_list.Add(new uilMessage("D0090", GetText("mD0090"), @"errors\Error_D0090.html"));
			out_list.Add(new uilMessage("D0091", GetText("mD0091"), @"errors\Error_D0091.html"));
			out_list.Add(new uilMessage("D0092", GetText("mD0092"), @"errors\Error_D0092.html"));
			out_list.Add(new uilMessage("D0093", GetText("mD0093"), @"errors\Error_D0093.html"));
			out_list.Add(new uilMessage("D0094", GetText("mD0094"), @"errors\Error_D0094.html"));
			out_list.Add(new uilMessage("D0095", GetText("mD0095"), @"errors\Error_D0095.html"));
			// The D1001 to D1012 group uses the same D-prefixed key and page scheme as the D00xx
			// codes above it.
			out_list.Add(new uilMessage("D1001", GetText("mD1001"), @"errors\Error_D1001.html"));
			out_list.Add(new uilMessage("D1002", GetText("mD1002"), @"errors\Error_D1002.html"));
			out_list.Add(new uilMessage("D1003", GetText("mD1003"), @"errors\Error_D1003.html"));
			out_list.Add(new uilMessage("D1004", GetText("mD1004"), @"errors\Error_D1004.html"));
			out_list.Add(new uilMessage("D1005", GetText("mD1005"), @"errors\Error_D1005.html"));
			out_list.Add(new uilMessage("D1006", GetText("mD1006"), @"errors\Error_D1006.html"));
			out_list.Add(new uilMessage("D1007", GetText("mD1007"), @"errors\Error_D1007.html"));
			out_list.Add(new uilMessage("D1008", GetText("mD1008"), @"errors\Error_D1008.html"));
			out_list.Add(new uilMessage("D1009", GetText("mD1009"), @"errors\Error_D1009.html"));
			out_list.Add(new uilMessage("D1010", GetText("mD1010"), @"errors\Error_D1010.html"));
			out_list.Add(new uilMessage("D1011", GetText("mD1011"), @"errors\Error_D1011.html"));
			out_list.Add(new uilMessage("D1012", GetText("mD1012"), @"errors\Error_D1012.html"));

			// The entries are added in the order written: the numeric codes rise from 0003 to
			// 5010, then the D codes rise from D0070 to D1012. Whatever reads this list in order
			// sees that sequence.
			return out_list;
        }
    }
}
