namespace Veltelio.Postprocessor.CommonResources.Properties {
    public partial class Strings {

        public static string sTraceability
        {
            get {
                return ResourceManager.GetString("sTraceability", resourceCulture);
            }
        }

        public static string sTrademarksAndCredits
        {
            get {
                return ResourceManager.GetString("sTrademarksAndCredits", resourceCulture);
            }
        }

        public static string sTrailingZeros
        {
            get {
                return ResourceManager.GetString("sTrailingZeros", resourceCulture);
            }
        }

        public static string sTranslateTo
        {
            get {
                return ResourceManager.GetString("sTranslateTo", resourceCulture);
            }
        }

        public static string sTranslateValue
        {
            get {
                return ResourceManager.GetString("sTranslateValue", resourceCulture);
            }
        }

        public static string sTreatPolarDrillingAs
        {
            get {
                return ResourceManager.GetString("sTreatPolarDrillingAs", resourceCulture);
            }
        }

        public static string sTrimLeadingSpaces
        {
            get {
                return ResourceManager.GetString("sTrimLeadingSpaces", resourceCulture);
            }
        }

        public static string sTurning
        {
            get {
                return ResourceManager.GetString("sTurning", resourceCulture);
            }
        }

        public static string sTurningProgramPoint
        {
            get {
                return ResourceManager.GetString("sTurningProgramPoint", resourceCulture);
            }
        }

        public static string sTurningSupport
        {
            get {
                return ResourceManager.GetString("sTurningSupport", resourceCulture);
            }
        }

        public static string sTurningToolCentre
        {
            get {
                return ResourceManager.GetString("sTurningToolCentre", resourceCulture);
            }
        }

        public static string sTurningToolTip
        {
            get {
                return ResourceManager.GetString("sTurningToolTip", resourceCulture);
            }
        }

        public static string sType
        {
            get {
                return ResourceManager.GetString("sType", resourceCulture);
            }
        }

        public static string sTypeDate
        {
            get {
                return ResourceManager.GetString("sTypeDate", resourceCulture);
            }
        }

        public static string sTypeDuration
        {
            get {
                return ResourceManager.GetString("sTypeDuration", resourceCulture);
            }
        }

        public static string sTypeGroup
        {
            get {
                return ResourceManager.GetString("sTypeGroup", resourceCulture);
            }
        }

        public static string sTypeInteger
        {
            get {
                return ResourceManager.GetString("sTypeInteger", resourceCulture);
            }
        }

        public static string sTypeReal
        {
            get {
                return ResourceManager.GetString("sTypeReal", resourceCulture);
            }
        }

        public static string sTypeString
        {
            get {
                return ResourceManager.GetString("sTypeString", resourceCulture);
            }
        }

        public static string sTypeTime
        {
            get {
                return ResourceManager.GetString("sTypeTime", resourceCulture);
            }
        }

        public static string sUnableInitializeCLM
        {
            get {
                return ResourceManager.GetString("sUnableInitializeCLM", resourceCulture);
            }
        }

        public static string sUnableToEdit
        {
            get {
                return ResourceManager.GetString("sUnableToEdit", resourceCulture);
            }
        }

        public static string sUnchanged
        {
            get {
                return ResourceManager.GetString("sUnchanged", resourceCulture);
            }
        }

        public static string sUnCheckAll
        {
            get {
                return ResourceManager.GetString("sUnCheckAll", resourceCulture);
            }
        }

        public static string sUndefined
        {
            get {
                return ResourceManager.GetString("sUndefined", resourceCulture);
            }
        }

        public static string sUndo
        {
            get {
                return ResourceManager.GetString("sUndo", resourceCulture);
            }
        }

        public static string sUnfoldAll
        {
            get {
                return ResourceManager.GetString("sUnfoldAll", resourceCulture);
            }
        }

        public static string sUninitialise
        {
            get {
                return ResourceManager.GetString("sUninitialise", resourceCulture);
            }
        }

