using System.Reflection;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Reads optfiles of versions 1700 to 3017: the convertor of assembly OptfileConvertor3018
	/// turns them into version 3018, which the 3018 reader then loads.
	///</summary>
	public class domOptfileReader3017 : domOptfileReader3018
	{
		#region data
		///<summary>
		/// The convertor, created by reflection so that no build depends on its assembly.
		///</summary>
		private object m_convertor;
		#endregion

		#region construction
		///<summary>
		/// A missing convertor assembly fails here, before anything is loaded.
		///</summary>
		public domOptfileReader3017(INotifierInteractive a_notifier):
			base(a_notifier)
		{
			m_convertor = System.Activator.CreateInstance("OptfileConvertor3018", "domOptfileConvertor3018").Unwrap();
		}
		#endregion

		#region conversion
		///<summary>
		/// Converts the document down to version 3018.
		///</summary>
		private XmlDocument ConvertOld(XmlDocument a_xmlDocument)
		{
			return m_convertor.GetType().InvokeMember("Convert", BindingFlags.InvokeMethod, null, m_convertor,
				new object[] { a_xmlDocument }) as XmlDocument;
		}

		///<summary>
		/// The 3018 reader only ever sees the converted document.
		///</summary>
		public override domOptfile Load(IOptfileDataProvider a_dataProvider)
		{
			return base.Load(new domOptfileDataProviderXml(ConvertOld(a_dataProvider.GetData()), a_dataProvider.FileName));
		}
		#endregion
	}
}
