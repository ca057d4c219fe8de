namespace Veltelio.Postprocessor.Dom.Kinematics48
{
  
  
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resource5AxisTableTable {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource5AxisTableTable() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Veltelio.Postprocessor.Dom.Kinematics48.Resource5AxisTableTable", typeof(Resource5AxisTableTable).Assembly);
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
        
        internal static string _5_axis_table_table {
            get {
                return ResourceManager.GetString("_5_axis_table_table", resourceCulture);
            }
        }
        
        internal static byte[] head {
            get {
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
        
        internal static byte[] linear_table_axis_y {
            get {
                object obj = ResourceManager.GetObject("linear_table_axis_y", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] rotary_table_x {
            get {
                object obj = ResourceManager.GetObject("rotary_table_x", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] rotary_table_z {
            get {
                object obj = ResourceManager.GetObject("rotary_table_z", resourceCulture);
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
        
        internal static byte[] symbol_table_rotary_x {
            get {
                object obj = ResourceManager.GetObject("symbol_table_rotary_x", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] symbol_table_rotary_z {
            get {
                object obj = ResourceManager.GetObject("symbol_table_rotary_z", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] table {
            get {
                object obj = ResourceManager.GetObject("table", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
