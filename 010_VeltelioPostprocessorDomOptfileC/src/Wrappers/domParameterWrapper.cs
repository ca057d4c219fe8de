/*
 * Presents one parameter object to a compare-and-merge view as a set of named properties that can
 * be compared. Each getter reads straight from the wrapped parameter. Each setter does not assign
 * the value. Instead, it passes the new value to domModificationManagerEx.ExecuteCommand together
 * with a command kind and the base class's Modifier. IsMergeAvailable adds a rule for incremental
 * mode on top of the base check. Remove and Copy carry out deletion and clipboard paste as
 * commands.
 */
using System;
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    [AllowMerge]
    public class domParameterWrapper : domWrapperBase
    {
        #region Fields

        /// <summary>
        /// The parameter being wrapped. The constructor assigns it, and every property and method
        /// below reads from it.
        /// </summary>
        protected domParameterBase m_obj;

        #endregion Fields

        #region Constructors

        public domParameterWrapper(domParameterBase a_obj)
        {
            m_obj = a_obj;
        }

        #endregion Constructors

        #region Properties

        [Comparable]
        [AllowMerge]
        [DisplayName("Notes")]
        public string Description
        {
            get { return m_obj.Description; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterDescription, m_obj, value); }
        }

        [Comparable]
        [AllowMerge]
        [DisplayName("Initialisation Context")]
        public string InitialisationContext
        {
            get { return m_obj.InitialisationContext; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterInitialisationContext, m_obj, value); }
        }

        [Comparable]
        [AllowMerge]
        [DisplayName("Incremental Mode")]
        public eIncrementality Incremental
        {
            get { return m_obj.Incremental; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterIncremental, m_obj, value); }
        }

        public override bool IsMergeAvailable(domOptfile a_oppositeOptfile, IWrapper a_oppositeObject, string a_propertyName, object a_value)
        {
            // The match is on the DisplayName text, not the C# member name "Incremental". All
            // other properties fall through to the base check.
            if (a_propertyName != "Incremental Mode")
            {
                return base.IsMergeAvailable(a_oppositeOptfile, a_oppositeObject, a_propertyName, a_value);
            }
            // The lookup is by parameter name. If the opposite optfile has no parameter with this
            // name, the merge is refused.
            if (!a_oppositeOptfile.Parameters.ByName.ContainsKey(m_obj.Name))
            {
                return false;
            }
            // The merge is allowed when the opposite parameter supports incremental mode, or when
            // the merged value is No. So a target without incremental support can only receive No.
            // a_value has to be a boxed eIncrementality for this cast to succeed.
            return a_oppositeOptfile.Parameters.ByName[m_obj.Name].IsIncrementalSupported || (eIncrementality)a_value == eIncrementality.No;
        }

        [Comparable]
        [AllowMerge]
        [DisplayName("Value Type")]
        public eValueType ValueType
        {
            get { return m_obj.ValueType; }
            // The enum is not sent as it is. The factory first turns it into a new parameter value
            // object, and the command receives that object.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterValueType, m_obj, domFactory<domParameterFactory>.Instance.CreateParameterValue(value)); }
        }

        [Comparable]
        [AllowMerge]
        [DisplayName("Units")]
        public eNcbUnits Units
        {
            get { return m_obj.Units; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.Units, m_obj, value); }
        }

        [Comparable]
        [AllowMerge]
        [DisplayName("Translate Value")]
        public bool TranslateValue
        {
            get { return m_obj.IsTranslatable; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterTranslatable, m_obj, value); }
        }

        [Comparable]
        [AllowMerge]
        [DisplayName("Access")]
        public bool Access
        {
            // Access is the inverse of IsReadOnly, so true means writable. The setter negates the
            // value again: setting Access to true sends false with ParameterReadOnly.
            get { return !m_obj.IsReadOnly; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterReadOnly, m_obj, !value);  }
        }

        [Comparable]
        [AllowMerge]
        [DisplayName("Prefix")]
        public string Prefix
        {
            get { return m_obj.Prefix; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterPrefix, m_obj, value); }
        }

        [Comparable]
        [AllowMerge]
        [DisplayName("Postfix")]
        public string Postfix
        {
            get { return m_obj.Postfix; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterPostfix, m_obj, value); }
        }

        [Comparable]
        [AllowMerge]
        [DisplayName("Format")]
        public string FormatName
        {
            get { return m_obj.Format.Name; }
            // Unlike the other setters, this one passes the parameter's name rather than the
            // object and uses a comparer-specific command. The getter reports the name of the
            // current Format.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ComparerParameterFormat, m_obj.Name, value); }
        }

        public override object WrappedObject
        {
            get { return m_obj; }
        }

        #endregion Properties

        #region Methods

        public override void Remove(params object[] a_params)
        {
            // The command targets the parameter's parent and passes the parameter as the item to
            // remove.
            domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterRemove, m_obj.Parent, m_obj);
        }

        public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
        {
            // a_optfile and a_oppositeObject are not used. A clipboard is built from this
            // parameter and pasted through the supplied executor.
            a_execMC.Invoke(eModificationCommand.ClipboardPaste, domFactory<domClipboardFactory>.Instance.CreateClipboard(m_obj));
        }

        #endregion Methods
    }
}
