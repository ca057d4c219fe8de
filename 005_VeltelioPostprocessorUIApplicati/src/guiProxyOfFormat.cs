/*
 * Presents a format's settings in the item property grids, sorted within the sFormat category by
 * their PropertyOrder values 10 to 130. Getters read the element directly. Setters never write it;
 * they pass the element and the new value to domModificationManagerEx.ExecuteCommand with the
 * matching eModificationCommand, so each change goes through the modification manager. The element
 * holds the three yes/no settings as bools, and the grid shows them as eProxyBoolean, which the
 * getters and setters translate in both directions.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// A format in the item property grids (properties as the option file comparer shows them);
    /// each setter runs the modification command.
    /// </summary>
    public class guiProxyOfFormat : guiProxyOfBlockItemBase
    {
        /// <summary>
        /// The only reference to the format. Nothing is cached, so values read after an undo or
        /// redo come from the element.
        /// </summary>
        private domFormat m_item;

        public guiProxyOfFormat(domFormat a_item, guiPropertyGrid a_parent)
            : base(a_parent)
        {
            m_item = a_item;
            // Marks the element kind, as "command" does in the command proxy.
            m_sType = "format";
        }

        [Browsable(false)]
        public domFormat Item
        {
            get { return m_item; }
        }

        [DisplayName("sName")]
        [Category("sFormat")]
        [PropertyOrder(10)]
        public string Name
        {
            // No setter, so the name is shown read-only and cannot be changed from the grid.
            get { return m_item.Name; }
        }

        [DisplayName("sDependency")]
        [Category("sFormat")]
        [PropertyOrder(20)]
        [TypeConverter(typeof(domEnumConverter))]
        public eDependency Dependency
        {
            get { return m_item.Dependency; }
            // Enum values chosen through domEnumConverter are passed to the command unchanged.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatDependency, m_item, value); }
        }

        [DisplayName("sOutputToTape")]
        [Category("sFormat")]
        [PropertyOrder(30)]
        [TypeConverter(typeof(domEnumConverter))]
        public eOutputToTape OutputToTape
        {
            get { return m_item.OutputToTape; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatOutputToTape, m_item, value); }
        }

        [DisplayName("sWidth")]
        [Category("sFormat")]
        [PropertyOrder(40)]
        public int Width
        {
            get { return m_item.Width; }
            // The entered int goes to the command unchanged; this setter checks no range.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatWidth, m_item, value); }
        }

        [DisplayName("sWidthMode")]
        [Category("sFormat")]
        [PropertyOrder(50)]
        [TypeConverter(typeof(domEnumConverter))]
        public eWidthMode WidthMode
        {
            get { return m_item.WidthMode; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatWidthMode, m_item, value); }
        }

        [DisplayName("sDescription")]
        [Category("sFormat")]
        [PropertyOrder(60)]
        public string Description
        {
            get { return m_item.Description; }
            // The description text is passed as entered, including an empty string.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatDescription, m_item, value); }
        }

        [DisplayName("sDecimalZero")]
        [Category("sFormat")]
        [PropertyOrder(70)]
        [TypeConverter(typeof(domEnumConverter))]
        public eDecimalZero DecimalZero
        {
            get { return m_item.DecimalZero; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatDecimalZero, m_item, value); }
        }

        [DisplayName("sDecimalSeparator")]
        [Category("sFormat")]
        [PropertyOrder(80)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean DecimalSeparator
        {
            // A true bool shows as eProxyBoolean.True and a false one as eProxyBoolean.False.
            get { return m_item.DecimalSeparator ? eProxyBoolean.True : eProxyBoolean.False; }
            // Only eProxyBoolean.True sends true, and any other value of the enum sends false. For
            // example, choosing False runs FormatDecimalSeparator with false.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatDecimalSeparator, m_item, value == eProxyBoolean.True); }
        }

        [DisplayName("sExponent")]
        [Category("sFormat")]
        [PropertyOrder(90)]
        public int Exponent
        {
            get { return m_item.Exponent; }
            // Exponent, like Width, reaches the command as the entered int.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatExponent, m_item, value); }
        }

        [DisplayName("sIntegerZero")]
        [Category("sFormat")]
        [PropertyOrder(100)]
        [TypeConverter(typeof(domEnumConverter))]
        public eIntegerZero IntegerZero
        {
            get { return m_item.IntegerZero; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatIntegerZero, m_item, value); }
        }

        [DisplayName("sLeadingZeros")]
        [Category("sFormat")]
        [PropertyOrder(110)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean LeadingZeros
        {
            get { return m_item.LeadingZeros ? eProxyBoolean.True : eProxyBoolean.False; }
            // Same mapping as DecimalSeparator: True sends true, anything else sends false.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatLeadingZeros, m_item, value == eProxyBoolean.True); }
        }

        [DisplayName("sSignOutput")]
        [Category("sFormat")]
        [PropertyOrder(120)]
        [TypeConverter(typeof(domEnumConverter))]
        public eSignOutput SignOutput
        {
            get { return m_item.SignOutput; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatSignOutput, m_item, value); }
        }

        [DisplayName("sTrailingZeros")]
        [Category("sFormat")]
        [PropertyOrder(130)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean TrailingZeros
        {
            get { return m_item.TrailingZeros ? eProxyBoolean.True : eProxyBoolean.False; }
            // Same mapping as DecimalSeparator: True sends true, anything else sends false.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatTrailingZeros, m_item, value == eProxyBoolean.True); }
        }

        /// <summary>
        /// The format's name stands for the proxy wherever it is shown as text.
        /// </summary>
        public override string ToString()
        {
            return m_item.Name;
        }
    }
}
