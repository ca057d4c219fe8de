/*
 * Context-menu items that pair a report or check setting with an on/off flag. The base constructor
 * stores both and takes a display name from the enum value's localised description. The two
 * subclasses only fix the enum type.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{

	// base context menu item
   public abstract class uilContextItemBase<TEnum>
   {
      public TEnum Setting;
		public bool Value;
		public string Name;
      public uilContextItemBase(TEnum a_setting, bool a_value)
		{
         Setting = a_setting;
		   Value = a_value;
			Name = Dom.Fundamental.domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(TEnum), Setting);
		}
	}


   public class uilReportContextItem : uilContextItemBase<eReportSettings>
   {
	   public uilReportContextItem(eReportSettings a_setting, bool a_value)
		   :base(a_setting, a_value)
	   {
		}
   }


   public class uilCheckContextItem : uilContextItemBase<eCheckSettings>
   {
	   public uilCheckContextItem(eCheckSettings a_setting, bool a_value)
		   :base(a_setting, a_value)
	   {
		}
   }

}
