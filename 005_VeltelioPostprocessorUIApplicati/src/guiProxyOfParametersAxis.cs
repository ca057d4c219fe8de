/*
 * Adds an AngleStyle entry to the parameter proxy for axis parameters. The style is read only from
 * a domParameterRotaryAxis, and changes go through the same command path as the inherited setters.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// An axis parameter in the item property grids; a rotary axis shows its angle style too.
    /// </summary>
    public class guiProxyOfParametersAxis : guiProxyOfParameters
    {
        public guiProxyOfParametersAxis(domParameterBase a_item, guiPropertyGrid a_parent, bool a_bAsReference)
            : base(a_item, a_parent, a_bAsReference)
        {
        }

        [DisplayName("sAngleStyle")]
        [Category("sParameter")]
        [PropertyOrder(110)]
        [TypeConverter(typeof(domEnumConverter))]
        public eAngleStyles AngleStyle
        {
            get
            {
                // Any other kind of parameter reads as default(eAngleStyles), the enum's zero
                // value. The setter does not check the kind and issues the command for whatever
                // Item holds.
                domParameterRotaryAxis rotary = Item as domParameterRotaryAxis;
                return rotary == null ? default(eAngleStyles) : rotary.AngleStyle;
            }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterAngleStyle, Item, value); }
        }
    }
}
