/*
 * Shows the block numbering and block formatting values of the option file's General section in a
 * property grid, ordered in PropertyOrder steps of ten. Each getter reads Optfile.General
 * directly. Each setter writes nothing itself: it hands the value to
 * domModificationManagerEx.ExecuteCommand with the matching command and the base's Modifier.
 * Yes/no values pass through the base's ConvertToSpecialBool on the way out and ConvertToBool on
 * the way back.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "s71133368" of the option file (eSettings); the properties are those the option file
    /// comparer shows for it. Setters run the modification commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsFormatBlocksProxy : guiSettingsProxyBase
    {
        /// <summary>
        /// Passes the owning grid to guiSettingsProxyBase, which supplies the Optfile and Modifier
        /// used by every property below.
        /// </summary>
        public guiSettingsFormatBlocksProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        /// <summary>
        /// The three output switches appear in the grid as eProxyBoolean through domEnumConverter,
        /// not as bool, and each is converted back with ConvertToBool before its command runs.
        /// </summary>
        [DisplayName("sBlockNumberOutput")]
        [Category("s71133368")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean BlockNumberOutput
        {
            get { return ConvertToSpecialBool(Optfile.General.BlockNumberOutput); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberOutput, ConvertToBool(value)); }
        }

        [DisplayName("sBlockNumberOutputForTables")]
        [Category("s71133368")]
        [PropertyOrder(20)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean BlockNumberOutputForTables
        {
            get { return ConvertToSpecialBool(Optfile.General.BlockNumberOutputForTables); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberOutputForTables, ConvertToBool(value)); }
        }

        [DisplayName("sBlockNumberOutputForNestedText")]
        [Category("s71133368")]
        [PropertyOrder(30)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean BlockNumberOutputForNestedTexts
        {
            get { return ConvertToSpecialBool(Optfile.General.BlockNumberOutputForNestedTexts); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberOutputForNestedTexts, ConvertToBool(value)); }
        }

        /// <summary>
        /// This class does not compare min, max or increment with each other; each value goes to
        /// its own command unchanged.
        /// </summary>
        [DisplayName("sBlockNumberMin")]
        [Category("s71133368")]
        [PropertyOrder(40)]
        public double BlockNumberMin
        {
            get { return Optfile.General.BlockNumberMin; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberMin, value); }
        }

        [DisplayName("sBlockNumberMax")]
        [Category("s71133368")]
        [PropertyOrder(50)]
        public double BlockNumberMax
        {
            get { return Optfile.General.BlockNumberMax; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberMax, value); }
        }

        [DisplayName("sBlockNumberIncrement")]
        [Category("s71133368")]
        [PropertyOrder(60)]
        public double BlockNumberIncrement
        {
            get { return Optfile.General.BlockNumberIncrement; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockNumberIncrement, value); }
        }

        /// <summary>
        /// An int that goes to its command as entered, with no check here.
        /// </summary>
        [DisplayName("sOutputBlockNumberEach")]
        [Category("s71133368")]
        [PropertyOrder(70)]
        public int OutputBlockNumberEach
        {
            get { return Optfile.General.OutputBlockNumberEach; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.OutputBlockNumberEach, value); }
        }

        /// <summary>
        /// The block end and item separator strings are passed as typed, including empty or null.
        /// </summary>
        [DisplayName("sBlockEndString")]
        [Category("s71133368")]
        [PropertyOrder(80)]
        public string BlockEnd
        {
            get { return Optfile.General.BlockEnd; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockEnd, value); }
        }

        [DisplayName("sBlockItemsSeparator")]
        [Category("s71133368")]
        [PropertyOrder(90)]
        public string BlockItemSeparator
        {
            get { return Optfile.General.BlockItemSeparator; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.BlockItemSeparator, value); }
        }

        /// <summary>
        /// Follows the same eProxyBoolean conversion as the output switches above.
        /// </summary>
        [DisplayName("sTrimLeadingSpaces")]
        [Category("s71133368")]
        [PropertyOrder(100)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean TrimLeadingSpaces
        {
            get { return ConvertToSpecialBool(Optfile.General.TrimLeadingSpaces); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TrimLeadingSpaces, ConvertToBool(value)); }
        }
    }
}
