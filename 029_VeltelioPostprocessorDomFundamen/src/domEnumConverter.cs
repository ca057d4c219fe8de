namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Converter that is used to convert global enumeration from dom library (and console application)
	/// as combobox items in post-processor's editor.
	/// </summary>
	public class domEnumConverter : domEnumConverterBase< DescriptionLocalisedAttribute >
	{
		/// <summary>
		/// Shows enum members by their DescriptionLocalisedAttribute text.
		/// </summary>
		public domEnumConverter(System.Type a_type) : base(a_type) {
		}
	}
}
