namespace Veltelio.Postprocessor.Dom.Optfile48.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Veltelio.Postprocessor.Dom.Optfile48.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string EmptyOptfileXml {
            get {
                return ResourceManager.GetString("EmptyOptfileXml", resourceCulture);
            }
        }

        internal static string pmopt3000 {
            get {
                return ResourceManager.GetString("pmopt3000", resourceCulture);
            }
        }

        internal static string pmopt3002 {
            get {
                return ResourceManager.GetString("pmopt3002", resourceCulture);
            }
        }

        internal static string pmopt3003 {
            get {
                return ResourceManager.GetString("pmopt3003", resourceCulture);
            }
        }

        internal static string pmopt3004 {
            get {
                return ResourceManager.GetString("pmopt3004", resourceCulture);
            }
        }

        internal static string pmopt3005 {
            get {
                return ResourceManager.GetString("pmopt3005", resourceCulture);
            }
        }

        internal static string pmopt3006 {
            get {
                return ResourceManager.GetString("pmopt3006", resourceCulture);
            }
        }

        internal static string pmopt3007 {
            get {
                return ResourceManager.GetString("pmopt3007", resourceCulture);
            }
        }

        internal static string pmopt3008 {
            get {
                return ResourceManager.GetString("pmopt3008", resourceCulture);
            }
        }

        internal static string pmopt3009 {
            get {
                return ResourceManager.GetString("pmopt3009", resourceCulture);
            }
        }

        internal static string pmopt3010 {
            get {
                return ResourceManager.GetString("pmopt3010", resourceCulture);
            }
        }

        internal static string pmopt3011 {
            get {
                return ResourceManager.GetString("pmopt3011", resourceCulture);
            }
        }

        internal static string pmopt3012 {
            get {
                return ResourceManager.GetString("pmopt3012", resourceCulture);
            }
        }

        internal static string pmopt3014 {
            get {
                return ResourceManager.GetString("pmopt3014", resourceCulture);
            }
        }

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

        internal static string pmopt3028 {
            get {
                return ResourceManager.GetString("pmopt3028", resourceCulture);
            }
        }

        internal static string pmopt3029 {
            get {
                return ResourceManager.GetString("pmopt3029", resourceCulture);
            }
        }

        internal static string pmopt3031 {
            get {
                return ResourceManager.GetString("pmopt3031", resourceCulture);
            }
        }

        internal static string pmopt3032 {
            get {
                return ResourceManager.GetString("pmopt3032", resourceCulture);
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
    }
}