        public static string sUnits
        {
            get {
                return ResourceManager.GetString("sUnits", resourceCulture);
            }
        }

        public static string sUnknown
        {
            get {
                return ResourceManager.GetString("sUnknown", resourceCulture);
            }
        }

        public static string sUnlimited
        {
            get {
                return ResourceManager.GetString("sUnlimited", resourceCulture);
            }
        }

        public static string sUnlink
        {
            get {
                return ResourceManager.GetString("sUnlink", resourceCulture);
            }
        }

        public static string sUnload
        {
            get {
                return ResourceManager.GetString("sUnload", resourceCulture);
            }
        }

        public static string sUnloadAllCldata
        {
            get {
                return ResourceManager.GetString("sUnloadAllCldata", resourceCulture);
            }
        }

        public static string sUp
        {
            get {
                return ResourceManager.GetString("sUp", resourceCulture);
            }
        }

        public static string sUpper
        {
            get {
                return ResourceManager.GetString("sUpper", resourceCulture);
            }
        }

        public static string sUseAdvancedInverseTime
        {
            get {
                return ResourceManager.GetString("sUseAdvancedInverseTime", resourceCulture);
            }
        }

        public static string sUseAdvInverseTime
        {
            get {
                return ResourceManager.GetString("sUseAdvInverseTime", resourceCulture);
            }
        }

        public static string sUseCLDATAPlungeRate
        {
            get {
                return ResourceManager.GetString("sUseCLDATAPlungeRate", resourceCulture);
            }
        }

        public static string sUseCLDATASkimRate
        {
            get {
                return ResourceManager.GetString("sUseCLDATASkimRate", resourceCulture);
            }
        }

        public static string sUseCLDATATolerance
        {
            get {
                return ResourceManager.GetString("sUseCLDATATolerance", resourceCulture);
            }
        }

        public static string sUseConstantSurfaceSpeed
        {
            get {
                return ResourceManager.GetString("sUseConstantSurfaceSpeed", resourceCulture);
            }
        }

        public static string sUseFeedModeFromCLDATA
        {
            get {
                return ResourceManager.GetString("sUseFeedModeFromCLDATA", resourceCulture);
            }
        }

        public static string sUseModelLocation
        {
            get {
                return ResourceManager.GetString("sUseModelLocation", resourceCulture);
            }
        }

        public static string sUserCommands
        {
            get {
                return ResourceManager.GetString("sUserCommands", resourceCulture);
            }
        }

        public static string sUserDongles
        {
            get {
                return ResourceManager.GetString("sUserDongles", resourceCulture);
            }
        }

        public static string sUserName
        {
            get {
                return ResourceManager.GetString("sUserName", resourceCulture);
            }
        }

        public static string sUseRotaryAxesForPositioning
        {
            get {
                return ResourceManager.GetString("sUseRotaryAxesForPositioning", resourceCulture);
            }
        }

        public static string sUserParameters
        {
            get {
                return ResourceManager.GetString("sUserParameters", resourceCulture);
            }
        }

        public static string sUseSplitPostfixForFirstFile
        {
            get {
                return ResourceManager.GetString("sUseSplitPostfixForFirstFile", resourceCulture);
            }
        }

        public static string sUseToleranceFromCLDATA
        {
            get {
                return ResourceManager.GetString("sUseToleranceFromCLDATA", resourceCulture);
            }
        }

        public static string sValue
        {
            get {
                return ResourceManager.GetString("sValue", resourceCulture);
            }
        }

        public static string sValueAppearance
        {
            get {
                return ResourceManager.GetString("sValueAppearance", resourceCulture);
            }
        }

        public static string sValueForPreview
        {
            get {
                return ResourceManager.GetString("sValueForPreview", resourceCulture);
            }
        }

        public static string sValueType
        {
            get {
                return ResourceManager.GetString("sValueType", resourceCulture);
            }
        }

        public static string sVersions
        {
            get {
                return ResourceManager.GetString("sVersions", resourceCulture);
            }
        }

