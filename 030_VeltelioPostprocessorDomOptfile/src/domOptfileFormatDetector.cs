/*
 * Identifies the pmoptz format of a file from its first four bytes. Files that start with the zip
 * marker are told apart by their entry names. Other files are matched against a lookup built by
 * scrambling the zip marker once for each ePmoptzFormat value, using that value shifted right by 3
 * as the mask.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;
using System.Linq;
using Veltelio.Postprocessor.Utilities;
namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileFormatDetector
	{
		private static byte[] s_zipMarkerBytes = new byte[] { 0x50, 0x4b, 0x3, 0x4 };
		private static int s_iZipMarker = BitConverter.ToInt32(s_zipMarkerBytes, 0);
		/// <summary>
		/// This must stay declared after s_zipMarkerBytes, because static initializers run in
		/// textual order and CreateMarkerLookup reads those bytes.
		/// </summary>
		private static System.Linq.ILookup<int, ePmoptzFormat> s_markerLookup = CreateMarkerLookup();

		private static int ReadMarker(String a_sFile)
		{
			Byte[] marker = new Byte[4];

			using (FileStream fs = File.OpenRead(a_sFile))
			{
				// A file shorter than four bytes leaves the remaining marker bytes at zero.
				fs.Read(marker, 0, 4); // sample marker from the file
			}

			return BitConverter.ToInt32(marker, 0);
		}

		public static ePmoptzFormat GetPmoptzFormat(string a_sFile)
		{
			int mrk = ReadMarker(a_sFile);

			if (mrk == s_iZipMarker)
			{
				using (ZipFile zf = ZipFile.Read(a_sFile))
				{
					if (!zf.EntryFileNames.Contains("main.xml"))
						return ePmoptzFormat.Pmoptz1;

					if (zf.EntryFileNames.Contains("security"))
						return ePmoptzFormat.Pmoptz2Encrypted;

					return ePmoptzFormat.Pmoptz2;
				}
			}

			if (!s_markerLookup.Contains(mrk))
				return ePmoptzFormat.Unknown;

			// When several format values scramble to the same marker, the first one grouped under
			// it is returned.
			return s_markerLookup[mrk].First();
		}

		private static Int32 ScrambleMarker(Byte[] a_marker, Int32 a_iMask)
		{
			Byte[] rv = new Byte[4];

			using (uStreamScrambler sw = new uStreamScrambler(new MemoryStream(a_marker), a_iMask))
			{
				sw.Read(rv, 0, 4);
			}

			return BitConverter.ToInt32(rv, 0);
		}

		private static ILookup<Int32, ePmoptzFormat> CreateMarkerLookup()
		{
			// For example, a format value of 16 gives a mask of 2.
			return ((IEnumerable<ePmoptzFormat>)Enum.GetValues(typeof(ePmoptzFormat))).Cast<ePmoptzFormat>().ToLookup(e => ScrambleMarker(s_zipMarkerBytes, ((int)e) >> 3));
		}
	}
}
