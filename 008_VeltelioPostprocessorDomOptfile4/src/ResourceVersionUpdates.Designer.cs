namespace Veltelio.Postprocessor.Dom.Optfile48 {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceVersionUpdates {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceVersionUpdates() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Veltelio.Postprocessor.Dom.Optfile48.ResourceVersionUpdates", typeof(ResourceVersionUpdates).Assembly);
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

        internal static string UpdateInfo3011 {
            get {
                return ResourceManager.GetString("UpdateInfo3011", resourceCulture);
            }
        }

        internal static string UpdateInfo3012 {
            get {
                return ResourceManager.GetString("UpdateInfo3012", resourceCulture);
            }
        }

        internal static string UpdateInfo3013 {
            get {
                return ResourceManager.GetString("UpdateInfo3013", resourceCulture);
            }
        }

        internal static string UpdateInfo3014 {
            get {
                return ResourceManager.GetString("UpdateInfo3014", resourceCulture);
            }
        }

        internal static string UpdateInfo3015 {
            get {
                return ResourceManager.GetString("UpdateInfo3015", resourceCulture);
            }
        }

        internal static string UpdateInfo3016 {
            get {
                return ResourceManager.GetString("UpdateInfo3016", resourceCulture);
            }
        }

        internal static string UpdateInfo3017 {
            get {
                return ResourceManager.GetString("UpdateInfo3017", resourceCulture);
            }
        }

        internal static string UpdateInfo3018 {
            get {
                return ResourceManager.GetString("UpdateInfo3018", resourceCulture);
            }
        }

        internal static string UpdateInfo3019 {
            get {
                return ResourceManager.GetString("UpdateInfo3019", resourceCulture);
            }
        }

        internal static string UpdateInfo3021 {
            get {
                return ResourceManager.GetString("UpdateInfo3021", resourceCulture);
            }
        }

        internal static string UpdateInfo3022 {
            get {
                return ResourceManager.GetString("UpdateInfo3022", resourceCulture);
            }
        }

        internal static string UpdateInfo3023 {
            get {
                return ResourceManager.GetString("UpdateInfo3023", resourceCulture);
            }
        }

        internal static string UpdateInfo3024 {
            get {
                return ResourceManager.GetString("UpdateInfo3024", resourceCulture);
            }
        }

        internal static string UpdateInfo3026 {
            get {
                return ResourceManager.GetString("UpdateInfo3026", resourceCulture);
            }
        }

        internal static string UpdateInfo3027 {
            get {
                return ResourceManager.GetString("UpdateInfo3027", resourceCulture);
            }
        }

        internal static string UpdateInfo3028 {
            get {
                return ResourceManager.GetString("UpdateInfo3028", resourceCulture);
            }
        }

        internal static string UpdateInfo3029 {
            get {
                return ResourceManager.GetString("UpdateInfo3029", resourceCulture);
            }
        }

        internal static string UpdateInfo3030 {
            get {
                return ResourceManager.GetString("UpdateInfo3030", resourceCulture);
            }
        }

        internal static string UpdateInfo3032 {
            get {
                return ResourceManager.GetString("UpdateInfo3032", resourceCulture);
            }
        }

        internal static string UpdateInfo3033 {
            get {
                return ResourceManager.GetString("UpdateInfo3033", resourceCulture);
            }
        }

        internal static string UpdateInfo3034 {
            get {
                return ResourceManager.GetString("UpdateInfo3034", resourceCulture);
            }
        }

        internal static string UpdateInfo3035 {
            get {
                return ResourceManager.GetString("UpdateInfo3035", resourceCulture);
            }
        }

        internal static string UpdateInfo3036 {
            get {
                return ResourceManager.GetString("UpdateInfo3036", resourceCulture);
            }
        }

        internal static string UpdateInfo3037 {
            get {
                return ResourceManager.GetString("UpdateInfo3037", resourceCulture);
            }
        }

        internal static string UpdateInfo3038 {
            get {
                return ResourceManager.GetString("UpdateInfo3038", resourceCulture);
            }
        }

        internal static string UpdateInfo3039 {
            get {
                return ResourceManager.GetString("UpdateInfo3039", resourceCulture);
            }
        }

        internal static string UpdateInfo3040 {
            get {
                return ResourceManager.GetString("UpdateInfo3040", resourceCulture);
            }
        }

        internal static string UpdateInfo3041 {
            get {
                return ResourceManager.GetString("UpdateInfo3041", resourceCulture);
            }
        }

        internal static string UpdateInfo3042 {
            get {
                return ResourceManager.GetString("UpdateInfo3042", resourceCulture);
            }
        }

        internal static string UpdateInfo3043 {
            get {
                return ResourceManager.GetString("UpdateInfo3043", resourceCulture);
            }
        }

        internal static string UpdateInfo3044 {
            get {
                return ResourceManager.GetString("UpdateInfo3044", resourceCulture);
            }
        }

        internal static string UpdateInfo3045 {
            get {
                return ResourceManager.GetString("UpdateInfo3045", resourceCulture);
            }
        }

        internal static string UpdateInfo3046 {
            get {
                return ResourceManager.GetString("UpdateInfo3046", resourceCulture);
            }
        }

        internal static string UpdateInfo3047 {
            get {
                return ResourceManager.GetString("UpdateInfo3047", resourceCulture);
            }
        }

        internal static string UpdateInfo3048 {
            get {
                return ResourceManager.GetString("UpdateInfo3048", resourceCulture);
            }
        }

        internal static string UpdateInfo3049 {
            get {
                return ResourceManager.GetString("UpdateInfo3049", resourceCulture);
            }
        }
    }
}
