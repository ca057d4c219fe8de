namespace Veltelio.Postprocessor.CommonResources.Properties {
    public partial class Strings {
        
        public static string sNo {
            get {
                return ResourceManager.GetString("sNo", resourceCulture);
            }
        }
        
        public static string sNoBackup {
            get {
                return ResourceManager.GetString("sNoBackup", resourceCulture);
            }
        }
        
        public static string sNoErrorsFound {
            get {
                return ResourceManager.GetString("sNoErrorsFound", resourceCulture);
            }
        }
        
        public static string sNoForAll {
            get {
                return ResourceManager.GetString("sNoForAll", resourceCulture);
            }
        }
        
        public static string sNone {
            get {
                return ResourceManager.GetString("sNone", resourceCulture);
            }
        }
        
        public static string sNotChanged {
            get {
                return ResourceManager.GetString("sNotChanged", resourceCulture);
            }
        }
        
        public static string sNotes {
            get {
                return ResourceManager.GetString("sNotes", resourceCulture);
            }
        }
        
        public static string sNotesDescParam {
            get {
                return ResourceManager.GetString("sNotesDescParam", resourceCulture);
            }
        }
        
        public static string sNoToolChange {
            get {
                return ResourceManager.GetString("sNoToolChange", resourceCulture);
            }
        }
        
        public static string sNotRecommended {
            get {
                return ResourceManager.GetString("sNotRecommended", resourceCulture);
            }
        }
        
        public static string sNull {
            get {
                return ResourceManager.GetString("sNull", resourceCulture);
            }
        }
        
        public static string sNumberOfBlocks {
            get {
                return ResourceManager.GetString("sNumberOfBlocks", resourceCulture);
            }
        }
        
        public static string sNumberOfStartBlock {
            get {
                return ResourceManager.GetString("sNumberOfStartBlock", resourceCulture);
            }
        }
        
        public static string sNumeric {
            get {
                return ResourceManager.GetString("sNumeric", resourceCulture);
            }
        }
        
        public static string sOff {
            get {
                return ResourceManager.GetString("sOff", resourceCulture);
            }
        }
        
        public static string sOK {
            get {
                return ResourceManager.GetString("sOK", resourceCulture);
            }
        }
        
        public static string sOn {
            get {
                return ResourceManager.GetString("sOn", resourceCulture);
            }
        }
        
        public static string sOnAfterPostprocessing {
            get {
                return ResourceManager.GetString("sOnAfterPostprocessing", resourceCulture);
            }
        }
        
        public static string sOnAfterPostprocessingDescription {
            get {
                return ResourceManager.GetString("sOnAfterPostprocessingDescription", resourceCulture);
            }
        }
        
        public static string sOnBeforePostprocessing {
            get {
                return ResourceManager.GetString("sOnBeforePostprocessing", resourceCulture);
            }
        }
        
        public static string sOnBeforePostprocessingDescription {
            get {
                return ResourceManager.GetString("sOnBeforePostprocessingDescription", resourceCulture);
            }
        }
        
        public static string sOpen {
            get {
                return ResourceManager.GetString("sOpen", resourceCulture);
            }
        }
        
        public static string sOpenAsText {
            get {
                return ResourceManager.GetString("sOpenAsText", resourceCulture);
            }
        }
        
        public static string sOpenElement {
            get {
                return ResourceManager.GetString("sOpenElement", resourceCulture);
            }
        }
        
        public static string sOpenElementBy {
            get {
                return ResourceManager.GetString("sOpenElementBy", resourceCulture);
            }
        }
        
        public static string sOpenElementIn {
            get {
                return ResourceManager.GetString("sOpenElementIn", resourceCulture);
            }
        }
        
        public static string sOpenFolder {
            get {
                return ResourceManager.GetString("sOpenFolder", resourceCulture);
            }
        }
        
        public static string sOpenHelpDocument {
            get {
                return ResourceManager.GetString("sOpenHelpDocument", resourceCulture);
            }
        }
        
        public static string sOpenInEditor {
            get {
                return ResourceManager.GetString("sOpenInEditor", resourceCulture);
            }
        }
        
        public static string sOpenInTheNewWindow {
            get {
                return ResourceManager.GetString("sOpenInTheNewWindow", resourceCulture);
            }
        }
        
        public static string sOpenLeftFile {
            get {
                return ResourceManager.GetString("sOpenLeftFile", resourceCulture);
            }
        }
        
        public static string sOpenNewWindow {
            get {
                return ResourceManager.GetString("sOpenNewWindow", resourceCulture);
            }
        }
        
        public static string sOpenOptionFile {
            get {
                return ResourceManager.GetString("sOpenOptionFile", resourceCulture);
            }
        }
        
        public static string sOpenRightFile {
            get {
                return ResourceManager.GetString("sOpenRightFile", resourceCulture);
            }
        }
        
        public static string sOpenSession {
            get {
                return ResourceManager.GetString("sOpenSession", resourceCulture);
            }
        }
        
        public static string sOptFileCreated {
            get {
                return ResourceManager.GetString("sOptFileCreated", resourceCulture);
            }
        }
        
        public static string sOptFileExported {
            get {
                return ResourceManager.GetString("sOptFileExported", resourceCulture);
            }
        }
        
        public static string sOptFileImported {
            get {
                return ResourceManager.GetString("sOptFileImported", resourceCulture);
            }
        }
        
        public static string sOptFileLoaded {
            get {
                return ResourceManager.GetString("sOptFileLoaded", resourceCulture);
            }
        }
        
        public static string sOptFileNotExist {
            get {
                return ResourceManager.GetString("sOptFileNotExist", resourceCulture);
            }
        }
        
        public static string sOptFileSaved {
            get {
                return ResourceManager.GetString("sOptFileSaved", resourceCulture);
            }
        }
        
        public static string sOptFileSetting {
            get {
                return ResourceManager.GetString("sOptFileSetting", resourceCulture);
            }
        }
        
        public static string sOptionFile {
            get {
                return ResourceManager.GetString("sOptionFile", resourceCulture);
            }
        }
        
        public static string sOptionFileAngularUnits {
            get {
                return ResourceManager.GetString("sOptionFileAngularUnits", resourceCulture);
            }
        }
        
        public static string sOptionFileInfo {
            get {
                return ResourceManager.GetString("sOptionFileInfo", resourceCulture);
            }
        }
        
        public static string sOptionFileInformation {
            get {
                return ResourceManager.GetString("sOptionFileInformation", resourceCulture);
            }
        }
        
        public static string sOptionFileLinearUnits {
            get {
                return ResourceManager.GetString("sOptionFileLinearUnits", resourceCulture);
            }
        }
        
        public static string sOptionFileReport {
            get {
                return ResourceManager.GetString("sOptionFileReport", resourceCulture);
            }
        }
        
        public static string sOptionFileSettings {
            get {
                return ResourceManager.GetString("sOptionFileSettings", resourceCulture);
            }
        }
        
        public static string sOutFileNotExist {
            get {
                return ResourceManager.GetString("sOutFileNotExist", resourceCulture);
            }
        }
        
        public static string sOutput {
            get {
                return ResourceManager.GetString("sOutput", resourceCulture);
            }
        }
        
        public static string sOutputByState {
            get {
                return ResourceManager.GetString("sOutputByState", resourceCulture);
            }
        }
        
        public static string sOutputCldataRecordInfo {
            get {
                return ResourceManager.GetString("sOutputCldataRecordInfo", resourceCulture);
            }
        }
        
        public static string sOutputFile {
            get {
                return ResourceManager.GetString("sOutputFile", resourceCulture);
            }
        }
        
        public static string sOutputFileWrittenTwice {
            get {
                return ResourceManager.GetString("sOutputFileWrittenTwice", resourceCulture);
            }
        }
        
        public static string sOutputHeading {
            get {
                return ResourceManager.GetString("sOutputHeading", resourceCulture);
            }
        }
        
        public static string sOutputMode {
            get {
                return ResourceManager.GetString("sOutputMode", resourceCulture);
            }
        }
        
        public static string sOutputNext {
            get {
                return ResourceManager.GetString("sOutputNext", resourceCulture);
            }
        }
        
        public static string sOutputNextAmp {
            get {
                return ResourceManager.GetString("sOutputNextAmp", resourceCulture);
            }
        }
        
        public static string sOutputOfBlockNumber {
            get {
                return ResourceManager.GetString("sOutputOfBlockNumber", resourceCulture);
            }
        }
        
        public static string sOutputTotal {
            get {
                return ResourceManager.GetString("sOutputTotal", resourceCulture);
            }
        }
        
        public static string sOutputToTape {
            get {
                return ResourceManager.GetString("sOutputToTape", resourceCulture);
            }
        }
        
        public static string sOutputToTapeAmp {
            get {
                return ResourceManager.GetString("sOutputToTapeAmp", resourceCulture);
            }
        }
        
        public static string sParameter {
            get {
                return ResourceManager.GetString("sParameter", resourceCulture);
            }
        }
        
        public static string sParameterIsNotInitialised {
            get {
                return ResourceManager.GetString("sParameterIsNotInitialised", resourceCulture);
            }
        }
        
        public static string sParameters {
            get {
                return ResourceManager.GetString("sParameters", resourceCulture);
            }
        }
        
        public static string sParametersMP {
            get {
                return ResourceManager.GetString("sParametersMP", resourceCulture);
            }
        }
        
        public static string sParametersStandard {
            get {
                return ResourceManager.GetString("sParametersStandard", resourceCulture);
            }
        }
        
        public static string sParametersUDP {
            get {
                return ResourceManager.GetString("sParametersUDP", resourceCulture);
            }
        }
        
        public static string sParametersUser {
            get {
                return ResourceManager.GetString("sParametersUser", resourceCulture);
            }
        }
        
        public static string sParametersValues {
            get {
                return ResourceManager.GetString("sParametersValues", resourceCulture);
            }
        }
        
        public static string sParameterValue {
            get {
                return ResourceManager.GetString("sParameterValue", resourceCulture);
            }
        }
        
        public static string sParseNCCode {
            get {
                return ResourceManager.GetString("sParseNCCode", resourceCulture);
            }
        }
        
        public static string sParseParameters {
            get {
                return ResourceManager.GetString("sParseParameters", resourceCulture);
            }
        }
        
        public static string sParsing {
            get {
                return ResourceManager.GetString("sParsing", resourceCulture);
            }
        }
        
        public static string sPartial {
            get {
                return ResourceManager.GetString("sPartial", resourceCulture);
            }
        }
        
        public static string sPassword {
            get {
                return ResourceManager.GetString("sPassword", resourceCulture);
            }
        }
        
        public static string sPaste {
            get {
                return ResourceManager.GetString("sPaste", resourceCulture);
            }
        }
        
        public static string sPasteWizard {
            get {
                return ResourceManager.GetString("sPasteWizard", resourceCulture);
            }
        }
        
        public static string sPercentageOfPlungeDistance {
            get {
                return ResourceManager.GetString("sPercentageOfPlungeDistance", resourceCulture);
            }
        }
        
        public static string sPerformance {
            get {
                return ResourceManager.GetString("sPerformance", resourceCulture);
            }
        }
        
        public static string sPlainTextImported {
            get {
                return ResourceManager.GetString("sPlainTextImported", resourceCulture);
            }
        }
        
        public static string sPlungeFeedRate {
            get {
                return ResourceManager.GetString("sPlungeFeedRate", resourceCulture);
            }
        }
        
        public static string sPoints {
            get {
                return ResourceManager.GetString("sPoints", resourceCulture);
            }
        }
        
        public static string sPosition {
            get {
                return ResourceManager.GetString("sPosition", resourceCulture);
            }
        }
        
        public static string sPositiveLink {
            get {
                return ResourceManager.GetString("sPositiveLink", resourceCulture);
            }
        }
        
        public static string sPostComparer {
            get {
                return ResourceManager.GetString("sPostComparer", resourceCulture);
            }
        }
        
        public static string sPostComparerColours {
            get {
                return ResourceManager.GetString("sPostComparerColours", resourceCulture);
            }
        }
        
        public static string sPostfix {
            get {
                return ResourceManager.GetString("sPostfix", resourceCulture);
            }
        }
        
        public static string sPostprocessingActionOnError {
            get {
                return ResourceManager.GetString("sPostprocessingActionOnError", resourceCulture);
            }
        }
        
        public static string sPostProcessor {
            get {
                return ResourceManager.GetString("sPostProcessor", resourceCulture);
            }
        }
        
        public static string sPostprocessorSettings {
            get {
                return ResourceManager.GetString("sPostprocessorSettings", resourceCulture);
            }
        }
        
        public static string sPrefix {
            get {
                return ResourceManager.GetString("sPrefix", resourceCulture);
            }
        }
        
        public static string sPrefixAlways {
            get {
                return ResourceManager.GetString("sPrefixAlways", resourceCulture);
            }
        }
        
        public static string sPreview {
            get {
                return ResourceManager.GetString("sPreview", resourceCulture);
            }
        }
        
        public static string sPreviewWindow {
            get {
                return ResourceManager.GetString("sPreviewWindow", resourceCulture);
            }
        }
        
        public static string sPrevious {
            get {
                return ResourceManager.GetString("sPrevious", resourceCulture);
            }
        }
        
        public static string sPrintPosition {
            get {
                return ResourceManager.GetString("sPrintPosition", resourceCulture);
            }
        }
        
        public static string sProbing {
            get {
                return ResourceManager.GetString("sProbing", resourceCulture);
            }
        }
        
        public static string sProbingSupport {
            get {
                return ResourceManager.GetString("sProbingSupport", resourceCulture);
            }
        }
        
        public static string sProcess {
            get {
                return ResourceManager.GetString("sProcess", resourceCulture);
            }
        }
        
        public static string sProcessAll {
            get {
                return ResourceManager.GetString("sProcessAll", resourceCulture);
            }
        }
        
        public static string sProcessAllInThisFolder {
            get {
                return ResourceManager.GetString("sProcessAllInThisFolder", resourceCulture);
            }
        }
        
        public static string sProcessAsDebug {
            get {
                return ResourceManager.GetString("sProcessAsDebug", resourceCulture);
            }
        }
        
        public static string sProcessDebugAll {
            get {
                return ResourceManager.GetString("sProcessDebugAll", resourceCulture);
            }
        }
        
        public static string sProcessDebugAllinThisFolder {
            get {
                return ResourceManager.GetString("sProcessDebugAllinThisFolder", resourceCulture);
            }
        }
        
        public static string sProductNameWithoutCompany {
            get {
                return ResourceManager.GetString("sProductNameWithoutCompany", resourceCulture);
            }
        }
        
        public static string sProductVersion {
            get {
                return ResourceManager.GetString("sProductVersion", resourceCulture);
            }
        }
        
        public static string sProfile {
            get {
                return ResourceManager.GetString("sProfile", resourceCulture);
            }
        }
        
        public static string sProgram {
            get {
                return ResourceManager.GetString("sProgram", resourceCulture);
            }
        }
        
        public static string sProgramCycle {
            get {
                return ResourceManager.GetString("sProgramCycle", resourceCulture);
            }
        }
        
        public static string sProgramGeneration {
            get {
                return ResourceManager.GetString("sProgramGeneration", resourceCulture);
            }
        }
        
        public static string sPromptDialog {
            get {
                return ResourceManager.GetString("sPromptDialog", resourceCulture);
            }
        }
        
        public static string sProperties {
            get {
                return ResourceManager.GetString("sProperties", resourceCulture);
            }
        }
        
        public static string sProtectConfigurationParameters {
            get {
                return ResourceManager.GetString("sProtectConfigurationParameters", resourceCulture);
            }
        }
        
        public static string sProtection {
            get {
                return ResourceManager.GetString("sProtection", resourceCulture);
            }
        }
        
        public static string sProtectionSettings {
            get {
                return ResourceManager.GetString("sProtectionSettings", resourceCulture);
            }
        }
        
        public static string sRadians {
            get {
                return ResourceManager.GetString("sRadians", resourceCulture);
            }
        }
        
        public static string sRecent {
            get {
                return ResourceManager.GetString("sRecent", resourceCulture);
            }
        }
        
        public static string sRecentCldataFile {
            get {
                return ResourceManager.GetString("sRecentCldataFile", resourceCulture);
            }
        }
        
        public static string sRecentLeft {
            get {
                return ResourceManager.GetString("sRecentLeft", resourceCulture);
            }
        }
        
        public static string sRecentOptionFile {
            get {
                return ResourceManager.GetString("sRecentOptionFile", resourceCulture);
            }
        }
        
        public static string sRecentRight {
            get {
                return ResourceManager.GetString("sRecentRight", resourceCulture);
            }
        }
        
        public static string sRecentSession {
            get {
                return ResourceManager.GetString("sRecentSession", resourceCulture);
            }
        }
        
        public static string sReconfigurationMode {
            get {
                return ResourceManager.GetString("sReconfigurationMode", resourceCulture);
            }
        }
        
        public static string sRedo {
            get {
                return ResourceManager.GetString("sRedo", resourceCulture);
            }
        }
        
        public static string sReEnterPassword {
            get {
                return ResourceManager.GetString("sReEnterPassword", resourceCulture);
            }
        }
        
        public static string sRelative {
            get {
                return ResourceManager.GetString("sRelative", resourceCulture);
            }
        }
        
        public static string sRemoveFolder {
            get {
                return ResourceManager.GetString("sRemoveFolder", resourceCulture);
            }
        }
        
        public static string sRemoveSplit {
            get {
                return ResourceManager.GetString("sRemoveSplit", resourceCulture);
            }
        }
        
        public static string sRename {
            get {
                return ResourceManager.GetString("sRename", resourceCulture);
            }
        }
        
        public static string sRepeatedLicence {
            get {
                return ResourceManager.GetString("sRepeatedLicence", resourceCulture);
            }
        }
        
        public static string sReplace {
            get {
                return ResourceManager.GetString("sReplace", resourceCulture);
            }
        }
        
        public static string sReplace_c {
            get {
                return ResourceManager.GetString("sReplace_c", resourceCulture);
            }
        }
        
        public static string sReplaceAll {
            get {
                return ResourceManager.GetString("sReplaceAll", resourceCulture);
            }
        }
        
        public static string sReplaceWith {
            get {
                return ResourceManager.GetString("sReplaceWith", resourceCulture);
            }
        }
        
        public static string sReplacingItems {
            get {
                return ResourceManager.GetString("sReplacingItems", resourceCulture);
            }
        }
        
        public static string sReProcess {
            get {
                return ResourceManager.GetString("sReProcess", resourceCulture);
            }
        }
        
        public static string sReProcessAll {
            get {
                return ResourceManager.GetString("sReProcessAll", resourceCulture);
            }
        }
        
        public static string sReProcessOnSourceModification {
            get {
                return ResourceManager.GetString("sReProcessOnSourceModification", resourceCulture);
            }
        }
        
        public static string sResetAxes {
            get {
                return ResourceManager.GetString("sResetAxes", resourceCulture);
            }
        }
        
        public static string sResetAxesBeforePure3Axis {
            get {
                return ResourceManager.GetString("sResetAxesBeforePure3Axis", resourceCulture);
            }
        }
        
        public static string sResetLayout {
            get {
                return ResourceManager.GetString("sResetLayout", resourceCulture);
            }
        }
        
        public static string sResetToDefault {
            get {
                return ResourceManager.GetString("sResetToDefault", resourceCulture);
            }
        }
        
        public static string sRestrictiveCoefficient {
            get {
                return ResourceManager.GetString("sRestrictiveCoefficient", resourceCulture);
            }
        }
        
        public static string sRetractAndReconfigure {
            get {
                return ResourceManager.GetString("sRetractAndReconfigure", resourceCulture);
            }
        }
        
        public static string sRetractFeedRate {
            get {
                return ResourceManager.GetString("sRetractFeedRate", resourceCulture);
            }
        }
        
        public static string sRetractReconfigure {
            get {
                return ResourceManager.GetString("sRetractReconfigure", resourceCulture);
            }
        }
        
        public static string sRevisionHistory {
            get {
                return ResourceManager.GetString("sRevisionHistory", resourceCulture);
            }
        }
        
        public static string sRight {
            get {
                return ResourceManager.GetString("sRight", resourceCulture);
            }
        }
        
        public static string sRotary {
            get {
                return ResourceManager.GetString("sRotary", resourceCulture);
            }
        }
        
        public static string sRotationForEachAxis {
            get {
                return ResourceManager.GetString("sRotationForEachAxis", resourceCulture);
            }
        }
        
        public static string sRotationsLimit {
            get {
                return ResourceManager.GetString("sRotationsLimit", resourceCulture);
            }
        }
        
        public static string sSatelliteNew {
            get {
                return ResourceManager.GetString("sSatelliteNew", resourceCulture);
            }
        }
        
        public static string sSatelliteOpen {
            get {
                return ResourceManager.GetString("sSatelliteOpen", resourceCulture);
            }
        }
        
        public static string sSave {
            get {
                return ResourceManager.GetString("sSave", resourceCulture);
            }
        }
        
        public static string sSaveAsCxm {
            get {
                return ResourceManager.GetString("sSaveAsCxm", resourceCulture);
            }
        }
        
        public static string sSaveAsLeftFile {
            get {
                return ResourceManager.GetString("sSaveAsLeftFile", resourceCulture);
            }
        }
        
        public static string sSaveAsRightFile {
            get {
                return ResourceManager.GetString("sSaveAsRightFile", resourceCulture);
            }
        }
        
        public static string sSaveHelpDocument {
            get {
                return ResourceManager.GetString("sSaveHelpDocument", resourceCulture);
            }
        }
        
        public static string sSaveLeftFile {
            get {
                return ResourceManager.GetString("sSaveLeftFile", resourceCulture);
            }
        }
        
        public static string sSaveOptionFile {
            get {
                return ResourceManager.GetString("sSaveOptionFile", resourceCulture);
            }
        }
        
        public static string sSaveOptionFileAs {
            get {
                return ResourceManager.GetString("sSaveOptionFileAs", resourceCulture);
            }
        }
        
        public static string sSaveRightFile {
            get {
                return ResourceManager.GetString("sSaveRightFile", resourceCulture);
            }
        }
        
        public static string sSaveSession {
            get {
                return ResourceManager.GetString("sSaveSession", resourceCulture);
            }
        }
        
        public static string sSaveSessionAs {
            get {
                return ResourceManager.GetString("sSaveSessionAs", resourceCulture);
            }
        }
        
        public static string sSaveSessionFolder {
            get {
                return ResourceManager.GetString("sSaveSessionFolder", resourceCulture);
            }
        }
        
        public static string sScript {
            get {
                return ResourceManager.GetString("sScript", resourceCulture);
            }
        }
        
        public static string sScriptEditor {
            get {
                return ResourceManager.GetString("sScriptEditor", resourceCulture);
            }
        }
        
        public static string sScriptFunction {
            get {
                return ResourceManager.GetString("sScriptFunction", resourceCulture);
            }
        }
        
        public static string sScriptFunctions {
            get {
                return ResourceManager.GetString("sScriptFunctions", resourceCulture);
            }
        }
        
        public static string sSearch {
            get {
                return ResourceManager.GetString("sSearch", resourceCulture);
            }
        }
        
        public static string sSearchAreas {
            get {
                return ResourceManager.GetString("sSearchAreas", resourceCulture);
            }
        }
        
        public static string sSeconds {
            get {
                return ResourceManager.GetString("sSeconds", resourceCulture);
            }
        }
        
        public static string sSegmentation {
            get {
                return ResourceManager.GetString("sSegmentation", resourceCulture);
            }
        }
        
        public static string sSelect {
            get {
                return ResourceManager.GetString("sSelect", resourceCulture);
            }
        }
        
        public static string sSelectAll {
            get {
                return ResourceManager.GetString("sSelectAll", resourceCulture);
            }
        }
        
        public static string sSelected {
            get {
                return ResourceManager.GetString("sSelected", resourceCulture);
            }
        }
        
        public static string sSelectFunction {
            get {
                return ResourceManager.GetString("sSelectFunction", resourceCulture);
            }
        }
        
        public static string sSelectText {
            get {
                return ResourceManager.GetString("sSelectText", resourceCulture);
            }
        }
        
        public static string sSession {
            get {
                return ResourceManager.GetString("sSession", resourceCulture);
            }
        }
        
        public static string sSessionCreated {
            get {
                return ResourceManager.GetString("sSessionCreated", resourceCulture);
            }
        }
        
        public static string sSessionExplorer {
            get {
                return ResourceManager.GetString("sSessionExplorer", resourceCulture);
            }
        }
        
        public static string sSessionFile {
            get {
                return ResourceManager.GetString("sSessionFile", resourceCulture);
            }
        }
        
        public static string sSessionFolder {
            get {
                return ResourceManager.GetString("sSessionFolder", resourceCulture);
            }
        }
        
        public static string sSessionFolderLoaded {
            get {
                return ResourceManager.GetString("sSessionFolderLoaded", resourceCulture);
            }
        }
        
        public static string sSessionLoaded {
            get {
                return ResourceManager.GetString("sSessionLoaded", resourceCulture);
            }
        }
        
        public static string sSessionReader {
            get {
                return ResourceManager.GetString("sSessionReader", resourceCulture);
            }
        }
        
        public static string sSessionSaved {
            get {
                return ResourceManager.GetString("sSessionSaved", resourceCulture);
            }
        }
        
        public static string sSettings {
            get {
                return ResourceManager.GetString("sSettings", resourceCulture);
            }
        }
        
        public static string sSharp {
            get {
                return ResourceManager.GetString("sSharp", resourceCulture);
            }
        }
        
        public static string sShortcutKeys {
            get {
                return ResourceManager.GetString("sShortcutKeys", resourceCulture);
            }
        }
        
        public static string sShortSystemDate {
            get {
                return ResourceManager.GetString("sShortSystemDate", resourceCulture);
            }
        }
        
        public static string sShowAvailableOnly {
            get {
                return ResourceManager.GetString("sShowAvailableOnly", resourceCulture);
            }
        }
        
        public static string sShowAvailableOnlyDescription {
            get {
                return ResourceManager.GetString("sShowAvailableOnlyDescription", resourceCulture);
            }
        }
        
        public static string sShowConditionIndents {
            get {
                return ResourceManager.GetString("sShowConditionIndents", resourceCulture);
            }
        }
        
        public static string sShowConditionIndentsDescription {
            get {
                return ResourceManager.GetString("sShowConditionIndentsDescription", resourceCulture);
            }
        }
        
        public static string sShowNesting {
            get {
                return ResourceManager.GetString("sShowNesting", resourceCulture);
            }
        }
        
        public static string sSignOutput {
            get {
                return ResourceManager.GetString("sSignOutput", resourceCulture);
            }
        }
        
        public static string sSimplified {
            get {
                return ResourceManager.GetString("sSimplified", resourceCulture);
            }
        }
        
        public static string sSingleMouseClick {
            get {
                return ResourceManager.GetString("sSingleMouseClick", resourceCulture);
            }
        }
        
        public static string sSortBy {
            get {
                return ResourceManager.GetString("sSortBy", resourceCulture);
            }
        }
        
        public static string sSourceHtml {
            get {
                return ResourceManager.GetString("sSourceHtml", resourceCulture);
            }
        }
        
        public static string sSourceHtmlChange {
            get {
                return ResourceManager.GetString("sSourceHtmlChange", resourceCulture);
            }
        }
        
        public static string sSpecialNotes {
            get {
                return ResourceManager.GetString("sSpecialNotes", resourceCulture);
            }
        }
        
        public static string sSpecification {
            get {
                return ResourceManager.GetString("sSpecification", resourceCulture);
            }
        }
        
        public static string sSpline {
            get {
                return ResourceManager.GetString("sSpline", resourceCulture);
            }
        }
        
        public static string sSplineConfiguration {
            get {
                return ResourceManager.GetString("sSplineConfiguration", resourceCulture);
            }
        }
        
        public static string sSplit {
            get {
                return ResourceManager.GetString("sSplit", resourceCulture);
            }
        }
        
        public static string sSplitCriterion {
            get {
                return ResourceManager.GetString("sSplitCriterion", resourceCulture);
            }
        }
        
        public static string sSplitCriterionThreshold {
            get {
                return ResourceManager.GetString("sSplitCriterionThreshold", resourceCulture);
            }
        }
        
        public static string sSplitMode {
            get {
                return ResourceManager.GetString("sSplitMode", resourceCulture);
            }
        }
        
        public static string sSplitNCProgram {
            get {
                return ResourceManager.GetString("sSplitNCProgram", resourceCulture);
            }
        }
        
        public static string sSplitPartNumberWidth {
            get {
                return ResourceManager.GetString("sSplitPartNumberWidth", resourceCulture);
            }
        }
        
        public static string sSplitPartPostfix {
            get {
                return ResourceManager.GetString("sSplitPartPostfix", resourceCulture);
            }
        }
        
        public static string sSplitting {
            get {
                return ResourceManager.GetString("sSplitting", resourceCulture);
            }
        }
        
        public static string sState {
            get {
                return ResourceManager.GetString("sState", resourceCulture);
            }
        }
        
        public static string sStates {
            get {
                return ResourceManager.GetString("sStates", resourceCulture);
            }
        }
        
        public static string sStringVariables {
            get {
                return ResourceManager.GetString("sStringVariables", resourceCulture);
            }
        }
        
        public static string sStructure {
            get {
                return ResourceManager.GetString("sStructure", resourceCulture);
            }
        }
        
        public static string sStructures {
            get {
                return ResourceManager.GetString("sStructures", resourceCulture);
            }
        }
        
        public static string sSubstitution {
            get {
                return ResourceManager.GetString("sSubstitution", resourceCulture);
            }
        }
        
        public static string sSubstitutions {
            get {
                return ResourceManager.GetString("sSubstitutions", resourceCulture);
            }
        }
        
        public static string sSupportArbitraryArcs {
            get {
                return ResourceManager.GetString("sSupportArbitraryArcs", resourceCulture);
            }
        }
        
        public static string sSupported {
            get {
                return ResourceManager.GetString("sSupported", resourceCulture);
            }
        }
        
        public static string sSuppress {
            get {
                return ResourceManager.GetString("sSuppress", resourceCulture);
            }
        }
        
        public static string sSuppressAmp {
            get {
                return ResourceManager.GetString("sSuppressAmp", resourceCulture);
            }
        }
        
        public static string sSwapFiles {
            get {
                return ResourceManager.GetString("sSwapFiles", resourceCulture);
            }
        }
        
        public static string sSwitchToEditor {
            get {
                return ResourceManager.GetString("sSwitchToEditor", resourceCulture);
            }
        }
        
        public static string sSwitchToPostProcessor {
            get {
                return ResourceManager.GetString("sSwitchToPostProcessor", resourceCulture);
            }
        }
        
        public static string sSystemTime {
            get {
                return ResourceManager.GetString("sSystemTime", resourceCulture);
            }
        }
        
        public static string sTable {
            get {
                return ResourceManager.GetString("sTable", resourceCulture);
            }
        }
        
        public static string sTableOutputMode {
            get {
                return ResourceManager.GetString("sTableOutputMode", resourceCulture);
            }
        }
        
        public static string sTables {
            get {
                return ResourceManager.GetString("sTables", resourceCulture);
            }
        }
        
        public static string sTabSize {
            get {
                return ResourceManager.GetString("sTabSize", resourceCulture);
            }
        }
        
        public static string sTest {
            get {
                return ResourceManager.GetString("sTest", resourceCulture);
            }
        }
        
        public static string sTestOnly {
            get {
                return ResourceManager.GetString("sTestOnly", resourceCulture);
            }
        }
        
        public static string sText {
            get {
                return ResourceManager.GetString("sText", resourceCulture);
            }
        }
        
        public static string sTextCase {
            get {
                return ResourceManager.GetString("sTextCase", resourceCulture);
            }
        }
        
        public static string sTexts {
            get {
                return ResourceManager.GetString("sTexts", resourceCulture);
            }
        }
        
        public static string sTime {
            get {
                return ResourceManager.GetString("sTime", resourceCulture);
            }
        }
        
        public static string sTimeFormat {
            get {
                return ResourceManager.GetString("sTimeFormat", resourceCulture);
            }
        }
        
        public static string sTolerance {
            get {
                return ResourceManager.GetString("sTolerance", resourceCulture);
            }
        }
        
        public static string sTool {
            get {
                return ResourceManager.GetString("sTool", resourceCulture);
            }
        }
        
        public static string sToolLifeDuration {
            get {
                return ResourceManager.GetString("sToolLifeDuration", resourceCulture);
            }
        }
        
        public static string sToolpath {
            get {
                return ResourceManager.GetString("sToolpath", resourceCulture);
            }
        }
        
        public static string sToolpathName {
            get {
                return ResourceManager.GetString("sToolpathName", resourceCulture);
            }
        }
        
        public static string sTools {
            get {
                return ResourceManager.GetString("sTools", resourceCulture);
            }
        }
        
        public static string sToolTip {
            get {
                return ResourceManager.GetString("sToolTip", resourceCulture);
            }
        }
        
        public static string sToolTipsParametersList {
            get {
                return ResourceManager.GetString("sToolTipsParametersList", resourceCulture);
            }
        }
        
        public static string sTotalText {
            get {
                return ResourceManager.GetString("sTotalText", resourceCulture);
            }
        }
    }
}
