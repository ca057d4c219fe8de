namespace Veltelio.Postprocessor.Controls.OutputView
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute( "System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0" )]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute( global::System.ComponentModel.EditorBrowsableState.Advanced )]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ( resourceMan == null )
                {
                    resourceMan = new global::System.Resources.ResourceManager( "Veltelio.Postprocessor.Controls.OutputView.Resource", typeof( Resource ).Assembly );
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute( global::System.ComponentModel.EditorBrowsableState.Advanced )]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string s71133118
        {
            get { return ResourceManager.GetString( "s71133118", resourceCulture ); }
        }

        internal static string s71133120
        {
            get { return ResourceManager.GetString( "s71133120", resourceCulture ); }
        }

        internal static string s71133121
        {
            get { return ResourceManager.GetString( "s71133121", resourceCulture ); }
        }

        internal static string s71133126
        {
            get { return ResourceManager.GetString( "s71133126", resourceCulture ); }
        }

        internal static string s71133129
        {
            get { return ResourceManager.GetString( "s71133129", resourceCulture ); }
        }

        internal static string s71133131
        {
            get { return ResourceManager.GetString( "s71133131", resourceCulture ); }
        }

        internal static string s71133132
        {
            get { return ResourceManager.GetString( "s71133132", resourceCulture ); }
        }

        internal static string s71133138
        {
            get { return ResourceManager.GetString( "s71133138", resourceCulture ); }
        }

        internal static string s71133139
        {
            get { return ResourceManager.GetString( "s71133139", resourceCulture ); }
        }

        internal static string s71133140
        {
            get { return ResourceManager.GetString( "s71133140", resourceCulture ); }
        }

        internal static string s71133142
        {
            get { return ResourceManager.GetString( "s71133142", resourceCulture ); }
        }

        internal static string s71133143
        {
            get { return ResourceManager.GetString( "s71133143", resourceCulture ); }
        }

        internal static string s71133156
        {
            get { return ResourceManager.GetString( "s71133156", resourceCulture ); }
        }

        internal static string s71133161
        {
            get { return ResourceManager.GetString( "s71133161", resourceCulture ); }
        }

        internal static string s71133168
        {
            get { return ResourceManager.GetString( "s71133168", resourceCulture ); }
        }

        internal static string s71133169
        {
            get { return ResourceManager.GetString( "s71133169", resourceCulture ); }
        }

        internal static string sText
        {
            get { return ResourceManager.GetString( "sText", resourceCulture ); }
        }
    }
}
