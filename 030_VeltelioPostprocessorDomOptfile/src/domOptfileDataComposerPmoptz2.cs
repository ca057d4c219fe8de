/*
 * Builds a zip package of optfile data with Ionic.Zip. Setters turn XML, text and streams into
 * byte buffers queued in m_entries under paths prefixed by m_basePath. Save adds every queued
 * buffer to the archive, stamps it with a fixed date and writes the file. The root composer starts
 * with geometry, entries and satellites folders. A satellite composer is a memberwise copy that
 * shares the same zip and entry list but prefixes its paths with satellites/name/, so its entries
 * land in the one archive the root saves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Ionic.Zip;
using Veltelio.Postprocessor.Dom.Kinematics;
using System.Drawing;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public	class	domOptfileDataComposerPmoptz2
		: IOptfileDataComposer
	{
		/// <summary>
		/// Every entry and folder gets this timestamp, so the stored times do not depend on when
		/// the archive was built.
		/// </summary>
		public static DateTime		FixedDate = new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Local);
		protected string			m_basePath = string.Empty;
		protected	ZipFile			m_zip = new ZipFile();
		/// <summary>
		/// Each queued entry holds its path, encryptable flag, content bytes and checksum; entries
		/// reach the zip only in Save.
		/// </summary>
		protected	List<Tuple<string, bool, byte[], int>>	m_entries = new List<Tuple<string, bool, byte[], int>>();
	
		public	domOptfileDataComposerPmoptz2()
		{
			// Turns off the extra Windows-format time fields, so only the fixed LastModified is
			// stored.
			m_zip.EmitTimesInWindowsFormatWhenSaving = false;

			AddDirectory("geometry");
			AddDirectory("entries");
			AddDirectory("satellites");
		}
	
		#region	Object methods
		public	virtual	void	Save(string	a_sFile)
		{
			foreach	(Tuple<string, bool, byte[], int> tEntry in m_entries)
			{
				var entry = m_zip.AddEntry(tEntry.Item1, tEntry.Item3);
				entry.LastModified = FixedDate;
			}

			m_zip.Save(a_sFile);
		}
	
		private	byte[]	StreamToBytes(Stream a_stream)	
		{	
			// Reads the whole stream from position 0 and then restores the caller's position.
			var restorepos = a_stream.Position;
			a_stream.Position	=	0;
		
			byte[] ByteArray = new byte[a_stream.Length];
		
			a_stream.Read(ByteArray, 0, (int)a_stream.Length);
	
			// reset stream to before
			a_stream.Position = restorepos;
			
			return	ByteArray;
		}
	
		protected	void	XmlToEntry(string a_entryName, bool a_bEncryptable, XmlDocument a_value)
		{
			using (var stream = new MemoryStream())
			{
				a_value.Save(stream);
				stream.Seek(0, SeekOrigin.Begin);
				AddEntry(a_entryName, a_bEncryptable, (Stream)stream);
			}
		}
	
		protected	void	AddEntry(string a_entryName, bool a_bEncryptable, Stream a_stream)
		{
			using (var ms = new MemoryStream())
			{
				// Rewinds so that the whole source is copied, whatever was read from it before.
				if (a_stream.Position > 0) a_stream.Position = 0;
				a_stream.CopyTo(ms);
				// GetCheckSum receives the copy positioned at its end, because StreamToBytes
				// restores that position.
				m_entries.Add(Tuple.Create(a_entryName, a_bEncryptable, StreamToBytes(ms), GetCheckSum(ms)));
			}
		}
	
		protected	void	AddEntry(string a_entryName, bool a_bEncryptable, string a_value)
		{
			// Text passed here is stored as ASCII, while SetText stores UTF-8.
			AddEntry(a_entryName, a_bEncryptable, System.Text.Encoding.ASCII.GetBytes(a_value));
		}
	
		protected	void	AddEntry(string a_entryName, bool a_bEncryptable, byte[] a_data)
		{
			AddEntry(a_entryName, a_bEncryptable, new MemoryStream(a_data));
		}
	
		/// <summary>
		/// The base checksum is always 0; an override may compute one from the stream.
		/// </summary>
		protected	virtual	int	GetCheckSum(Stream a_stream)
		{
			return	0;
		}
	
		/// <summary>
		/// The id is used unchanged as the relative geometry path.
		/// </summary>
		public	string	GetFullDmtName(string a_sId)
		{
			return	a_sId;
		}
		#endregion
	
		#region IOptfileDataComposer implementation
		public	virtual	void	SetInfo(XmlDocument a_value)
		{
			// info.xml is the only XML entry queued as not encryptable.
			XmlToEntry(m_basePath + "info.xml"	,	false, a_value);
		}
	
		public	void	SetData(XmlDocument a_value)
		{
			XmlToEntry(m_basePath + "main.xml"	,	true, a_value);
		}
	
		public	void	SetMtd(XmlDocument a_value)
		{
			XmlToEntry(m_basePath + "machine.mtd",	true, a_value);
		}
	
		public	void	SetText(string a_sId, string a_value)
		{
			using (var stream = new MemoryStream(UTF8Encoding.UTF8.GetBytes(a_value)))
			{
				// Example: id 7 gives entries/text_7.txt at the root, and
				// satellites/S/entries/text_7.txt in satellite S.
				AddEntry(m_basePath + "entries/text_" + a_sId + ".txt"	,	true,	stream);
			}
		}
	
		public virtual void SetHelpDocument(string a_sName, string a_value)
		{
		}
	
		public	virtual void SetHelpImage(string a_sName, Image a_value)
		{
		}
		#endregion
	
		#region Veltelio.Postprocessor.Dom.Optfile.IOptfileDataComposer implementation

		protected	void	AddDirectory(string	a_sDirectory)
		{
			var entry = m_zip.AddDirectoryByName(m_basePath + a_sDirectory);
			entry.LastModified = FixedDate;
		}

		public	virtual	IOptfileDataComposer	GetSatelliteComposer(string	a_sName)
		{
			// MemberwiseClone copies references, so the satellite shares m_zip and m_entries with
			// this composer; only its base path differs.
			domOptfileDataComposerPmoptz2	result	=	MemberwiseClone() as domOptfileDataComposerPmoptz2;

			result.m_basePath = "satellites/" + a_sName + "/";

			// The parent adds the satellite's folder, and the satellite then adds its own geometry
			// and entries folders under its new base path.
			AddDirectory("satellites/" + a_sName);
			result.AddDirectory("geometry");
			result.AddDirectory("entries");

			return	result;
		}
	
		public	void SetDmt(string a_sId, Stream a_value)
		{
			string fullName = GetFullDmtName(a_sId);

			// Example: base satellites/S/ and id a\b.dmt give satellites/S/geometry/a/b.dmt, with
			// backslashes turned into the forward slashes zip paths use. A bare id such as x.dmt
			// goes straight into geometry/.
			AddEntry(Path.Combine(m_basePath, "geometry", Path.GetDirectoryName(fullName), Path.GetFileName(fullName)).Replace('\\', '/'), true, a_value);
		}
		#endregion

		public virtual void SetTranslation(string translation_name, string translation_data)
		{
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Satellites share the zip, so disposing any of them disposes the archive for all.
			m_zip.Dispose();
		}

		#endregion
	}
}
