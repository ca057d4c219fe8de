/*
 * Preset types numbered 0 to 5, with PresetSimple as the default.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public enum eAccPresetType
	{
		PresetSimple = 0,
		PresetToolLength,
		PresetRTCP,
		PresetWp,
		PresetAs3plus2,
		PresetAsMxs
	}
}
