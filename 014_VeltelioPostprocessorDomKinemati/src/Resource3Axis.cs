/*
 * Exposes resources embedded in this assembly as typed static properties: one string and a series
 * of byte arrays. Every property reads through the shared, lazily created ResourceManager and
 * passes the shared Culture value, so assigning Culture changes what every later read returns. No
 * value is cached here: each property get performs a fresh lookup.
 */
namespace Veltelio.Postprocessor.Dom.Kinematics48
{
  
  
    /// <summary>
    /// Has only static members; the internal constructor creates instances that hold no state.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resource3Axis {
        
        /// <summary>
        /// Null until ResourceManager is first read, then reused by every property.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default; a null culture passed to the lookups makes ResourceManager use the
        /// current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource3Axis() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built on first access only; the base name must match the embedded
                // resource's full name, or the lookups throw MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Veltelio.Postprocessor.Dom.Kinematics48.Resource3Axis", typeof(Resource3Axis).Assembly);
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
            // Affects all later reads of every property in this class, not just the next one.
            set {
                resourceCulture = value;
            }
        }
        
        internal static string _3_axis {
            get {
                // GetString returns null when the key is absent for both the chosen culture and
                // the neutral fallback.
                return ResourceManager.GetString("_3_axis", resourceCulture);
            }
        }
        
        internal static byte[] head {
            get {
                // GetObject returns null for a missing key, and the cast then yields null; an
                // entry stored as a type other than byte[] makes the cast throw
                // InvalidCastException.
                object obj = ResourceManager.GetObject("head", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] head_tool {
            get {
                object obj = ResourceManager.GetObject("head_tool", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] head_tool_end {
            get {
                object obj = ResourceManager.GetObject("head_tool_end", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] linear_head_axis_z {
            get {
                object obj = ResourceManager.GetObject("linear_head_axis_z", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] linear_sub_head_axis_z {
            get {
                object obj = ResourceManager.GetObject("linear_sub_head_axis_z", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] linear_sub_table_axis_x {
            get {
                object obj = ResourceManager.GetObject("linear_sub_table_axis_x", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] linear_sub_table_axis_y {
            get {
                object obj = ResourceManager.GetObject("linear_sub_table_axis_y", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] linear_table_axis_x {
            get {
                object obj = ResourceManager.GetObject("linear_table_axis_x", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Returns a new lookup result on each get, so callers that read it often may hold the
        /// array themselves.
        /// </summary>
        internal static byte[] linear_table_axis_y {
            get {
                object obj = ResourceManager.GetObject("linear_table_axis_y", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] symbol_head_linear_z {
            get {
                object obj = ResourceManager.GetObject("symbol_head_linear_z", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] symbol_table_linear_x {
            get {
                object obj = ResourceManager.GetObject("symbol_table_linear_x", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] symbol_table_linear_y {
            get {
                object obj = ResourceManager.GetObject("symbol_table_linear_y", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// Follows the same lookup and cast rules as the other byte-array properties.
        /// </summary>
        internal static byte[] table {
            get {
                object obj = ResourceManager.GetObject("table", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// The last of the byte-array properties; the same null and cast rules apply.
        /// </summary>
        internal static byte[] table_sub {
            get {
                object obj = ResourceManager.GetObject("table_sub", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
