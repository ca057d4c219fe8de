/*
 * Converts enum values to and from display strings for the component model. It prefers a localised
 * description attribute, then a plain Description attribute, then the member name.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
public class domEnumConverter: EnumConverter
{
  System.Type _EnumType;

  public domEnumConverter(Type type) : base(type)
  {
    _EnumType = type;
  }

  /// <summary>
  /// Only string is accepted as a target type; ConvertTo does not check destType again.
  /// </summary>
  public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
  {
    return destType == typeof(string);
  }

  public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
  {
    // Enum.GetName returns null for a value with no named member, such as a combination of flags,
    // and GetField then throws.
    FieldInfo fi = _EnumType.GetField(Enum.GetName(_EnumType, value));

    DescriptionLocalisedAttribute dna = (DescriptionLocalisedAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionLocalisedAttribute));

    if (dna != null)
      return dna.Description;

    DescriptionAttribute da = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

    if (da != null)
      return da.Description;

    return value.ToString();
  }

  public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
  {
    return srcType == typeof(string);
  }

  /// <summary>
  /// Localised descriptions are searched across all fields before plain ones, so a localised text
  /// wins if both match. With no match, the string is parsed as a member name, which throws
  /// ArgumentException when none fits.
  /// </summary>
  public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
  {

    foreach (FieldInfo fi in _EnumType.GetFields())
    {
      DescriptionLocalisedAttribute dna = (DescriptionLocalisedAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionLocalisedAttribute));

      if ((dna != null) && ((string)value == dna.Description))
        return Enum.Parse(_EnumType, fi.Name);
    }

    foreach (FieldInfo fi in _EnumType.GetFields())
    {
      DescriptionAttribute da = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

      if ((da != null) && ((string)value == da.Description))
        return Enum.Parse(_EnumType, fi.Name);
    }

    return Enum.Parse(_EnumType, (string)value);
  }

  static public string GetString(Type a_type, object a_value)
  {
    return new domEnumConverter(a_type).ConvertToString(a_value);
  }
}

}
