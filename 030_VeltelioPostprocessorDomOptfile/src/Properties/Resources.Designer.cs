namespace Veltelio.Postprocessor.Dom.Optfile.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Veltelio.Postprocessor.Dom.Optfile.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string EmptyClipboardXml {
            get {
                return ResourceManager.GetString("EmptyClipboardXml", resourceCulture);
            }
        }

        internal static string EmptyInfoXml {
            get {
                return ResourceManager.GetString("EmptyInfoXml", resourceCulture);
            }
        }

        internal static string EmptyOptfileXml {
            get {
                return ResourceManager.GetString("EmptyOptfileXml", resourceCulture);
            }
        }

        internal static string EmptyOptfileXml2013 {
            get {
                return ResourceManager.GetString("EmptyOptfileXml2013", resourceCulture);
            }
        }

        internal static string EmptyOptfileXml2013R2 {
            get {
                return ResourceManager.GetString("EmptyOptfileXml2013R2", resourceCulture);
            }
        }

        internal static string EmptyOptfileXml2014 {
            get {
                return ResourceManager.GetString("EmptyOptfileXml2014", resourceCulture);
            }
        }

        // The pmoptNNNN schema texts are not in Resources.resx: these return null, and
        // domVersionDescriptor then skips validation.

        internal static string pmopt3017 {
            get {
                return ResourceManager.GetString("pmopt3017", resourceCulture);
            }
        }

        internal static string pmopt3018 {
            get {
                return ResourceManager.GetString("pmopt3018", resourceCulture);
            }
        }

        internal static string pmopt3020 {
            get {
                return ResourceManager.GetString("pmopt3020", resourceCulture);
            }
        }

        internal static string pmopt3022 {
            get {
                return ResourceManager.GetString("pmopt3022", resourceCulture);
            }
        }

        internal static string pmopt3023 {
            get {
                return ResourceManager.GetString("pmopt3023", resourceCulture);
            }
        }

        internal static string pmopt3024 {
            get {
                return ResourceManager.GetString("pmopt3024", resourceCulture);
            }
        }

        internal static string pmopt3026 {
            get {
                return ResourceManager.GetString("pmopt3026", resourceCulture);
            }
        }

        internal static string pmopt3027 {
            get {
                return ResourceManager.GetString("pmopt3027", resourceCulture);
            }
        }

        internal static string pmopt3029 {
            get {
                return ResourceManager.GetString("pmopt3029", resourceCulture);
            }
        }

        internal static string pmopt3033 {
            get {
                return ResourceManager.GetString("pmopt3033", resourceCulture);
            }
        }

        internal static string pmopt3034 {
            get {
                return ResourceManager.GetString("pmopt3034", resourceCulture);
            }
        }

        internal static string pmopt3035 {
            get {
                return ResourceManager.GetString("pmopt3035", resourceCulture);
            }
        }

        internal static string pmopt3038 {
            get {
                return ResourceManager.GetString("pmopt3038", resourceCulture);
            }
        }

        internal static string pmopt3039 {
            get {
                return ResourceManager.GetString("pmopt3039", resourceCulture);
            }
        }

        internal static string pmopt3040 {
            get {
                return ResourceManager.GetString("pmopt3040", resourceCulture);
            }
        }

        internal static string pmopt3041 {
            get {
                return ResourceManager.GetString("pmopt3041", resourceCulture);
            }
        }

        internal static string pmopt3042 {
            get {
                return ResourceManager.GetString("pmopt3042", resourceCulture);
            }
        }

        internal static string pmopt3043 {
            get {
                return ResourceManager.GetString("pmopt3043", resourceCulture);
            }
        }

        internal static string pmopt3044 {
            get {
                return ResourceManager.GetString("pmopt3044", resourceCulture);
            }
        }

        internal static string pmopt3046 {
            get {
                return ResourceManager.GetString("pmopt3046", resourceCulture);
            }
        }

        internal static string pmopt3049 {
            get {
                return ResourceManager.GetString("pmopt3049", resourceCulture);
            }
        }

        internal static string pmopt3060 {
            get {
                return ResourceManager.GetString("pmopt3060", resourceCulture);
            }
        }

        internal static string pmopt3061 {
            get {
                return ResourceManager.GetString("pmopt3061", resourceCulture);
            }
        }

        internal static string pmopt3063 {
            get {
                return ResourceManager.GetString("pmopt3063", resourceCulture);
            }
        }

        internal static string pmopt3064 {
            get {
                return ResourceManager.GetString("pmopt3064", resourceCulture);
            }
        }

        internal static string pmopt3065 {
            get {
                return ResourceManager.GetString("pmopt3065", resourceCulture);
            }
        }

        internal static string pmopt3070 {
            get {
                return ResourceManager.GetString("pmopt3070", resourceCulture);
            }
        }

        internal static string pmopt3071 {
            get {
                return ResourceManager.GetString("pmopt3071", resourceCulture);
            }
        }

        internal static string pmopt3072 {
            get {
                return ResourceManager.GetString("pmopt3072", resourceCulture);
            }
        }

        internal static string pmopt3073 {
            get {
                return ResourceManager.GetString("pmopt3073", resourceCulture);
            }
        }

        internal static string pmopt3074 {
            get {
                return ResourceManager.GetString("pmopt3074", resourceCulture);
            }
        }

        internal static string pmopt3075 {
            get {
                return ResourceManager.GetString("pmopt3075", resourceCulture);
            }
        }

        internal static string pmopt3076 {
            get {
                return ResourceManager.GetString("pmopt3076", resourceCulture);
            }
        }

        internal static string pmopt3077 {
            get {
                return ResourceManager.GetString("pmopt3077", resourceCulture);
            }
        }

        internal static string pmopt3078 {
            get {
                return ResourceManager.GetString("pmopt3078", resourceCulture);
            }
        }

        internal static string pmopt3079 {
            get {
                return ResourceManager.GetString("pmopt3079", resourceCulture);
            }
        }

        internal static string pmopt3080 {
            get {
                return ResourceManager.GetString("pmopt3080", resourceCulture);
            }
        }

        internal static string pmopt3081 {
            get {
                return ResourceManager.GetString("pmopt3081", resourceCulture);
            }
        }

        internal static string pmopt3082 {
            get {
                return ResourceManager.GetString("pmopt3082", resourceCulture);
            }
        }

        internal static string pmopt3083 {
            get {
                return ResourceManager.GetString("pmopt3083", resourceCulture);
            }
        }

        internal static string pmopt3085 {
            get {
                return ResourceManager.GetString("pmopt3085", resourceCulture);
            }
        }

        internal static string pmopt3086 {
            get {
                return ResourceManager.GetString("pmopt3086", resourceCulture);
            }
        }

        internal static string pmopt3087 {
            get {
                return ResourceManager.GetString("pmopt3087", resourceCulture);
            }
        }

        internal static string pmopt3088 {
            get {
                return ResourceManager.GetString("pmopt3088", resourceCulture);
            }
        }

        internal static string pmopt3089 {
            get {
                return ResourceManager.GetString("pmopt3089", resourceCulture);
            }
        }

        internal static string pmopt3090 {
            get {
                return ResourceManager.GetString("pmopt3090", resourceCulture);
            }
        }

        internal static string pmopt3091 {
            get {
                return ResourceManager.GetString("pmopt3091", resourceCulture);
            }
        }

        internal static string pmopt3093 {
            get {
                return ResourceManager.GetString("pmopt3093", resourceCulture);
            }
        }

        internal static string pmopt3094 {
            get {
                return ResourceManager.GetString("pmopt3094", resourceCulture);
            }
        }

        internal static string pmopt3095 {
            get {
                return ResourceManager.GetString("pmopt3095", resourceCulture);
            }
        }

        internal static string pmopt3106 {
            get {
                return ResourceManager.GetString("pmopt3106", resourceCulture);
            }
        }

        internal static string pmopt3107 {
            get {
                return ResourceManager.GetString("pmopt3107", resourceCulture);
            }
        }

        internal static string pmopt3108 {
            get {
                return ResourceManager.GetString("pmopt3108", resourceCulture);
            }
        }

        internal static string pmopt3109 {
            get {
                return ResourceManager.GetString("pmopt3109", resourceCulture);
            }
        }

        internal static string pmopt3110 {
            get {
                return ResourceManager.GetString("pmopt3110", resourceCulture);
            }
        }

        internal static string pmopt3111 {
            get {
                return ResourceManager.GetString("pmopt3111", resourceCulture);
            }
        }

        internal static string pmopt3113 {
            get {
                return ResourceManager.GetString("pmopt3113", resourceCulture);
            }
        }

        internal static string pmopt3114 {
            get {
                return ResourceManager.GetString("pmopt3114", resourceCulture);
            }
        }

        internal static string pmopt3115 {
            get {
                return ResourceManager.GetString("pmopt3115", resourceCulture);
            }
        }

        internal static string pmopt3117 {
            get {
                return ResourceManager.GetString("pmopt3117", resourceCulture);
            }
        }

        internal static string pmopt3118 {
            get {
                return ResourceManager.GetString("pmopt3118", resourceCulture);
            }
        }

        internal static string pmopt3121 {
            get {
                return ResourceManager.GetString("pmopt3121", resourceCulture);
            }
        }

        internal static string pmopt3122 {
            get {
                return ResourceManager.GetString("pmopt3122", resourceCulture);
            }
        }

        internal static string pmopt3126 {
            get {
                return ResourceManager.GetString("pmopt3126", resourceCulture);
            }
        }

        internal static string pmopt3127 {
            get {
                return ResourceManager.GetString("pmopt3127", resourceCulture);
            }
        }

        internal static string pmopt3128 {
            get {
                return ResourceManager.GetString("pmopt3128", resourceCulture);
            }
        }

        internal static string pmopt3129 {
            get {
                return ResourceManager.GetString("pmopt3129", resourceCulture);
            }
        }

        internal static string pmopt3130 {
            get {
                return ResourceManager.GetString("pmopt3130", resourceCulture);
            }
        }

        internal static string pmopt3131 {
            get {
                return ResourceManager.GetString("pmopt3131", resourceCulture);
            }
        }

        internal static string pmopt3132 {
            get {
                return ResourceManager.GetString("pmopt3132", resourceCulture);
            }
        }

        internal static string pmopt3133 {
            get {
                return ResourceManager.GetString("pmopt3133", resourceCulture);
            }
        }

        internal static string pmopt3134 {
            get {
                return ResourceManager.GetString("pmopt3134", resourceCulture);
            }
        }

        internal static string pmopt3135 {
            get {
                return ResourceManager.GetString("pmopt3135", resourceCulture);
            }
        }

        internal static string pmopt3136 {
            get {
                return ResourceManager.GetString("pmopt3136", resourceCulture);
            }
        }

        internal static string pmopt3138 {
            get {
                return ResourceManager.GetString("pmopt3138", resourceCulture);
            }
        }

        internal static string pmopt3139 {
            get {
                return ResourceManager.GetString("pmopt3139", resourceCulture);
            }
        }

        internal static string pmopt3140 {
            get {
                return ResourceManager.GetString("pmopt3140", resourceCulture);
            }
        }

        internal static string pmopt3142 {
            get {
                return ResourceManager.GetString("pmopt3142", resourceCulture);
            }
        }

        internal static string pmopt3143 {
            get {
                return ResourceManager.GetString("pmopt3143", resourceCulture);
            }
        }

        internal static string pmopt3144 {
            get {
                return ResourceManager.GetString("pmopt3144", resourceCulture);
            }
        }

        internal static string pmopt3147 {
            get {
                return ResourceManager.GetString("pmopt3147", resourceCulture);
            }
        }

        internal static string pmopt3148 {
            get {
                return ResourceManager.GetString("pmopt3148", resourceCulture);
            }
        }

        internal static string pmopt3150 {
            get {
                return ResourceManager.GetString("pmopt3150", resourceCulture);
            }
        }

        internal static string pmopt3151 {
            get {
                return ResourceManager.GetString("pmopt3151", resourceCulture);
            }
        }

        internal static string pmopt3153 {
            get {
                return ResourceManager.GetString("pmopt3153", resourceCulture);
            }
        }

        internal static string pmopt3157 {
            get {
                return ResourceManager.GetString("pmopt3157", resourceCulture);
            }
        }

        internal static string pmopt3158 {
            get {
                return ResourceManager.GetString("pmopt3158", resourceCulture);
            }
        }

        internal static string pmopt3159 {
            get {
                return ResourceManager.GetString("pmopt3159", resourceCulture);
            }
        }

        internal static string pmopt3160 {
            get {
                return ResourceManager.GetString("pmopt3160", resourceCulture);
            }
        }

        internal static string pmopt3161 {
            get {
                return ResourceManager.GetString("pmopt3161", resourceCulture);
            }
        }

        internal static string pmopt3163 {
            get {
                return ResourceManager.GetString("pmopt3163", resourceCulture);
            }
        }

        internal static string pmopt3164 {
            get {
                return ResourceManager.GetString("pmopt3164", resourceCulture);
            }
        }

        internal static string pmopt3169 {
            get {
                return ResourceManager.GetString("pmopt3169", resourceCulture);
            }
        }

        internal static string pmopt3173 {
            get {
                return ResourceManager.GetString("pmopt3173", resourceCulture);
            }
        }

        internal static string pmopt3176 {
            get {
                return ResourceManager.GetString("pmopt3176", resourceCulture);
            }
        }

        internal static string pmopt3179 {
            get {
                return ResourceManager.GetString("pmopt3179", resourceCulture);
            }
        }

        internal static string pmopt3181 {
            get {
                return ResourceManager.GetString("pmopt3181", resourceCulture);
            }
        }

        internal static string pmopt3182 {
            get {
                return ResourceManager.GetString("pmopt3182", resourceCulture);
            }
        }

        internal static string pmopt3184 {
            get {
                return ResourceManager.GetString("pmopt3184", resourceCulture);
            }
        }

        internal static string ScriptletAxisMode4ToolpathEndBefore3060 {
            get {
                return ResourceManager.GetString("ScriptletAxisMode4ToolpathEndBefore3060", resourceCulture);
            }
        }

        internal static string ScriptletGetAxisMode62 {
            get {
                return ResourceManager.GetString("ScriptletGetAxisMode62", resourceCulture);
            }
        }

        internal static string ScriptletGetFeedRateType62 {
            get {
                return ResourceManager.GetString("ScriptletGetFeedRateType62", resourceCulture);
            }
        }

        internal static string ScriptletGetMoveType65 {
            get {
                return ResourceManager.GetString("ScriptletGetMoveType65", resourceCulture);
            }
        }

        internal static string ScriptletImitateOldFeedRateAferCyclesEnd {
            get {
                return ResourceManager.GetString("ScriptletImitateOldFeedRateAferCyclesEnd", resourceCulture);
            }
        }

        internal static string ScriptletImitateOldFeedRateAferCyclesStart {
            get {
                return ResourceManager.GetString("ScriptletImitateOldFeedRateAferCyclesStart", resourceCulture);
            }
        }

        internal static string ScriptletJoinupEnd47 {
            get {
                return ResourceManager.GetString("ScriptletJoinupEnd47", resourceCulture);
            }
        }

        internal static string ScriptletJoinupStart47 {
            get {
                return ResourceManager.GetString("ScriptletJoinupStart47", resourceCulture);
            }
        }

        internal static string ScriptletNotInitialisableParamsBeg {
            get {
                return ResourceManager.GetString("ScriptletNotInitialisableParamsBeg", resourceCulture);
            }
        }

        internal static string ScriptletNotInitialisableParamsEnd {
            get {
                return ResourceManager.GetString("ScriptletNotInitialisableParamsEnd", resourceCulture);
            }
        }

        internal static string ScriptletProbingMergerSwitcherEnd {
            get {
                return ResourceManager.GetString("ScriptletProbingMergerSwitcherEnd", resourceCulture);
            }
        }

        internal static string ScriptletProbingMergerSwitcherStart {
            get {
                return ResourceManager.GetString("ScriptletProbingMergerSwitcherStart", resourceCulture);
            }
        }

        internal static string ScriptletRetractAndReconfigureEnd65 {
            get {
                return ResourceManager.GetString("ScriptletRetractAndReconfigureEnd65", resourceCulture);
            }
        }

        internal static string ScriptletRetractAndReconfigureStart65 {
            get {
                return ResourceManager.GetString("ScriptletRetractAndReconfigureStart65", resourceCulture);
            }
        }

        internal static string ScriptletSetParamAndUpdatedProperty {
            get {
                return ResourceManager.GetString("ScriptletSetParamAndUpdatedProperty", resourceCulture);
            }
        }

        internal static string ScriptMergeCallCommandTemplateFunction {
            get {
                return ResourceManager.GetString("ScriptMergeCallCommandTemplateFunction", resourceCulture);
            }
        }

        internal static string ScriptMergeModeSwitchTemplateFunction {
            get {
                return ResourceManager.GetString("ScriptMergeModeSwitchTemplateFunction", resourceCulture);
            }
        }

        internal static string ScriptMergeSwitchModeCallCommandTemplateFunction {
            get {
                return ResourceManager.GetString("ScriptMergeSwitchModeCallCommandTemplateFunction", resourceCulture);
            }
        }
    }
}
