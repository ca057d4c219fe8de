/*
 * Holds one serializable clipboard payload of text, format and primary element id; the private
 * constructor and setters mean values are set only through Create.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[Serializable]
	public class domClipboardDataObject
	{
		private domClipboardDataObject() { }
		public static domClipboardDataObject Create(string a_text, eClipboardFormat a_format, string a_primaryElementId)
		{
			return new domClipboardDataObject() { Text = a_text, Format = a_format, PrimaryElementId = a_primaryElementId };
		}
		public string Text { get; private set; }
		public eClipboardFormat Format { get; private set; }
		public string PrimaryElementId { get; private set; }
	}
}
