/*
 * Presents one option-file parameter in a property grid. Each getter reads the wrapped
 * domParameterBase directly. Each setter passes the new value, the parameter and a command id to
 * domModificationManagerEx.ExecuteCommand with the grid's Modifier, so no setter writes the
 * parameter itself. The Format property is edited through a combo box whose choices are kept in
 * m_editingComboBoxesValues under the Format key. Those choices are filled with the current option
 * file's format names at construction and again on every Refresh, and the Format setter turns a
 * chosen name back into a domFormat.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// A parameter in the item property grids (properties as the option file comparer shows
    /// them); each setter runs the parameter's modification command.
    /// </summary>
    public class guiProxyOfParameters : guiProxyOfBlockItemBase
    {
        #region Fields

        /// <summary>
        /// Key of the format choices in m_editingComboBoxesValues; its text equals the name of the
        /// Format property below.
        /// </summary>
        private const string c_sFormatProperty = "Format";

        /// <summary>
        /// The parameter that every property reads and every command targets; it is set once in the
        /// constructor.
        /// </summary>
        private domParameterBase m_item;
        /// <summary>
        /// Shown as the parameter a block item refers to rather than as the selected element.
        /// </summary>
        private bool m_bAsReference;

        #endregion Fields

        #region Constructors

        public guiProxyOfParameters(domParameterBase a_item, guiPropertyGrid a_parent, bool a_bAsReference)
            : base(a_parent)
        {
            m_item = a_item;
            m_bAsReference = a_bAsReference;
            m_sType = "parameter";
            // The entry must exist before FillFormatsCombo runs, because FillFormatsCombo reads it
            // by this key and does not create it.
            m_editingComboBoxesValues.Add(c_sFormatProperty, new guiProxyComboValues());
            FillFormatsCombo();
        }

        #endregion Constructors

        #region Properties

        [Browsable(false)]
        public domParameterBase Item
        {
            get { return m_item; }
        }

        [DisplayName("sName")]
        [Category("sParameter")]
        [PropertyOrder(10)]
        public string Name
        {
            get { return m_item.Name; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterName, m_item, value); }
        }

        [DisplayName("sNotes")]
        [Category("sParameter")]
        [PropertyOrder(20)]
        public string Description
        {
            get { return m_item.Description; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterDescription, m_item, value); }
        }

        [DisplayName("sValueType")]
        [Category("sParameter")]
        [PropertyOrder(30)]
        [TypeConverter(typeof(domEnumConverter))]
        public eValueType ValueType
        {
            get { return m_item.ValueType; }
            // The command receives a new parameter value that the factory makes for the chosen
            // type, not the enum value itself.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterValueType, m_item, domFactory<domParameterFactory>.Instance.CreateParameterValue(value)); }
        }

        [DisplayName("sFormat")]
        [Category("sParameter")]
        [PropertyOrder(40)]
        [Editor(typeof(guiEditingComboboxEditor), typeof(UITypeEditor))]
        public string Format
        {
            // A parameter with no format shows an empty string.
            get { return m_item.Format == null ? string.Empty : m_item.Format.Name; }
            set
            {
                // Names are compared exactly and case-sensitively, and the first match in Formats
                // order wins. A name that no format has, such as an empty text, issues no command,
                // so the parameter keeps its current format.
                domFormat format = Optfile.Formats.Values.Cast<domFormat>().FirstOrDefault(a_format => a_format.Name == value);
                if (format != null)
                {
                    domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterFormat, m_item, format);
                }
            }
        }

        [DisplayName("sUnits")]
        [Category("sParameter")]
        [PropertyOrder(50)]
        [TypeConverter(typeof(domEnumConverter))]
        public eNcbUnits Units
        {
            get { return m_item.Units; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.Units, m_item, value); }
        }

        [DisplayName("sIncrementalMode")]
        [Category("sParameter")]
        [PropertyOrder(60)]
        [TypeConverter(typeof(domEnumConverter))]
        public eIncrementality Incremental
        {
            get { return m_item.Incremental; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterIncremental, m_item, value); }
        }

        [DisplayName("sTranslateValue")]
        [Category("sParameter")]
        [PropertyOrder(70)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean TranslateValue
        {
            // Maps the parameter's bool flag to eProxyBoolean. In the setter, any value other than
            // True is sent as false.
            get { return m_item.IsTranslatable ? eProxyBoolean.True : eProxyBoolean.False; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterTranslatable, m_item, value == eProxyBoolean.True); }
        }

        [DisplayName("sPrefix")]
        [Category("sParameter")]
        [PropertyOrder(80)]
        public string Prefix
        {
            get { return m_item.Prefix; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterPrefix, m_item, value); }
        }

        [DisplayName("sPostfix")]
        [Category("sParameter")]
        [PropertyOrder(90)]
        public string Postfix
        {
            get { return m_item.Postfix; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterPostfix, m_item, value); }
        }

        [DisplayName("sInitialisationContext")]
        [Category("sParameter")]
        [PropertyOrder(100)]
        public string InitialisationContext
        {
            get { return m_item.InitialisationContext; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterInitialisationContext, m_item, value); }
        }

        /// <summary>
        /// Read from the global application on each access, so lookups always use whichever option
        /// file is current at that moment.
        /// </summary>
        protected domOptfile Optfile
        {
            get { return guiGlobal.Instance.Application.Optfile; }
        }

        #endregion Properties

        #region Methods

        public override void Refresh(INotification a_notification)
        {
            // Refills the choices before the base refresh, so formats added, removed or renamed
            // since the last fill are offered.
            FillFormatsCombo();
            base.Refresh(a_notification);
        }

        private void FillFormatsCombo()
        {
            guiProxyComboValues formats = m_editingComboBoxesValues[c_sFormatProperty];
            // Cleared first so that repeated refreshes replace the list instead of appending
            // duplicates; the order follows Formats.Values.
            formats.Clear();
            formats.AddRange(Optfile.Formats.Values.Cast<domFormat>().Select(a_format => a_format.Name));
        }

        public override string ToString()
        {
            return m_item.Name;
        }

        #endregion Methods
    }
}