        public static string sVertical
        {
            get {
                return ResourceManager.GetString("sVertical", resourceCulture);
            }
        }

        public static string sView
        {
            get {
                return ResourceManager.GetString("sView", resourceCulture);
            }
        }

        public static string sViewAsComment
        {
            get {
                return ResourceManager.GetString("sViewAsComment", resourceCulture);
            }
        }

        public static string sVSeparator
        {
            get {
                return ResourceManager.GetString("sVSeparator", resourceCulture);
            }
        }

        public static string sWarn
        {
            get {
                return ResourceManager.GetString("sWarn", resourceCulture);
            }
        }

        public static string sWarningLevel
        {
            get {
                return ResourceManager.GetString("sWarningLevel", resourceCulture);
            }
        }

        public static string sWarningLevelDescription0
        {
            get {
                return ResourceManager.GetString("sWarningLevelDescription0", resourceCulture);
            }
        }

        public static string sWarningLevelDescription1
        {
            get {
                return ResourceManager.GetString("sWarningLevelDescription1", resourceCulture);
            }
        }

        public static string sWarningLevelDescription2
        {
            get {
                return ResourceManager.GetString("sWarningLevelDescription2", resourceCulture);
            }
        }

        public static string sWarningLevelDescription3
        {
            get {
                return ResourceManager.GetString("sWarningLevelDescription3", resourceCulture);
            }
        }

        public static string sWarningLevelDescription4
        {
            get {
                return ResourceManager.GetString("sWarningLevelDescription4", resourceCulture);
            }
        }

        public static string sWarningLevelDescription5
        {
            get {
                return ResourceManager.GetString("sWarningLevelDescription5", resourceCulture);
            }
        }

        public static string sWebDocumentView
        {
            get {
                return ResourceManager.GetString("sWebDocumentView", resourceCulture);
            }
        }

        public static string sWholeProgram
        {
            get {
                return ResourceManager.GetString("sWholeProgram", resourceCulture);
            }
        }

        public static string sWidth
        {
            get {
                return ResourceManager.GetString("sWidth", resourceCulture);
            }
        }

        public static string sWidthMode
        {
            get {
                return ResourceManager.GetString("sWidthMode", resourceCulture);
            }
        }

        public static string sWinding
        {
            get {
                return ResourceManager.GetString("sWinding", resourceCulture);
            }
        }

        public static string sWithdrawalDistance
        {
            get {
                return ResourceManager.GetString("sWithdrawalDistance", resourceCulture);
            }
        }

        public static string sWordWrap
        {
            get {
                return ResourceManager.GetString("sWordWrap", resourceCulture);
            }
        }

        public static string sWorkpiece
        {
            get {
                return ResourceManager.GetString("sWorkpiece", resourceCulture);
            }
        }

        public static string sWorkplane
        {
            get {
                return ResourceManager.GetString("sWorkplane", resourceCulture);
            }
        }

        public static string sWorkplaneDefinition
        {
            get {
                return ResourceManager.GetString("sWorkplaneDefinition", resourceCulture);
            }
        }

        public static string sWorkplaneForOutput
        {
            get {
                return ResourceManager.GetString("sWorkplaneForOutput", resourceCulture);
            }
        }

        public static string sWorkplaneForOutputAmp
        {
            get {
                return ResourceManager.GetString("sWorkplaneForOutputAmp", resourceCulture);
            }
        }

        public static string sWorkplaneinWorldCS
        {
            get {
                return ResourceManager.GetString("sWorkplaneinWorldCS", resourceCulture);
            }
        }

        public static string sWorkplaneSource
        {
            get {
                return ResourceManager.GetString("sWorkplaneSource", resourceCulture);
            }
        }

        public static string sYes
        {
            get {
                return ResourceManager.GetString("sYes", resourceCulture);
            }
        }

        public static string sYesForAll
        {
            get {
                return ResourceManager.GetString("sYesForAll", resourceCulture);
            }
        }
    }
}
