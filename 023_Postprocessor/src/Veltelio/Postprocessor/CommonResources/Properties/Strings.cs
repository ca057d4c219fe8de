/*
 * Serves named text entries as static read-only string properties. Each getter looks up its own
 * fixed key literal with resourceCulture through ResourceManager.GetString and returns the result
 * at once. Nothing is stored in the class, so a read gives whatever the resource set holds for
 * that key under the culture value current at that moment. The properties share only
 * ResourceManager and resourceCulture, do not depend on each other, and can be read in any order.
 */
namespace Veltelio.Postprocessor.CommonResources.Properties {
    public partial class Strings {

        /// <summary>
        /// The key passed to GetString is a string literal that matches the property name. The
        /// literal alone decides which entry is read: renaming the property leaves the lookup
        /// unchanged, while editing the literal points the getter at a different entry.
        /// </summary>
        public static string s71957000 {
            get {
                // The value is not cached here, so each read is a fresh lookup. If resourceCulture
                // changes between two reads of the same property, the two reads can return
                // different strings.
                return ResourceManager.GetString("s71957000", resourceCulture);
            }
        }
        
        /// <summary>
        /// s71969000 and s71969001 share leading digits, but each is a separate literal key. No key
        /// in this class is built from numbers or an index, so neighbouring digits link no entries.
        /// </summary>
        public static string s71969000 {
            get {
                return ResourceManager.GetString("s71969000", resourceCulture);
            }
        }
        
