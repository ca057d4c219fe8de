namespace Veltelio.Postprocessor.CommonResources.Properties {
    public partial class Strings {
        
        public static string sCreatedDate {
            get {
                return ResourceManager.GetString("sCreatedDate", resourceCulture);
            }
        }
        
        public static string sCreateEmptyWindow {
            get {
                return ResourceManager.GetString("sCreateEmptyWindow", resourceCulture);
            }
        }
        
        public static string sCreateFolder {
            get {
                return ResourceManager.GetString("sCreateFolder", resourceCulture);
            }
        }
        
        public static string sCreateHelpDocument {
            get {
                return ResourceManager.GetString("sCreateHelpDocument", resourceCulture);
            }
        }
        
        public static string sCurrent {
            get {
                return ResourceManager.GetString("sCurrent", resourceCulture);
            }
        }
        
        public static string sCurrentDocument {
            get {
                return ResourceManager.GetString("sCurrentDocument", resourceCulture);
            }
        }
        
        public static string sCustomer {
            get {
                return ResourceManager.GetString("sCustomer", resourceCulture);
            }
        }
        
        public static string sCustomerName {
            get {
                return ResourceManager.GetString("sCustomerName", resourceCulture);
            }
        }
        
        public static string sCut {
            get {
                return ResourceManager.GetString("sCut", resourceCulture);
            }
        }
        
        public static string sCyclicalNestingCommandErr {
            get {
                return ResourceManager.GetString("sCyclicalNestingCommandErr", resourceCulture);
            }
        }
        
        public static string sCyclicalNestingStructureErr {
            get {
                return ResourceManager.GetString("sCyclicalNestingStructureErr", resourceCulture);
            }
        }
        
        public static string sDataProperies {
            get {
                return ResourceManager.GetString("sDataProperies", resourceCulture);
            }
        }
        
        public static string sDate {
            get {
                return ResourceManager.GetString("sDate", resourceCulture);
            }
        }
        
        public static string sDateFormat {
            get {
                return ResourceManager.GetString("sDateFormat", resourceCulture);
            }
        }
        
        public static string sDeactivate {
            get {
                return ResourceManager.GetString("sDeactivate", resourceCulture);
            }
        }
        
        public static string sDebugToolTipsParameters {
            get {
                return ResourceManager.GetString("sDebugToolTipsParameters", resourceCulture);
            }
        }
        
        public static string sDebugView {
            get {
                return ResourceManager.GetString("sDebugView", resourceCulture);
            }
        }
        
        public static string sDecimalPartZero {
            get {
                return ResourceManager.GetString("sDecimalPartZero", resourceCulture);
            }
        }
        
        public static string sDecimalSeparator {
            get {
                return ResourceManager.GetString("sDecimalSeparator", resourceCulture);
            }
        }
        
        public static string sDefaultLicence {
            get {
                return ResourceManager.GetString("sDefaultLicence", resourceCulture);
            }
        }
        
        public static string sDegrees {
            get {
                return ResourceManager.GetString("sDegrees", resourceCulture);
            }
        }
        
        public static string sDelete {
            get {
                return ResourceManager.GetString("sDelete", resourceCulture);
            }
        }
        
        public static string sDeleteAll {
            get {
                return ResourceManager.GetString("sDeleteAll", resourceCulture);
            }
        }
        
        public static string sDeleteAllNcPrograms {
            get {
                return ResourceManager.GetString("sDeleteAllNcPrograms", resourceCulture);
            }
        }
        
        public static string sDependency {
            get {
                return ResourceManager.GetString("sDependency", resourceCulture);
            }
        }
        
        public static string sDependencyAmp {
            get {
                return ResourceManager.GetString("sDependencyAmp", resourceCulture);
            }
        }
        
        public static string sDependent {
            get {
                return ResourceManager.GetString("sDependent", resourceCulture);
            }
        }
        
        public static string sDependentAmp {
            get {
                return ResourceManager.GetString("sDependentAmp", resourceCulture);
            }
        }
        
        public static string sDescending {
            get {
                return ResourceManager.GetString("sDescending", resourceCulture);
            }
        }
        
        public static string sDescription {
            get {
                return ResourceManager.GetString("sDescription", resourceCulture);
            }
        }
        
        public static string sDescriptionBlock {
            get {
                return ResourceManager.GetString("sDescriptionBlock", resourceCulture);
            }
        }
        
        public static string sDescriptionBlockAdd {
            get {
                return ResourceManager.GetString("sDescriptionBlockAdd", resourceCulture);
            }
        }
        
        public static string sDisabled {
            get {
                return ResourceManager.GetString("sDisabled", resourceCulture);
            }
        }
        
        public static string sDisallow {
            get {
                return ResourceManager.GetString("sDisallow", resourceCulture);
            }
        }
        
        public static string sDisallowed {
            get {
                return ResourceManager.GetString("sDisallowed", resourceCulture);
            }
        }
        
        public static string sDisallowedMessage {
            get {
                return ResourceManager.GetString("sDisallowedMessage", resourceCulture);
            }
        }
        
        public static string sDoubleMouseClick {
            get {
                return ResourceManager.GetString("sDoubleMouseClick", resourceCulture);
            }
        }
        
        public static string sDown {
            get {
                return ResourceManager.GetString("sDown", resourceCulture);
            }
        }
        
        public static string sDoYouDeleteText {
            get {
                return ResourceManager.GetString("sDoYouDeleteText", resourceCulture);
            }
        }
        
        public static string sDrilling {
            get {
                return ResourceManager.GetString("sDrilling", resourceCulture);
            }
        }
        
        public static string sDuctPostCanNotBeImported {
            get {
                return ResourceManager.GetString("sDuctPostCanNotBeImported", resourceCulture);
            }
        }
        
        public static string sDuctPostComplexityWarning4PreviewMode {
            get {
                return ResourceManager.GetString("sDuctPostComplexityWarning4PreviewMode", resourceCulture);
            }
        }
        
        public static string sDurationFormat {
            get {
                return ResourceManager.GetString("sDurationFormat", resourceCulture);
            }
        }
        
        public static string sEdit {
            get {
                return ResourceManager.GetString("sEdit", resourceCulture);
            }
        }
        
        public static string sEditor {
            get {
                return ResourceManager.GetString("sEditor", resourceCulture);
            }
        }
        
        public static string sElementExplorers {
            get {
                return ResourceManager.GetString("sElementExplorers", resourceCulture);
            }
        }
        
        public static string sElements {
            get {
                return ResourceManager.GetString("sElements", resourceCulture);
            }
        }
        
        public static string sElse {
            get {
                return ResourceManager.GetString("sElse", resourceCulture);
            }
        }
        
        public static string sElseIf {
            get {
                return ResourceManager.GetString("sElseIf", resourceCulture);
            }
        }
        
        public static string sEmpty {
            get {
                return ResourceManager.GetString("sEmpty", resourceCulture);
            }
        }
        
        public static string sEmptyValue {
            get {
                return ResourceManager.GetString("sEmptyValue", resourceCulture);
            }
        }
        
        public static string sEnableMultilineComments {
            get {
                return ResourceManager.GetString("sEnableMultilineComments", resourceCulture);
            }
        }
        
        public static string sEnableNCComments {
            get {
                return ResourceManager.GetString("sEnableNCComments", resourceCulture);
            }
        }
        
        public static string sEnablePasswordProtection {
            get {
                return ResourceManager.GetString("sEnablePasswordProtection", resourceCulture);
            }
        }
        
        public static string sEndIf {
            get {
                return ResourceManager.GetString("sEndIf", resourceCulture);
            }
        }
        
        public static string sEnterPassword {
            get {
                return ResourceManager.GetString("sEnterPassword", resourceCulture);
            }
        }
        
        public static string sEnterPasswordEnableEditor {
            get {
                return ResourceManager.GetString("sEnterPasswordEnableEditor", resourceCulture);
            }
        }
        
        public static string sEnterthePassword {
            get {
                return ResourceManager.GetString("sEnterthePassword", resourceCulture);
            }
        }
        
        public static string sEnvironment {
            get {
                return ResourceManager.GetString("sEnvironment", resourceCulture);
            }
        }
        
        public static string sEOFString {
            get {
                return ResourceManager.GetString("sEOFString", resourceCulture);
            }
        }
        
        public static string sError {
            get {
                return ResourceManager.GetString("sError", resourceCulture);
            }
        }
        
        public static string sErrorFileHeader {
            get {
                return ResourceManager.GetString("sErrorFileHeader", resourceCulture);
            }
        }
        
        public static string sErrorFileHeaderDescription {
            get {
                return ResourceManager.GetString("sErrorFileHeaderDescription", resourceCulture);
            }
        }
        
        public static string sErrorResponse {
            get {
                return ResourceManager.GetString("sErrorResponse", resourceCulture);
            }
        }
        
        public static string sEvents {
            get {
                return ResourceManager.GetString("sEvents", resourceCulture);
            }
        }
        
        public static string sEverywhere {
            get {
                return ResourceManager.GetString("sEverywhere", resourceCulture);
            }
        }
        
        public static string sExpandHelicalCycles {
            get {
                return ResourceManager.GetString("sExpandHelicalCycles", resourceCulture);
            }
        }
        
        public static string sExpandThreadingCycles {
            get {
                return ResourceManager.GetString("sExpandThreadingCycles", resourceCulture);
            }
        }
        
        public static string sExplicit {
            get {
                return ResourceManager.GetString("sExplicit", resourceCulture);
            }
        }
        
        public static string sExplorer {
            get {
                return ResourceManager.GetString("sExplorer", resourceCulture);
            }
        }
        
        public static string sExplorerOfHelpDocumentsName {
            get {
                return ResourceManager.GetString("sExplorerOfHelpDocumentsName", resourceCulture);
            }
        }
        
        public static string sExponent {
            get {
                return ResourceManager.GetString("sExponent", resourceCulture);
            }
        }
        
        public static string sExponentLetter {
            get {
                return ResourceManager.GetString("sExponentLetter", resourceCulture);
            }
        }
        
        public static string sExponentString {
            get {
                return ResourceManager.GetString("sExponentString", resourceCulture);
            }
        }
        
        public static string sExport {
            get {
                return ResourceManager.GetString("sExport", resourceCulture);
            }
        }
        
        public static string sExportDots {
            get {
                return ResourceManager.GetString("sExportDots", resourceCulture);
            }
        }
        
        public static string sExportTo {
            get {
                return ResourceManager.GetString("sExportTo", resourceCulture);
            }
        }
        
        public static string sExpression {
            get {
                return ResourceManager.GetString("sExpression", resourceCulture);
            }
        }
        
        public static string sFeedRates {
            get {
                return ResourceManager.GetString("sFeedRates", resourceCulture);
            }
        }
        
        public static string sFeedRatesSpindleSpeed {
            get {
                return ResourceManager.GetString("sFeedRatesSpindleSpeed", resourceCulture);
            }
        }
        
        public static string sFile {
            get {
                return ResourceManager.GetString("sFile", resourceCulture);
            }
        }
        
        public static string sFileName {
            get {
                return ResourceManager.GetString("sFileName", resourceCulture);
            }
        }
        
        public static string sFilter {
            get {
                return ResourceManager.GetString("sFilter", resourceCulture);
            }
        }
        
        public static string sFind {
            get {
                return ResourceManager.GetString("sFind", resourceCulture);
            }
        }
        
        public static string sFindAll {
            get {
                return ResourceManager.GetString("sFindAll", resourceCulture);
            }
        }
        
        public static string sFindAllReferences {
            get {
                return ResourceManager.GetString("sFindAllReferences", resourceCulture);
            }
        }
        
        public static string sFindAndReplaceResults {
            get {
                return ResourceManager.GetString("sFindAndReplaceResults", resourceCulture);
            }
        }
        
        public static string sFindAs {
            get {
                return ResourceManager.GetString("sFindAs", resourceCulture);
            }
        }
        
        public static string sFindFor {
            get {
                return ResourceManager.GetString("sFindFor", resourceCulture);
            }
        }
        
        public static string sFindNext {
            get {
                return ResourceManager.GetString("sFindNext", resourceCulture);
            }
        }
        
        public static string sFindOptions {
            get {
                return ResourceManager.GetString("sFindOptions", resourceCulture);
            }
        }
        
        public static string sFindWhat {
            get {
                return ResourceManager.GetString("sFindWhat", resourceCulture);
            }
        }
        
        public static string sFirstOutput {
            get {
                return ResourceManager.GetString("sFirstOutput", resourceCulture);
            }
        }
        
        public static string sFoldAll {
            get {
                return ResourceManager.GetString("sFoldAll", resourceCulture);
            }
        }
        
        public static string sForce {
            get {
                return ResourceManager.GetString("sForce", resourceCulture);
            }
        }
        
        public static string sForceAmp {
            get {
                return ResourceManager.GetString("sForceAmp", resourceCulture);
            }
        }
        
        public static string sFormat {
            get {
                return ResourceManager.GetString("sFormat", resourceCulture);
            }
        }
        
        public static string sFormats {
            get {
                return ResourceManager.GetString("sFormats", resourceCulture);
            }
        }
        
        public static string sFormatting {
            get {
                return ResourceManager.GetString("sFormatting", resourceCulture);
            }
        }
        
        public static string sFormatVersion {
            get {
                return ResourceManager.GetString("sFormatVersion", resourceCulture);
            }
        }
        
        public static string sForward {
            get {
                return ResourceManager.GetString("sForward", resourceCulture);
            }
        }
        
        public static string sFromCldata {
            get {
                return ResourceManager.GetString("sFromCldata", resourceCulture);
            }
        }
        
        public static string sFull {
            get {
                return ResourceManager.GetString("sFull", resourceCulture);
            }
        }
        
        public static string sFullCircleSupport {
            get {
                return ResourceManager.GetString("sFullCircleSupport", resourceCulture);
            }
        }
        
        public static string sFunction {
            get {
                return ResourceManager.GetString("sFunction", resourceCulture);
            }
        }
        
        public static string sFunctionTemplateJScript {
            get {
                return ResourceManager.GetString("sFunctionTemplateJScript", resourceCulture);
            }
        }
        
        public static string sFunctionTemplateVBScript {
            get {
                return ResourceManager.GetString("sFunctionTemplateVBScript", resourceCulture);
            }
        }
        
        public static string sGeneral {
            get {
                return ResourceManager.GetString("sGeneral", resourceCulture);
            }
        }
        
        public static string sGeneralProperties {
            get {
                return ResourceManager.GetString("sGeneralProperties", resourceCulture);
            }
        }
        
        public static string sGenerate {
            get {
                return ResourceManager.GetString("sGenerate", resourceCulture);
            }
        }
        
        public static string sGettingStarted {
            get {
                return ResourceManager.GetString("sGettingStarted", resourceCulture);
            }
        }
        
        public static string sGoTo {
            get {
                return ResourceManager.GetString("sGoTo", resourceCulture);
            }
        }
        
        public static string sGoToEditor {
            get {
                return ResourceManager.GetString("sGoToEditor", resourceCulture);
            }
        }
        
        public static string sGoToInitialisation {
            get {
                return ResourceManager.GetString("sGoToInitialisation", resourceCulture);
            }
        }
        
        public static string sGoToLine {
            get {
                return ResourceManager.GetString("sGoToLine", resourceCulture);
            }
        }
        
        public static string sGoToNext {
            get {
                return ResourceManager.GetString("sGoToNext", resourceCulture);
            }
        }
        
        public static string sGoToText {
            get {
                return ResourceManager.GetString("sGoToText", resourceCulture);
            }
        }
        
        public static string sGraphicalView {
            get {
                return ResourceManager.GetString("sGraphicalView", resourceCulture);
            }
        }
        
        public static string sHeading {
            get {
                return ResourceManager.GetString("sHeading", resourceCulture);
            }
        }
        
        public static string sHelp {
            get {
                return ResourceManager.GetString("sHelp", resourceCulture);
            }
        }
        
        public static string sHelpContents {
            get {
                return ResourceManager.GetString("sHelpContents", resourceCulture);
            }
        }
        
        public static string sHelpDocuments {
            get {
                return ResourceManager.GetString("sHelpDocuments", resourceCulture);
            }
        }
        
        public static string sHelpImages {
            get {
                return ResourceManager.GetString("sHelpImages", resourceCulture);
            }
        }
        
        public static string sHomePage {
            get {
                return ResourceManager.GetString("sHomePage", resourceCulture);
            }
        }
        
        public static string sHSeparator {
            get {
                return ResourceManager.GetString("sHSeparator", resourceCulture);
            }
        }
        
        public static string sId {
            get {
                return ResourceManager.GetString("sId", resourceCulture);
            }
        }
        
        public static string sIf {
            get {
                return ResourceManager.GetString("sIf", resourceCulture);
            }
        }
        
        public static string sIfUpdated {
            get {
                return ResourceManager.GetString("sIfUpdated", resourceCulture);
            }
        }
        
        public static string sIfUpdatedAmp {
            get {
                return ResourceManager.GetString("sIfUpdatedAmp", resourceCulture);
            }
        }
        
        public static string sIgnore {
            get {
                return ResourceManager.GetString("sIgnore", resourceCulture);
            }
        }
        
        public static string sIgnoreAmp {
            get {
                return ResourceManager.GetString("sIgnoreAmp", resourceCulture);
            }
        }
        
        public static string sIgnoreToolpathWorkplaneShift {
            get {
                return ResourceManager.GetString("sIgnoreToolpathWorkplaneShift", resourceCulture);
            }
        }
        
        public static string sImperialDecimalPlaces {
            get {
                return ResourceManager.GetString("sImperialDecimalPlaces", resourceCulture);
            }
        }
        
        public static string sImperialScaleFactor {
            get {
                return ResourceManager.GetString("sImperialScaleFactor", resourceCulture);
            }
        }
        
        public static string sImperialUnitDependent {
            get {
                return ResourceManager.GetString("sImperialUnitDependent", resourceCulture);
            }
        }
        
        public static string sImperialZeroString {
            get {
                return ResourceManager.GetString("sImperialZeroString", resourceCulture);
            }
        }
        
        public static string sImport {
            get {
                return ResourceManager.GetString("sImport", resourceCulture);
            }
        }
        
        public static string sImportDots {
            get {
                return ResourceManager.GetString("sImportDots", resourceCulture);
            }
        }
        
        public static string sImportOptionFile {
            get {
                return ResourceManager.GetString("sImportOptionFile", resourceCulture);
            }
        }
        
        public static string sImportPTError {
            get {
                return ResourceManager.GetString("sImportPTError", resourceCulture);
            }
        }
        
        public static string sInactive {
            get {
                return ResourceManager.GetString("sInactive", resourceCulture);
            }
        }
        
        public static string sIncorrectDongleId {
            get {
                return ResourceManager.GetString("sIncorrectDongleId", resourceCulture);
            }
        }
        
        public static string sIncorrectTypeValue {
            get {
                return ResourceManager.GetString("sIncorrectTypeValue", resourceCulture);
            }
        }
        
        public static string sIncorrectValue {
            get {
                return ResourceManager.GetString("sIncorrectValue", resourceCulture);
            }
        }
        
        public static string sIncremental {
            get {
                return ResourceManager.GetString("sIncremental", resourceCulture);
            }
        }
        
        public static string sIncrementality {
            get {
                return ResourceManager.GetString("sIncrementality", resourceCulture);
            }
        }
        
        public static string sIncrementalMode {
            get {
                return ResourceManager.GetString("sIncrementalMode", resourceCulture);
            }
        }
        
        public static string sIndent {
            get {
                return ResourceManager.GetString("sIndent", resourceCulture);
            }
        }
        
        public static string sIndependent {
            get {
                return ResourceManager.GetString("sIndependent", resourceCulture);
            }
        }
        
        public static string sIndependentIfOutput {
            get {
                return ResourceManager.GetString("sIndependentIfOutput", resourceCulture);
            }
        }
        
        public static string sIndependentIfOutputAmp {
            get {
                return ResourceManager.GetString("sIndependentIfOutputAmp", resourceCulture);
            }
        }
        
        public static string sIndependentIfUpdated {
            get {
                return ResourceManager.GetString("sIndependentIfUpdated", resourceCulture);
            }
        }
        
        public static string sIndependentIfUpdatedAmp {
            get {
                return ResourceManager.GetString("sIndependentIfUpdatedAmp", resourceCulture);
            }
        }
        
        public static string sInformation {
            get {
                return ResourceManager.GetString("sInformation", resourceCulture);
            }
        }
        
        public static string sInformationDotted {
            get {
                return ResourceManager.GetString("sInformationDotted", resourceCulture);
            }
        }
        
        public static string sInitialisation {
            get {
                return ResourceManager.GetString("sInitialisation", resourceCulture);
            }
        }
        
        public static string sInitialisationContext {
            get {
                return ResourceManager.GetString("sInitialisationContext", resourceCulture);
            }
        }
        
        public static string sInitialisationContextDescription {
            get {
                return ResourceManager.GetString("sInitialisationContextDescription", resourceCulture);
            }
        }
        
        public static string sInitialToolVector {
            get {
                return ResourceManager.GetString("sInitialToolVector", resourceCulture);
            }
        }
        
        public static string sInline {
            get {
                return ResourceManager.GetString("sInline", resourceCulture);
            }
        }
        
        public static string sInsert {
            get {
                return ResourceManager.GetString("sInsert", resourceCulture);
            }
        }
        
        public static string sInsertBlock {
            get {
                return ResourceManager.GetString("sInsertBlock", resourceCulture);
            }
        }
        
        public static string sInsertBlockEmpty {
            get {
                return ResourceManager.GetString("sInsertBlockEmpty", resourceCulture);
            }
        }
        
        public static string sInsertComment {
            get {
                return ResourceManager.GetString("sInsertComment", resourceCulture);
            }
        }
        
        public static string sInsertConditionStatement {
            get {
                return ResourceManager.GetString("sInsertConditionStatement", resourceCulture);
            }
        }
        
        public static string sInsertSpaces {
            get {
                return ResourceManager.GetString("sInsertSpaces", resourceCulture);
            }
        }
        
        public static string sInsertText {
            get {
                return ResourceManager.GetString("sInsertText", resourceCulture);
            }
        }
        
        public static string sIntegerPartZero {
            get {
                return ResourceManager.GetString("sIntegerPartZero", resourceCulture);
            }
        }
        
        public static string sIntegrityCheck {
            get {
                return ResourceManager.GetString("sIntegrityCheck", resourceCulture);
            }
        }
        
        public static string sIntegrityList {
            get {
                return ResourceManager.GetString("sIntegrityList", resourceCulture);
            }
        }
        
        public static string sInvalidLicence {
            get {
                return ResourceManager.GetString("sInvalidLicence", resourceCulture);
            }
        }
        
        public static string sInverseTimeFeedrates {
            get {
                return ResourceManager.GetString("sInverseTimeFeedrates", resourceCulture);
            }
        }
        
        public static string sInverseTimeSettings {
            get {
                return ResourceManager.GetString("sInverseTimeSettings", resourceCulture);
            }
        }
        
        public static string sItem {
            get {
                return ResourceManager.GetString("sItem", resourceCulture);
            }
        }
        
        public static string sJoinUp {
            get {
                return ResourceManager.GetString("sJoinUp", resourceCulture);
            }
        }
        
        public static string sKBytes {
            get {
                return ResourceManager.GetString("sKBytes", resourceCulture);
            }
        }
        
        public static string sKeepTabs {
            get {
                return ResourceManager.GetString("sKeepTabs", resourceCulture);
            }
        }
        
        public static string sLanguage {
            get {
                return ResourceManager.GetString("sLanguage", resourceCulture);
            }
        }
        
        public static string sLastModifiedBy {
            get {
                return ResourceManager.GetString("sLastModifiedBy", resourceCulture);
            }
        }
        
        public static string sLastModifiedDate {
            get {
                return ResourceManager.GetString("sLastModifiedDate", resourceCulture);
            }
        }
        
        public static string sLastModifiedIn {
            get {
                return ResourceManager.GetString("sLastModifiedIn", resourceCulture);
            }
        }
        
        public static string sLeadingZeros {
            get {
                return ResourceManager.GetString("sLeadingZeros", resourceCulture);
            }
        }
        
        public static string sLeft {
            get {
                return ResourceManager.GetString("sLeft", resourceCulture);
            }
        }
        
        public static string sLicenceProtection {
            get {
                return ResourceManager.GetString("sLicenceProtection", resourceCulture);
            }
        }
        
        public static string sLicences {
            get {
                return ResourceManager.GetString("sLicences", resourceCulture);
            }
        }
        
        public static string sLimits {
            get {
                return ResourceManager.GetString("sLimits", resourceCulture);
            }
        }
        
        public static string sLinear {
            get {
                return ResourceManager.GetString("sLinear", resourceCulture);
            }
        }
        
        public static string sLinearisationMethod {
            get {
                return ResourceManager.GetString("sLinearisationMethod", resourceCulture);
            }
        }
        
        public static string sLinearPl {
            get {
                return ResourceManager.GetString("sLinearPl", resourceCulture);
            }
        }
        
        public static string sLineNumbers {
            get {
                return ResourceManager.GetString("sLineNumbers", resourceCulture);
            }
        }
        
        public static string sLocalOutputWorkplaneAmp {
            get {
                return ResourceManager.GetString("sLocalOutputWorkplaneAmp", resourceCulture);
            }
        }
        
        public static string sLongBlock {
            get {
                return ResourceManager.GetString("sLongBlock", resourceCulture);
            }
        }
        
        public static string sLongSystemDate {
            get {
                return ResourceManager.GetString("sLongSystemDate", resourceCulture);
            }
        }
        
        public static string sLookIn {
            get {
                return ResourceManager.GetString("sLookIn", resourceCulture);
            }
        }
        
        public static string sLower {
            get {
                return ResourceManager.GetString("sLower", resourceCulture);
            }
        }
        
        public static string sMachineAttachPoint {
            get {
                return ResourceManager.GetString("sMachineAttachPoint", resourceCulture);
            }
        }
        
        public static string sMachineKinematics {
            get {
                return ResourceManager.GetString("sMachineKinematics", resourceCulture);
            }
        }
        
        public static string sMachineOutputWorkplaneAmp {
            get {
                return ResourceManager.GetString("sMachineOutputWorkplaneAmp", resourceCulture);
            }
        }
        
        public static string sMachineTool {
            get {
                return ResourceManager.GetString("sMachineTool", resourceCulture);
            }
        }
        
        public static string sMachineToolManufacturer {
            get {
                return ResourceManager.GetString("sMachineToolManufacturer", resourceCulture);
            }
        }
        
        public static string sMachineToolModel {
            get {
                return ResourceManager.GetString("sMachineToolModel", resourceCulture);
            }
        }
        
        public static string sManual {
            get {
                return ResourceManager.GetString("sManual", resourceCulture);
            }
        }
        
        public static string sMapo3AxisToolTip {
            get {
                return ResourceManager.GetString("sMapo3AxisToolTip", resourceCulture);
            }
        }
        
        public static string sMasterDongles {
            get {
                return ResourceManager.GetString("sMasterDongles", resourceCulture);
            }
        }
        
        public static string sMatchCase {
            get {
                return ResourceManager.GetString("sMatchCase", resourceCulture);
            }
        }
        
        public static string sMatchWholeWord {
            get {
                return ResourceManager.GetString("sMatchWholeWord", resourceCulture);
            }
        }
        
        public static string sMathematical {
            get {
                return ResourceManager.GetString("sMathematical", resourceCulture);
            }
        }
        
        public static string sMax {
            get {
                return ResourceManager.GetString("sMax", resourceCulture);
            }
        }
        
        public static string sMaximumInverseTime {
            get {
                return ResourceManager.GetString("sMaximumInverseTime", resourceCulture);
            }
        }
        
        public static string sMaxSpindleSpeed {
            get {
                return ResourceManager.GetString("sMaxSpindleSpeed", resourceCulture);
            }
        }
        
        public static string sMenuAccount {
            get {
                return ResourceManager.GetString("sMenuAccount", resourceCulture);
            }
        }
        
        public static string sMenuContents {
            get {
                return ResourceManager.GetString("sMenuContents", resourceCulture);
            }
        }
        
        public static string sMenuHomePage {
            get {
                return ResourceManager.GetString("sMenuHomePage", resourceCulture);
            }
        }
        
        public static string sMenuKnowledgeNetwork {
            get {
                return ResourceManager.GetString("sMenuKnowledgeNetwork", resourceCulture);
            }
        }
        
        public static string sMenuOnWeb {
            get {
                return ResourceManager.GetString("sMenuOnWeb", resourceCulture);
            }
        }
        
        public static string sMenuWhatsNew {
            get {
                return ResourceManager.GetString("sMenuWhatsNew", resourceCulture);
            }
        }
        
        public static string sMergeOutputWithParent {
            get {
                return ResourceManager.GetString("sMergeOutputWithParent", resourceCulture);
            }
        }
        
        public static string sMergeProbingOptionFile {
            get {
                return ResourceManager.GetString("sMergeProbingOptionFile", resourceCulture);
            }
        }
        
        public static string sMessage {
            get {
                return ResourceManager.GetString("sMessage", resourceCulture);
            }
        }
        
        public static string sMetricDecimalPlaces {
            get {
                return ResourceManager.GetString("sMetricDecimalPlaces", resourceCulture);
            }
        }
        
        public static string sMetricScaleFactor {
            get {
                return ResourceManager.GetString("sMetricScaleFactor", resourceCulture);
            }
        }
        
        public static string sMetricUnitDependent {
            get {
                return ResourceManager.GetString("sMetricUnitDependent", resourceCulture);
            }
        }
        
        public static string sMetricZeroString {
            get {
                return ResourceManager.GetString("sMetricZeroString", resourceCulture);
            }
        }
        
        public static string sMin {
            get {
                return ResourceManager.GetString("sMin", resourceCulture);
            }
        }
        
        public static string sMinimizeRotations {
            get {
                return ResourceManager.GetString("sMinimizeRotations", resourceCulture);
            }
        }
        
        public static string sMinimumBlockCycleTime {
            get {
                return ResourceManager.GetString("sMinimumBlockCycleTime", resourceCulture);
            }
        }
        
        public static string sMisc {
            get {
                return ResourceManager.GetString("sMisc", resourceCulture);
            }
        }
        
        public static string sModelOutputWorkplaneAmp {
            get {
                return ResourceManager.GetString("sModelOutputWorkplaneAmp", resourceCulture);
            }
        }
        
        public static string sModified {
            get {
                return ResourceManager.GetString("sModified", resourceCulture);
            }
        }
        
        public static string sModifiedBy {
            get {
                return ResourceManager.GetString("sModifiedBy", resourceCulture);
            }
        }
        
        public static string sMove {
            get {
                return ResourceManager.GetString("sMove", resourceCulture);
            }
        }
        
        public static string sMoveBottom {
            get {
                return ResourceManager.GetString("sMoveBottom", resourceCulture);
            }
        }
        
        public static string sMoveByZ {
            get {
                return ResourceManager.GetString("sMoveByZ", resourceCulture);
            }
        }
        
        public static string sMoveDown {
            get {
                return ResourceManager.GetString("sMoveDown", resourceCulture);
            }
        }
        
        public static string sMoveTop {
            get {
                return ResourceManager.GetString("sMoveTop", resourceCulture);
            }
        }
        
        public static string sMoveUp {
            get {
                return ResourceManager.GetString("sMoveUp", resourceCulture);
            }
        }
        
        public static string sMtdAxisLetter {
            get {
                return ResourceManager.GetString("sMtdAxisLetter", resourceCulture);
            }
        }
        
        public static string sMultiaxisConfiguration {
            get {
                return ResourceManager.GetString("sMultiaxisConfiguration", resourceCulture);
            }
        }
        
        public static string sMultiAxisDrilling {
            get {
                return ResourceManager.GetString("sMultiAxisDrilling", resourceCulture);
            }
        }
        
        public static string sMultiaxisEulerAngleStyle {
            get {
                return ResourceManager.GetString("sMultiaxisEulerAngleStyle", resourceCulture);
            }
        }
        
        public static string sMultiaxisMachineAngleStyle {
            get {
                return ResourceManager.GetString("sMultiaxisMachineAngleStyle", resourceCulture);
            }
        }
        
        public static string sName {
            get {
                return ResourceManager.GetString("sName", resourceCulture);
            }
        }
        
        public static string sNCComments {
            get {
                return ResourceManager.GetString("sNCComments", resourceCulture);
            }
        }
        
        public static string sNCFileLength {
            get {
                return ResourceManager.GetString("sNCFileLength", resourceCulture);
            }
        }
        
        public static string sNegativeLink {
            get {
                return ResourceManager.GetString("sNegativeLink", resourceCulture);
            }
        }
        
        public static string sNestedText {
            get {
                return ResourceManager.GetString("sNestedText", resourceCulture);
            }
        }
        
        public static string sNever {
            get {
                return ResourceManager.GetString("sNever", resourceCulture);
            }
        }
        
        public static string sNeverAmp {
            get {
                return ResourceManager.GetString("sNeverAmp", resourceCulture);
            }
        }
        
        public static string sNew {
            get {
                return ResourceManager.GetString("sNew", resourceCulture);
            }
        }
        
        public static string sNewWindow {
            get {
                return ResourceManager.GetString("sNewWindow", resourceCulture);
            }
        }
    }
}
