using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	Settings of the running program kept for the user between runs, in
	///	"&lt;application data&gt;/&lt;company&gt;/&lt;product&gt;/&lt;entry assembly&gt;.settings.xml".
	///	Values are read back as text.
	///</summary>
	public class uAssemblySettings
	{
		private Hashtable m_config = new Hashtable ();
		private string m_sFile;

		///<summary>
		///	Constructor; loads the settings saved last
		///</summary>
		public uAssemblySettings ()
		{
			Assembly assembly = Assembly.GetEntryAssembly () ?? typeof ( uAssemblySettings ).Assembly;
			m_sFile = Path.Combine ( Environment.GetFolderPath ( Environment.SpecialFolder.ApplicationData ),
				global::Utilities.CompileSwitches.CompanyName, global::Utilities.CompileSwitches.ProductName,
				assembly.GetName ().Name + ".settings.xml" );

			if ( File.Exists ( m_sFile ) )
			{
				XmlDocument doc = new XmlDocument ();
				doc.Load ( m_sFile );
				foreach ( XmlElement setting in doc.DocumentElement.SelectNodes ( "setting" ) )
				{
					m_config [ setting.GetAttribute ( "name" ) ] = setting.InnerText;
				}
			}
		}

		///<summary>The settings by name; null when absent</summary>
		public Hashtable Config
		{
			get { return m_config; }
		}

		///<summary>A setting as text; null when absent</summary>
		public string this [ string a_sKey ]
		{
			get { return m_config [ a_sKey ] == null ? null : m_config [ a_sKey ].ToString (); }
			set { m_config [ a_sKey ] = value; }
		}

		///<summary>
		///	Writes the settings so the next run reads them
		///</summary>
		public void Save ()
		{
			XmlDocument doc = new XmlDocument ();
			doc.AppendChild ( doc.CreateElement ( "settings" ) );
			foreach ( DictionaryEntry entry in m_config )
			{
				if ( entry.Value == null )
				{
					continue;
				}
				XmlElement setting = doc.CreateElement ( "setting" );
				setting.SetAttribute ( "name", entry.Key.ToString () );
				setting.InnerText = Convert.ToString ( entry.Value, CultureInfo.InvariantCulture );
				doc.DocumentElement.AppendChild ( setting );
			}
			Directory.CreateDirectory ( Path.GetDirectoryName ( m_sFile ) );
			doc.Save ( m_sFile );
		}
	}
}