        public static string s71969001 {
            get {
                return ResourceManager.GetString("s71969001", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numeric keys are not contiguous, for example s71972001 and then s71972003. Each
        /// property can only fetch the single key written in its own getter.
        /// </summary>
        public static string s71972001 {
            get {
                return ResourceManager.GetString("s71972001", resourceCulture);
            }
        }
        
        public static string s71972003 {
            get {
                return ResourceManager.GetString("s71972003", resourceCulture);
            }
        }
        
        /// <summary>
        /// The s71997 group of five properties follows the same pattern: one independent lookup per
        /// read, with the culture taken from resourceCulture at call time.
        /// </summary>
        public static string s71997001 {
            get {
                return ResourceManager.GetString("s71997001", resourceCulture);
            }
        }
        
        public static string s71997002 {
            get {
                return ResourceManager.GetString("s71997002", resourceCulture);
            }
        }
        
        public static string s71997003 {
            get {
                return ResourceManager.GetString("s71997003", resourceCulture);
            }
        }
        
        public static string s71997004 {
            get {
                return ResourceManager.GetString("s71997004", resourceCulture);
            }
        }
        
        public static string s71997005 {
            get {
                return ResourceManager.GetString("s71997005", resourceCulture);
            }
        }
        
        /// <summary>
        /// From s96911000 onward the leading digits change, but the mechanism does not: a fixed key
        /// and the shared culture value are passed straight to GetString.
        /// </summary>
        public static string s96911000 {
            get {
                return ResourceManager.GetString("s96911000", resourceCulture);
            }
        }
        
        public static string s96911001 {
            get {
                return ResourceManager.GetString("s96911001", resourceCulture);
            }
        }
        
        public static string s96920001 {
            get {
                return ResourceManager.GetString("s96920001", resourceCulture);
            }
        }
        
        public static string s96920002 {
            get {
                return ResourceManager.GetString("s96920002", resourceCulture);
            }
        }
        
        public static string s96923001 {
            get {
                return ResourceManager.GetString("s96923001", resourceCulture);
            }
        }
        
        public static string s96998001 {
            get {
                return ResourceManager.GetString("s96998001", resourceCulture);
            }
        }
        
        public static string s96998002 {
            get {
                return ResourceManager.GetString("s96998002", resourceCulture);
            }
        }
        
        public static string s96998003 {
            get {
                return ResourceManager.GetString("s96998003", resourceCulture);
            }
        }
        
        public static string s97012001 {
            get {
                return ResourceManager.GetString("s97012001", resourceCulture);
            }
        }
        
        public static string s97018000 {
            get {
                return ResourceManager.GetString("s97018000", resourceCulture);
            }
        }
        
        public static string s97020001 {
            get {
                return ResourceManager.GetString("s97020001", resourceCulture);
            }
        }
        
        public static string s97020002 {
            get {
                return ResourceManager.GetString("s97020002", resourceCulture);
            }
        }
        
        /// <summary>
        /// The eight s97033 properties each use their own literal, so changing one resource entry
        /// affects only the property whose literal names that key.
        /// </summary>
        public static string s97033001 {
            get {
                return ResourceManager.GetString("s97033001", resourceCulture);
            }
        }
        
        public static string s97033002 {
            get {
                return ResourceManager.GetString("s97033002", resourceCulture);
            }
        }
        
        public static string s97033003 {
            get {
                return ResourceManager.GetString("s97033003", resourceCulture);
            }
        }
        
        public static string s97033004 {
            get {
                return ResourceManager.GetString("s97033004", resourceCulture);
            }
        }
        
        public static string s97033005 {
            get {
                return ResourceManager.GetString("s97033005", resourceCulture);
            }
        }
        
        public static string s97033006 {
            get {
                return ResourceManager.GetString("s97033006", resourceCulture);
            }
        }
        
        public static string s97033007 {
            get {
                return ResourceManager.GetString("s97033007", resourceCulture);
            }
        }
        
        public static string s97033008 {
            get {
                return ResourceManager.GetString("s97033008", resourceCulture);
            }
        }
        
        public static string s97094001 {
            get {
                return ResourceManager.GetString("s97094001", resourceCulture);
            }
        }
        
        public static string s97094002 {
            get {
                return ResourceManager.GetString("s97094002", resourceCulture);
            }
        }
        
        public static string s97119001 {
            get {
                return ResourceManager.GetString("s97119001", resourceCulture);
            }
        }
        
        public static string s97119002 {
            get {
                return ResourceManager.GetString("s97119002", resourceCulture);
            }
        }
        
        public static string s97166001 {
            get {
                return ResourceManager.GetString("s97166001", resourceCulture);
            }
        }
        
        public static string s97201001 {
            get {
                return ResourceManager.GetString("s97201001", resourceCulture);
            }
        }
        
        /// <summary>
        /// The s97202 group follows the same rule: one property maps to exactly one key.
        /// </summary>
        public static string s97202001 {
            get {
                return ResourceManager.GetString("s97202001", resourceCulture);
            }
        }
        
        public static string s97202002 {
            get {
                return ResourceManager.GetString("s97202002", resourceCulture);
            }
        }
        
        public static string s97202003 {
            get {
                return ResourceManager.GetString("s97202003", resourceCulture);
            }
        }
        
        public static string s97202004 {
            get {
                return ResourceManager.GetString("s97202004", resourceCulture);
            }
        }
        
        public static string s97202005 {
            get {
                return ResourceManager.GetString("s97202005", resourceCulture);
            }
        }
        
        public static string s97202006 {
            get {
                return ResourceManager.GetString("s97202006", resourceCulture);
            }
        }
        
        /// <summary>
        /// The s97208 group is the largest numeric group here. Every member is still a plain
        /// lookup, with no shared state apart from ResourceManager and resourceCulture.
        /// </summary>
        public static string s97208000 {
            get {
                return ResourceManager.GetString("s97208000", resourceCulture);
            }
        }
        
        public static string s97208001 {
            get {
                return ResourceManager.GetString("s97208001", resourceCulture);
            }
        }
        
        public static string s97208002 {
            get {
                return ResourceManager.GetString("s97208002", resourceCulture);
            }
        }
        
        public static string s97208003 {
            get {
                return ResourceManager.GetString("s97208003", resourceCulture);
            }
        }
        
        public static string s97208004 {
            get {
                return ResourceManager.GetString("s97208004", resourceCulture);
            }
        }
        
        public static string s97208005 {
            get {
                return ResourceManager.GetString("s97208005", resourceCulture);
            }
        }
        
        public static string s97208006 {
            get {
                return ResourceManager.GetString("s97208006", resourceCulture);
            }
        }
        
        public static string s97208007 {
            get {
                return ResourceManager.GetString("s97208007", resourceCulture);
            }
        }
        
        public static string s97208008 {
            get {
                return ResourceManager.GetString("s97208008", resourceCulture);
            }
        }
        
        public static string s97208009 {
            get {
                return ResourceManager.GetString("s97208009", resourceCulture);
            }
        }
        
        public static string s97208010 {
            get {
                return ResourceManager.GetString("s97208010", resourceCulture);
            }
        }
        
        public static string s97208011 {
            get {
                return ResourceManager.GetString("s97208011", resourceCulture);
            }
        }
        
        /// <summary>
        /// A caller cannot reach a key by computing its number; it has to read the named property
        /// whose getter holds that literal.
        /// </summary>
        public static string s97208013 {
            get {
                return ResourceManager.GetString("s97208013", resourceCulture);
            }
        }
        
        public static string s97208014 {
            get {
                return ResourceManager.GetString("s97208014", resourceCulture);
            }
        }
        
        public static string s97208015 {
            get {
                return ResourceManager.GetString("s97208015", resourceCulture);
            }
        }
        
        public static string s97208016 {
            get {
                return ResourceManager.GetString("s97208016", resourceCulture);
            }
        }
        
        public static string s97208017 {
            get {
                return ResourceManager.GetString("s97208017", resourceCulture);
            }
        }
        
        public static string s97208018 {
            get {
                return ResourceManager.GetString("s97208018", resourceCulture);
            }
        }
        
        public static string s97208019 {
            get {
                return ResourceManager.GetString("s97208019", resourceCulture);
            }
        }
        
        public static string s97208020 {
            get {
                return ResourceManager.GetString("s97208020", resourceCulture);
            }
        }
        
        public static string s97208021 {
            get {
                return ResourceManager.GetString("s97208021", resourceCulture);
            }
        }
        
        public static string s97208023 {
            get {
                return ResourceManager.GetString("s97208023", resourceCulture);
            }
        }
        
        /// <summary>
        /// The s97214 and s97215 properties are separate keys. Reading one never triggers a lookup
        /// of another.
        /// </summary>
        public static string s97214000 {
            get {
                return ResourceManager.GetString("s97214000", resourceCulture);
            }
        }
        
        public static string s97215000 {
            get {
                return ResourceManager.GetString("s97215000", resourceCulture);
            }
        }
        
        public static string s97215001 {
            get {
                return ResourceManager.GetString("s97215001", resourceCulture);
            }
        }
        
        public static string s97215002 {
            get {
                return ResourceManager.GetString("s97215002", resourceCulture);
            }
        }
        
        public static string s97215003 {
            get {
                return ResourceManager.GetString("s97215003", resourceCulture);
            }
        }
        
        public static string s97215004 {
            get {
                return ResourceManager.GetString("s97215004", resourceCulture);
            }
        }
        
        public static string s97234000 {
            get {
                return ResourceManager.GetString("s97234000", resourceCulture);
            }
        }
        
        public static string s97289001 {
            get {
                return ResourceManager.GetString("s97289001", resourceCulture);
            }
        }
        
        public static string s97299001 {
            get {
                return ResourceManager.GetString("s97299001", resourceCulture);
            }
        }
        
        public static string s97306001 {
            get {
                return ResourceManager.GetString("s97306001", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three s97380 properties each perform their own lookup per read. Reading all three
        /// costs three GetString calls.
        /// </summary>
        public static string s97380001 {
            get {
                return ResourceManager.GetString("s97380001", resourceCulture);
            }
        }
        
        public static string s97380002 {
            get {
                return ResourceManager.GetString("s97380002", resourceCulture);
            }
        }
        
        public static string s97380003 {
            get {
                return ResourceManager.GetString("s97380003", resourceCulture);
            }
        }
        
        public static string s97398001 {
            get {
                return ResourceManager.GetString("s97398001", resourceCulture);
            }
        }
        
        public static string s97398002 {
            get {
                return ResourceManager.GetString("s97398002", resourceCulture);
            }
        }
        
        public static string s97398003 {
            get {
                return ResourceManager.GetString("s97398003", resourceCulture);
            }
        }
        
        public static string s97508001 {
            get {
                return ResourceManager.GetString("s97508001", resourceCulture);
            }
        }
        
        public static string s97524001 {
            get {
                return ResourceManager.GetString("s97524001", resourceCulture);
            }
        }
        
        public static string s97532001 {
            get {
                return ResourceManager.GetString("s97532001", resourceCulture);
            }
        }
        
        public static string s97576001 {
            get {
                return ResourceManager.GetString("s97576001", resourceCulture);
            }
        }
        
        public static string s97582001 {
            get {
                return ResourceManager.GetString("s97582001", resourceCulture);
            }
        }
        
        public static string s97582002 {
            get {
                return ResourceManager.GetString("s97582002", resourceCulture);
            }
        }
        
        public static string s97665001 {
            get {
                return ResourceManager.GetString("s97665001", resourceCulture);
            }
        }
        
        public static string s97705001 {
            get {
                return ResourceManager.GetString("s97705001", resourceCulture);
            }
        }
        
        /// <summary>
        /// The s97707 group follows the same single-key pattern.
        /// </summary>
        public static string s97707001 {
            get {
                return ResourceManager.GetString("s97707001", resourceCulture);
            }
        }
        
        public static string s97707002 {
            get {
                return ResourceManager.GetString("s97707002", resourceCulture);
            }
        }
        
        public static string s97707003 {
            get {
                return ResourceManager.GetString("s97707003", resourceCulture);
            }
        }
        
        public static string s97707004 {
            get {
                return ResourceManager.GetString("s97707004", resourceCulture);
            }
        }
        
        /// <summary>
        /// The six s97746 properties each map to their own literal and are independent of one
        /// another.
        /// </summary>
        public static string s97746001 {
            get {
                return ResourceManager.GetString("s97746001", resourceCulture);
            }
        }
        
        public static string s97746002 {
            get {
                return ResourceManager.GetString("s97746002", resourceCulture);
            }
        }
        
        public static string s97746003 {
            get {
                return ResourceManager.GetString("s97746003", resourceCulture);
            }
        }
        
        public static string s97746004 {
            get {
                return ResourceManager.GetString("s97746004", resourceCulture);
            }
        }
        
        public static string s97746005 {
            get {
                return ResourceManager.GetString("s97746005", resourceCulture);
            }
        }
        
        public static string s97746006 {
            get {
                return ResourceManager.GetString("s97746006", resourceCulture);
            }
        }
        
        /// <summary>
        /// The s97768 group is the last numeric group. As elsewhere, each property resolves only
        /// the key written in its getter.
        /// </summary>
        public static string s97768001 {
            get {
                return ResourceManager.GetString("s97768001", resourceCulture);
            }
        }
        
        public static string s97768002 {
            get {
                return ResourceManager.GetString("s97768002", resourceCulture);
            }
        }
        
        public static string s97768003 {
            get {
                return ResourceManager.GetString("s97768003", resourceCulture);
            }
        }
        
        public static string s97768004 {
            get {
                return ResourceManager.GetString("s97768004", resourceCulture);
            }
        }
        
        public static string s97768005 {
            get {
                return ResourceManager.GetString("s97768005", resourceCulture);
            }
        }
        
        public static string s97768009 {
            get {
                return ResourceManager.GetString("s97768009", resourceCulture);
            }
        }
        
        public static string s97768010 {
            get {
                return ResourceManager.GetString("s97768010", resourceCulture);
            }
        }
        
        public static string s97768011 {
            get {
                return ResourceManager.GetString("s97768011", resourceCulture);
            }
        }
        
        public static string s97768012 {
            get {
                return ResourceManager.GetString("s97768012", resourceCulture);
            }
        }
        
        public static string s97768013 {
            get {
                return ResourceManager.GetString("s97768013", resourceCulture);
            }
        }
        
        public static string s97768014 {
            get {
                return ResourceManager.GetString("s97768014", resourceCulture);
            }
        }
        
        public static string s97768015 {
            get {
                return ResourceManager.GetString("s97768015", resourceCulture);
            }
        }
        
        public static string s97768016 {
            get {
                return ResourceManager.GetString("s97768016", resourceCulture);
            }
        }
        
        public static string s97768019 {
            get {
                return ResourceManager.GetString("s97768019", resourceCulture);
            }
        }
        
        public static string s97768020 {
            get {
                return ResourceManager.GetString("s97768020", resourceCulture);
            }
        }
        
        public static string s97768021 {
            get {
                return ResourceManager.GetString("s97768021", resourceCulture);
            }
        }
        
        public static string s97768022 {
            get {
                return ResourceManager.GetString("s97768022", resourceCulture);
            }
        }
        
        public static string s97768023 {
            get {
                return ResourceManager.GetString("s97768023", resourceCulture);
            }
        }
        
        public static string s97768024 {
            get {
                return ResourceManager.GetString("s97768024", resourceCulture);
            }
        }
        
        public static string s97768025 {
            get {
                return ResourceManager.GetString("s97768025", resourceCulture);
            }
        }
        
        public static string s97768026 {
            get {
                return ResourceManager.GetString("s97768026", resourceCulture);
            }
        }
        
        public static string s97768027 {
            get {
                return ResourceManager.GetString("s97768027", resourceCulture);
            }
        }
        
        public static string s97768028 {
            get {
                return ResourceManager.GetString("s97768028", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the keys are words rather than numbers. The lookup is the same, so which kind
        /// of name is used makes no difference to how the value is fetched.
        /// </summary>
        public static string sABCSort {
            get {
                return ResourceManager.GetString("sABCSort", resourceCulture);
            }
        }
        
        public static string sAbout {
            get {
                return ResourceManager.GetString("sAbout", resourceCulture);
            }
        }
        
        public static string sAbsolute {
            get {
                return ResourceManager.GetString("sAbsolute", resourceCulture);
            }
        }
        
        public static string sAbsolutePosition {
            get {
                return ResourceManager.GetString("sAbsolutePosition", resourceCulture);
            }
        }
        
        public static string sAccept {
            get {
                return ResourceManager.GetString("sAccept", resourceCulture);
            }
        }
        
        public static string sAction {
            get {
                return ResourceManager.GetString("sAction", resourceCulture);
            }
        }
        
        public static string sActivate {
            get {
                return ResourceManager.GetString("sActivate", resourceCulture);
            }
        }
        
        public static string sActive {
            get {
                return ResourceManager.GetString("sActive", resourceCulture);
            }
        }
        
        public static string sActiveToolpath {
            get {
                return ResourceManager.GetString("sActiveToolpath", resourceCulture);
            }
        }
        
        public static string sActiveWindow {
            get {
                return ResourceManager.GetString("sActiveWindow", resourceCulture);
            }
        }
        
        public static string sActiveWorkplane {
            get {
                return ResourceManager.GetString("sActiveWorkplane", resourceCulture);
            }
        }
        
        /// <summary>
        /// sActiveWorkplaneAmp is a different key from sActiveWorkplane, and the two are looked up
        /// separately. Editing the resource entry of one leaves the other's returned text
        /// unchanged.
        /// </summary>
        public static string sActiveWorkplaneAmp {
            get {
                return ResourceManager.GetString("sActiveWorkplaneAmp", resourceCulture);
            }
        }
        
        /// <summary>
        /// sAdd and the sAdd-prefixed properties below are unrelated lookups. The shared prefix in
        /// the property names plays no part in resolving values.
        /// </summary>
        public static string sAdd {
            get {
                return ResourceManager.GetString("sAdd", resourceCulture);
            }
        }
        
        public static string sAddCldataFile {
            get {
                return ResourceManager.GetString("sAddCldataFile", resourceCulture);
            }
        }
        
        public static string sAddCldataFiles {
            get {
                return ResourceManager.GetString("sAddCldataFiles", resourceCulture);
            }
        }
        
        public static string sAddCldataFolder {
            get {
                return ResourceManager.GetString("sAddCldataFolder", resourceCulture);
            }
        }
        
        public static string sAddColumnFor {
            get {
                return ResourceManager.GetString("sAddColumnFor", resourceCulture);
            }
        }
        
        public static string sAddHelpImage {
            get {
                return ResourceManager.GetString("sAddHelpImage", resourceCulture);
            }
        }
        
        public static string sAddParameter {
            get {
                return ResourceManager.GetString("sAddParameter", resourceCulture);
            }
        }
        
        public static string sAddText {
            get {
                return ResourceManager.GetString("sAddText", resourceCulture);
            }
        }
        
        public static string sAdjustmentMoveForAxialReset {
            get {
                return ResourceManager.GetString("sAdjustmentMoveForAxialReset", resourceCulture);
            }
        }
        
        public static string sAdvanced {
            get {
                return ResourceManager.GetString("sAdvanced", resourceCulture);
            }
        }
        
        public static string sAfterToolChange {
            get {
                return ResourceManager.GetString("sAfterToolChange", resourceCulture);
            }
        }
        
        public static string sAlignment {
            get {
                return ResourceManager.GetString("sAlignment", resourceCulture);
            }
        }
        
        public static string sAllData {
            get {
                return ResourceManager.GetString("sAllData", resourceCulture);
            }
        }
        
        public static string sAllowChange {
            get {
                return ResourceManager.GetString("sAllowChange", resourceCulture);
            }
        }
        
        public static string sAllowRepeatedToolChange {
            get {
                return ResourceManager.GetString("sAllowRepeatedToolChange", resourceCulture);
            }
        }
        
        public static string sAlways {
            get {
                return ResourceManager.GetString("sAlways", resourceCulture);
            }
        }
        
        /// <summary>
        /// sAlways and sAlwaysAmp, like sAlwaysPrefix and sAlwaysPrefixAmp below, are four
        /// independent keys, so each one's text comes from its own resource entry.
        /// </summary>
        public static string sAlwaysAmp {
            get {
                return ResourceManager.GetString("sAlwaysAmp", resourceCulture);
            }
        }
        
        public static string sAlwaysPrefix {
            get {
                return ResourceManager.GetString("sAlwaysPrefix", resourceCulture);
            }
        }
        
        public static string sAlwaysPrefixAmp {
            get {
                return ResourceManager.GetString("sAlwaysPrefixAmp", resourceCulture);
            }
        }
        
        public static string sAngle {
            get {
                return ResourceManager.GetString("sAngle", resourceCulture);
            }
        }
        
        /// <summary>
        /// sAngleRollOver and its suffixed variants below are separate keys. Their literals include
        /// underscores, and the lookup uses each literal exactly as written.
        /// </summary>
        public static string sAngleRollOver {
            get {
                return ResourceManager.GetString("sAngleRollOver", resourceCulture);
            }
        }
        
        /// <summary>
        /// The variant is chosen only by which property the caller reads. No argument is passed, so
        /// the getter never picks between rollover texts itself.
        /// </summary>
        public static string sAngleRollOver0_360 {
            get {
                return ResourceManager.GetString("sAngleRollOver0_360", resourceCulture);
            }
        }
        
        public static string sAngleRollOver180_180 {
            get {
                return ResourceManager.GetString("sAngleRollOver180_180", resourceCulture);
            }
        }
        
        public static string sAngleRollOver360_0 {
            get {
                return ResourceManager.GetString("sAngleRollOver360_0", resourceCulture);
            }
        }
        
        public static string sAngleRollOver360_360 {
            get {
                return ResourceManager.GetString("sAngleRollOver360_360", resourceCulture);
            }
        }
        
        /// <summary>
        /// sAngleRollOverDescription is fetched by its own key, independent of the rollover option
        /// texts around it.
        /// </summary>
        public static string sAngleRollOverDescription {
            get {
                return ResourceManager.GetString("sAngleRollOverDescription", resourceCulture);
            }
        }
        
        public static string sAngleRollOverOff {
            get {
                return ResourceManager.GetString("sAngleRollOverOff", resourceCulture);
            }
        }
        
        public static string sAngleStyle {
            get {
                return ResourceManager.GetString("sAngleStyle", resourceCulture);
            }
        }
        
        public static string sAngular {
            get {
                return ResourceManager.GetString("sAngular", resourceCulture);
            }
        }
        
        public static string sAngularPl {
            get {
                return ResourceManager.GetString("sAngularPl", resourceCulture);
            }
        }
        
        public static string sANSIEIARS274D {
            get {
                return ResourceManager.GetString("sANSIEIARS274D", resourceCulture);
            }
        }
        
        public static string sApplication {
            get {
                return ResourceManager.GetString("sApplication", resourceCulture);
            }
        }
        
        public static string sArc {
            get {
                return ResourceManager.GetString("sArc", resourceCulture);
            }
        }
        
        public static string sArcAngleStyle {
            get {
                return ResourceManager.GetString("sArcAngleStyle", resourceCulture);
            }
        }
        
        public static string sArcConfiguration {
            get {
                return ResourceManager.GetString("sArcConfiguration", resourceCulture);
            }
        }
        
        public static string sArcPlanarTolerance {
            get {
                return ResourceManager.GetString("sArcPlanarTolerance", resourceCulture);
            }
        }
        
        public static string sArcsAndSplines {
            get {
                return ResourceManager.GetString("sArcsAndSplines", resourceCulture);
            }
        }
        
        public static string sArcSupport {
            get {
                return ResourceManager.GetString("sArcSupport", resourceCulture);
            }
        }
        
        public static string sAscending {
            get {
                return ResourceManager.GetString("sAscending", resourceCulture);
            }
        }
        
        public static string sAsInFormat {
            get {
                return ResourceManager.GetString("sAsInFormat", resourceCulture);
            }
        }
        
        /// <summary>
        /// sAsInFormatAmp and sAsInFormat are separate lookups, following the same rule as the
        /// other Amp pairs in this class.
        /// </summary>
        public static string sAsInFormatAmp {
            get {
                return ResourceManager.GetString("sAsInFormatAmp", resourceCulture);
            }
        }
        
        public static string sAsInParameter {
            get {
                return ResourceManager.GetString("sAsInParameter", resourceCulture);
            }
        }
        
        public static string sAsOutputAngular {
            get {
                return ResourceManager.GetString("sAsOutputAngular", resourceCulture);
            }
        }
        
        public static string sAssignValuestoParameters {
            get {
                return ResourceManager.GetString("sAssignValuestoParameters", resourceCulture);
            }
        }
        
        public static string sAuthor {
            get {
                return ResourceManager.GetString("sAuthor", resourceCulture);
            }
        }
        
        public static string sAuto {
            get {
                return ResourceManager.GetString("sAuto", resourceCulture);
            }
        }
        
        public static string sAxes {
            get {
                return ResourceManager.GetString("sAxes", resourceCulture);
            }
        }
        
        public static string sBack {
            get {
                return ResourceManager.GetString("sBack", resourceCulture);
            }
        }
        
        public static string sBeforeAnyToolpath {
            get {
                return ResourceManager.GetString("sBeforeAnyToolpath", resourceCulture);
            }
        }
        
        public static string sBeforePure3Axis {
            get {
                return ResourceManager.GetString("sBeforePure3Axis", resourceCulture);
            }
        }
        
        public static string sBeforeToolChange {
            get {
                return ResourceManager.GetString("sBeforeToolChange", resourceCulture);
            }
        }
        
        public static string sBehaviour {
            get {
                return ResourceManager.GetString("sBehaviour", resourceCulture);
            }
        }
        
        public static string sBeyondFeedrate {
            get {
                return ResourceManager.GetString("sBeyondFeedrate", resourceCulture);
            }
        }
        
        public static string sBeyondSpindleSpeed {
            get {
                return ResourceManager.GetString("sBeyondSpindleSpeed", resourceCulture);
            }
        }
        
        public static string sBlock {
            get {
                return ResourceManager.GetString("sBlock", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned string comes from the resource lookup under resourceCulture, not from a
        /// constant in code. Callers building output from it get whatever the entry holds.
        /// </summary>
        public static string sBlockEndString {
            get {
                return ResourceManager.GetString("sBlockEndString", resourceCulture);
            }
        }
        
        public static string sBlockItems {
            get {
                return ResourceManager.GetString("sBlockItems", resourceCulture);
            }
        }
        
        /// <summary>
        /// sBlockItemsSeparator is also returned from the resource entry rather than fixed in code,
        /// so code that joins items with it depends on the entry's current text.
        /// </summary>
        public static string sBlockItemsSeparator {
            get {
                return ResourceManager.GetString("sBlockItemsSeparator", resourceCulture);
            }
        }
        
        public static string sBlockList {
            get {
                return ResourceManager.GetString("sBlockList", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two block-number properties, for nested text and for tables, are separate keys read
        /// independently.
        /// </summary>
        public static string sBlockNumberOutputForNestedText {
            get {
                return ResourceManager.GetString("sBlockNumberOutputForNestedText", resourceCulture);
            }
        }
        
        public static string sBlockNumberOutputForTables {
            get {
                return ResourceManager.GetString("sBlockNumberOutputForTables", resourceCulture);
            }
        }
        
        public static string sBlockNumberValue {
            get {
                return ResourceManager.GetString("sBlockNumberValue", resourceCulture);
            }
        }
        
        public static string sBlockProperties {
            get {
                return ResourceManager.GetString("sBlockProperties", resourceCulture);
            }
        }
        
        public static string sBlocks {
            get {
                return ResourceManager.GetString("sBlocks", resourceCulture);
            }
        }
        
        public static string sBoundBlock {
            get {
                return ResourceManager.GetString("sBoundBlock", resourceCulture);
            }
        }
        
        public static string sBrowse {
            get {
                return ResourceManager.GetString("sBrowse", resourceCulture);
            }
        }
        
        public static string sBypassLinearAxisOvertavelChecks {
            get {
                return ResourceManager.GetString("sBypassLinearAxisOvertavelChecks", resourceCulture);
            }
        }
        
        public static string sByPoint {
            get {
                return ResourceManager.GetString("sByPoint", resourceCulture);
            }
        }
        
        public static string sByToolAxis {
            get {
                return ResourceManager.GetString("sByToolAxis", resourceCulture);
            }
        }
        
        /// <summary>
        /// sByToolAxisAndPoint is its own key and is not built by combining sByToolAxis and
        /// sByPoint; each of the three has its own entry.
        /// </summary>
        public static string sByToolAxisAndPoint {
            get {
                return ResourceManager.GetString("sByToolAxisAndPoint", resourceCulture);
            }
        }
        
        public static string sCADOutputWorkplaneAmp {
            get {
                return ResourceManager.GetString("sCADOutputWorkplaneAmp", resourceCulture);
            }
        }
        
        public static string sCADWorkplane {
            get {
                return ResourceManager.GetString("sCADWorkplane", resourceCulture);
            }
        }
        
        public static string sCalculation {
            get {
                return ResourceManager.GetString("sCalculation", resourceCulture);
            }
        }
        
        public static string sCalculationMethod {
            get {
                return ResourceManager.GetString("sCalculationMethod", resourceCulture);
            }
        }
        
        public static string sCancel {
            get {
                return ResourceManager.GetString("sCancel", resourceCulture);
            }
        }
        
        public static string sCannedCycles {
            get {
                return ResourceManager.GetString("sCannedCycles", resourceCulture);
            }
        }
        
        public static string sCaption {
            get {
                return ResourceManager.GetString("sCaption", resourceCulture);
            }
        }
        
        public static string sCategories {
            get {
                return ResourceManager.GetString("sCategories", resourceCulture);
            }
        }
        
        public static string sCheck {
            get {
                return ResourceManager.GetString("sCheck", resourceCulture);
            }
        }
        
        public static string sCheckAll {
            get {
                return ResourceManager.GetString("sCheckAll", resourceCulture);
            }
        }
        
        public static string sCLDataFile {
            get {
                return ResourceManager.GetString("sCLDataFile", resourceCulture);
            }
        }
        
        public static string sCLDataFolder {
            get {
                return ResourceManager.GetString("sCLDataFolder", resourceCulture);
            }
        }
        
        public static string sCldataNotExist {
            get {
                return ResourceManager.GetString("sCldataNotExist", resourceCulture);
            }
        }
        
        public static string sCLDATAOutputWorkplane {
            get {
                return ResourceManager.GetString("sCLDATAOutputWorkplane", resourceCulture);
            }
        }
        
        /// <summary>
        /// sCLDATAOutputWorkplaneAmp and sCLDATAOutputWorkplane are separate lookups, like the
        /// other Amp pairs here.
        /// </summary>
        public static string sCLDATAOutputWorkplaneAmp {
            get {
                return ResourceManager.GetString("sCLDATAOutputWorkplaneAmp", resourceCulture);
            }
        }
        
        public static string sClear {
            get {
                return ResourceManager.GetString("sClear", resourceCulture);
            }
        }
        
        public static string sClose {
            get {
                return ResourceManager.GetString("sClose", resourceCulture);
            }
        }
        
        public static string sCloseActive {
            get {
                return ResourceManager.GetString("sCloseActive", resourceCulture);
            }
        }
        
        public static string sCloseAll {
            get {
                return ResourceManager.GetString("sCloseAll", resourceCulture);
            }
        }
        
        /// <summary>
        /// The close-related properties are independent lookups. Which text a caller gets depends
        /// only on the property it reads.
        /// </summary>
        public static string sCloseAllButActive {
            get {
                return ResourceManager.GetString("sCloseAllButActive", resourceCulture);
            }
        }
        
        public static string sCloseAllButThis {
            get {
                return ResourceManager.GetString("sCloseAllButThis", resourceCulture);
            }
        }
        
        /// <summary>
        /// sColonSeparator returns the text of its resource entry for the current culture. A caller
        /// should use the returned value rather than assume a fixed character.
        /// </summary>
        public static string sColonSeparator {
            get {
                return ResourceManager.GetString("sColonSeparator", resourceCulture);
            }
        }
        
        public static string sColumn {
            get {
                return ResourceManager.GetString("sColumn", resourceCulture);
            }
        }
        
        /// <summary>
        /// The sComboItem properties are separate keys. The caller picks the entry by choosing
        /// which property to read, and no getter chooses between them.
        /// </summary>
        public static string sComboItemDefault {
            get {
                return ResourceManager.GetString("sComboItemDefault", resourceCulture);
            }
        }
        
        public static string sComboItemEdit {
            get {
                return ResourceManager.GetString("sComboItemEdit", resourceCulture);
            }
        }
        
        public static string sComboItemGoto {
            get {
                return ResourceManager.GetString("sComboItemGoto", resourceCulture);
            }
        }
        
        /// <summary>
        /// sComboItemNewFemale and sComboItemNewMale are two distinct keys, and the getters do no
        /// selection between them.
        /// </summary>
        public static string sComboItemNewFemale {
            get {
                return ResourceManager.GetString("sComboItemNewFemale", resourceCulture);
            }
        }
        
        public static string sComboItemNewMale {
            get {
                return ResourceManager.GetString("sComboItemNewMale", resourceCulture);
            }
        }
        
        public static string sComboItemNone {
            get {
                return ResourceManager.GetString("sComboItemNone", resourceCulture);
            }
        }
        
        public static string sComboItemView {
            get {
                return ResourceManager.GetString("sComboItemView", resourceCulture);
            }
        }
        
        public static string sCommand {
            get {
                return ResourceManager.GetString("sCommand", resourceCulture);
            }
        }
        
        public static string sCommandIsInactive {
            get {
                return ResourceManager.GetString("sCommandIsInactive", resourceCulture);
            }
        }
        
        public static string sCommandLogger {
            get {
                return ResourceManager.GetString("sCommandLogger", resourceCulture);
            }
        }
        
        public static string sCommands {
            get {
                return ResourceManager.GetString("sCommands", resourceCulture);
            }
        }
        
        /// <summary>
        /// sCommentEnd and sCommentStart, below, are fetched independently. Nothing here keeps the
        /// two values consistent with each other.
        /// </summary>
        public static string sCommentEnd {
            get {
                return ResourceManager.GetString("sCommentEnd", resourceCulture);
            }
        }
        
        public static string sCommentStart {
            get {
                return ResourceManager.GetString("sCommentStart", resourceCulture);
            }
        }
        
        public static string sCommentTextCase {
            get {
                return ResourceManager.GetString("sCommentTextCase", resourceCulture);
            }
        }
        
        public static string sCompare {
            get {
                return ResourceManager.GetString("sCompare", resourceCulture);
            }
        }
        
        /// <summary>
        /// The five sCondition properties are independent lookups, and none derives its text from
        /// another.
        /// </summary>
        public static string sConditionElse {
            get {
                return ResourceManager.GetString("sConditionElse", resourceCulture);
            }
        }
        
        public static string sConditionElseIf {
            get {
                return ResourceManager.GetString("sConditionElseIf", resourceCulture);
            }
        }
        
        public static string sConditionEndIf {
            get {
                return ResourceManager.GetString("sConditionEndIf", resourceCulture);
            }
        }
        
        public static string sConditionIf {
            get {
                return ResourceManager.GetString("sConditionIf", resourceCulture);
            }
        }
        
        public static string sConditionIfEndIf {
            get {
                return ResourceManager.GetString("sConditionIfEndIf", resourceCulture);
            }
        }
        
        public static string sConfigFrom {
            get {
                return ResourceManager.GetString("sConfigFrom", resourceCulture);
            }
        }
        
        public static string sConfiguration {
            get {
                return ResourceManager.GetString("sConfiguration", resourceCulture);
            }
        }
        
        public static string sConfirmPassword {
            get {
                return ResourceManager.GetString("sConfirmPassword", resourceCulture);
            }
        }
        
        public static string sContinue {
            get {
                return ResourceManager.GetString("sContinue", resourceCulture);
            }
        }
        
        public static string sController {
            get {
                return ResourceManager.GetString("sController", resourceCulture);
            }
        }
        
        /// <summary>
        /// sControllerManufacturer and sControllerSeries are separate keys that follow the same
        /// fresh lookup on every read.
        /// </summary>
        public static string sControllerManufacturer {
            get {
                return ResourceManager.GetString("sControllerManufacturer", resourceCulture);
            }
        }
        
        public static string sControllerSeries {
            get {
                return ResourceManager.GetString("sControllerSeries", resourceCulture);
            }
        }
        
        public static string sControllerSwitches {
            get {
                return ResourceManager.GetString("sControllerSwitches", resourceCulture);
            }
        }
        
        public static string sConvention {
            get {
                return ResourceManager.GetString("sConvention", resourceCulture);
            }
        }
        
        public static string sCoordinatesControl {
            get {
                return ResourceManager.GetString("sCoordinatesControl", resourceCulture);
            }
        }
        
        public static string sCopy {
            get {
                return ResourceManager.GetString("sCopy", resourceCulture);
            }
        }
        
        public static string sCopyText {
            get {
                return ResourceManager.GetString("sCopyText", resourceCulture);
            }
        }
        
        /// <summary>
        /// sCorruptBlockItemWarning is a plain text lookup, and reading it has no effect beyond
        /// calling GetString.
        /// </summary>
        public static string sCorruptBlockItemWarning {
            get {
                return ResourceManager.GetString("sCorruptBlockItemWarning", resourceCulture);
            }
        }
        
        public static string sCounter {
            get {
                return ResourceManager.GetString("sCounter", resourceCulture);
            }
        }
        
        public static string sCreated {
            get {
                return ResourceManager.GetString("sCreated", resourceCulture);
            }
        }
        
        /// <summary>
        /// sCreatedBy is looked up separately from sCreated, so the two texts can be edited
        /// independently in the resources.
        /// </summary>
        public static string sCreatedBy {
            get {
                return ResourceManager.GetString("sCreatedBy", resourceCulture);
            }
        }
    }
}
