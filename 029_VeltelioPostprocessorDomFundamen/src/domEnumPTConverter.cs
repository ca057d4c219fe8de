namespace Veltelio.Postprocessor.Dom.Fundamental
{

	/// <summary>
	/// Converter that is used to convert global enumeration from dom library (and console application)
	/// as combobox items in post-processor's editor which require no translation.
	/// Kind of enumeration which should be displayed like kinematic and simulation enumeration that should has no translation.
	/// </summary>
	public class domEnumPTConverter : domEnumConverterBase< PlainTextDefinitionAttribute > {
		/// <summary>
		/// Shows enum members by their PlainTextDefinitionAttribute text, with no translation.
		/// </summary>
		public domEnumPTConverter(System.Type a_type) : base(a_type){}
	}
}
