/*
 * A composer that writes only plain text. Of everything handed to it, it keeps just the string
 * from the last SetText call, whatever its id, and Save writes that string to the file. The other
 * setters and Dispose do nothing.
 */
#region Using directives
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using Ionic.Zip;
using Veltelio.Postprocessor.Dom.Kinematics;
#endregion

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class	domOptfileDataComposerPlainText
		: IOptfileDataComposer
	{
		private	string		m_text;

		public domOptfileDataComposerPlainText()
		{
		}

		#region IOptfileDataComposer Members

		public void SetData(XmlDocument a_value)
		{
		}
		
		public void SetText(string a_sId, string a_value)
		{
			// Each call overwrites the previous text, so only the last one reaches the file.
			m_text = a_value;
		}

		public void SetHelpDocument(string a_sName, string a_value)
		{
		}

		public void SetHelpImage(string a_sName, Image a_value)
		{
		}

		public void SetInfo(XmlDocument a_value)
		{
		}

		public	IOptfileDataComposer	GetSatelliteComposer(string a_sName)
		{
			// Each satellite is a fresh, separate composer, so text set on it never reaches this
			// composer's file.
			return	new domOptfileDataComposerPlainText();
		}
		
		public void Save(string	a_sFile)
		{
			File.WriteAllText(a_sFile, m_text);
		}

		#endregion

		#region IKinematicsDataComposer Members

		public void SetMtd(XmlDocument a_value)
		{
		}

		public void SetDmt(string a_sId, Stream a_value)
		{
		}
		
		public virtual void SetTranslation(string translation_name, string translation_data)
		{
		}
		#endregion
		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}
