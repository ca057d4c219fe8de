/*
 * Shows the text and number formatting values of the option file's General section in a property
 * grid, ordered in PropertyOrder steps of ten. Each getter reads Optfile.General directly. Each
 * setter hands the value unchanged to domModificationManagerEx.ExecuteCommand with its own command
 * and the base's Modifier, so nothing is written to the option file from here.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sGeneral" of the option file (eSettings); the properties are those the option file
    /// comparer shows for it. Setters run the modification commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsFormatGeneral : guiSettingsProxyBase
    {
        /// <summary>
        /// Passes the owning grid to guiSettingsProxyBase, which supplies the Optfile and Modifier
        /// used below.
        /// </summary>
        public guiSettingsFormatGeneral(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        /// <summary>
        /// Format strings are passed as typed; this class neither checks nor normalises them, so an
        /// empty or null string also reaches the command.
        /// </summary>
        [DisplayName("sTimeFormat")]
        [Category("sGeneral")]
        [PropertyOrder(10)]
        public string TimeFormat
        {
            get { return Optfile.General.TimeFormat; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TimeFormat, value); }
        }

        /// <summary>
        /// Shown through domEnumConverter, and unlike the yes/no properties on other pages, the
        /// enum value goes to the command with no conversion.
        /// </summary>
        [DisplayName("sTextCase")]
        [Category("sGeneral")]
        [PropertyOrder(20)]
        [TypeConverter(typeof(domEnumConverter))]
        public eTextCase TextCase
        {
            get { return Optfile.General.TextCase; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TextCase, value); }
        }

        [DisplayName("sDateFormat")]
        [Category("sGeneral")]
        [PropertyOrder(30)]
        public string DateFormat
        {
            get { return Optfile.General.DateFormat; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.DateFormat, value); }
        }

        [DisplayName("sDurationFormat")]
        [Category("sGeneral")]
        [PropertyOrder(40)]
        public string DurationFormat
        {
            get { return Optfile.General.DurationFormat; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.DurationFormat, value); }
        }

        /// <summary>
        /// Short text values such as the separator and exponent letter have no length check here.
        /// </summary>
        [DisplayName("sDecimalSeparator")]
        [Category("sGeneral")]
        [PropertyOrder(50)]
        public string DecimalSeparator
        {
            get { return Optfile.General.DecimalSeparator; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.DecimalSeparator, value); }
        }

        [DisplayName("sExponentLetter")]
        [Category("sGeneral")]
        [PropertyOrder(60)]
        public string ExponentLetter
        {
            get { return Optfile.General.ExponentLetter; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ExponentLetter, value); }
        }

        [DisplayName("sTranslateTo")]
        [Category("sGeneral")]
        [PropertyOrder(70)]
        public string TranslateTo
        {
            get { return Optfile.General.TranslateTo; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TranslateTo, value); }
        }
    }
}
