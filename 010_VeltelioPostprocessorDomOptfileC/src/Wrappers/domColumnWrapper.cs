/*
 * Presents one column of a block list to the optfile comparer as a set of comparable, mergeable
 * properties. Each getter reads the wrapped domColumn directly. Each setter instead hands
 * domModificationManagerEx.ExecuteCommand the wrapper's Modifier, a command kind and an argument
 * array whose first element is the column. Block is overridden to return null. The Value setter
 * does not assign the incoming holder; it builds a new one from that holder's type and value.
 */
namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    using System.ComponentModel;

    using Veltelio.Postprocessor.Dom.Application;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile;

    /// <summary>
    /// domColumn wrapper class.
    /// </summary>
    public class domColumnWrapper : domBlockItemBaseWrapper
    {
        /// <summary>
        /// Underlying object.
        /// </summary>
        private domColumn m_obj;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_obj">Underlying object.</param>
        public domColumnWrapper(domColumn a_obj)
            : base(a_obj)
        {
            // The column is kept here typed as domColumn, so the properties below can read column
            // members without a cast.
            m_obj = a_obj;
        }

        /// <summary>
        /// Gets the parent block; a column has none.
        /// </summary>
        public override domBlockWrapperSimple Block
        {
            get
            {
                // A column reports no parent block, so any caller that goes from an item to its
                // block gets null for a column.
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the column's value holder.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Value")]
        public domParameterValueHolderWrapper Value
        {
            get
            {
                // The `as` cast gives null when the holder is not a domParameterValueHolderBase; a
                // wrapper is still returned, built with that null.
                return new domParameterValueHolderWrapper(m_obj.ValueHolder as domParameterValueHolderBase);
            }
            set
            {
                // value.ValueHolder is read with no null check, so a null value or holder throws
                // here before any command runs. The new holder is resolved against this wrapper's
                // Optfile.Parameters and Commands, not those of the file the value came from.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.ColumnValueType,
                    new object[] 
                        { 
                            m_obj,
                            domFactory<domBlockListFactory>.Instance.CreateColumnValueHolder(
                                value.ValueHolder.Type,
                                value.ValueHolder.Value,
                                Optfile.Parameters,
                                Optfile.Commands) 
                        });
            }
        }

        /// <summary>
        /// Gets or sets the sort by option.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Sort by")]
        public eSortBy SortBy
        {
            get
            {
                return m_obj.SortBy;
            }
            set
            {
                // As with every setter here, the getter shows the new value only once the executed
                // command has updated the column.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.SortBy,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets or sets the alignment.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Alignment")]
        public eHorisontalAlignment Alignment
        {
            get
            {
                return m_obj.Alignment;
            }
            set
            {
                // The argument order is always the column first, then the new value.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.ColumnAlignment,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets or sets the column's caption.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Caption")]
        public string Caption
        {
            get
            {
                return m_obj.Caption;
            }
            set
            {
                // The caption string goes to the command unchanged; nothing here trims it or
                // rejects null.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.ColumnCaption,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets or sets whether to output the total value.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Output Total")]
        public bool OutputTotal
        {
            get
            {
                return m_obj.OutputTotal;
            }
            set
            {
                // The flag is sent as given; this wrapper does not check it against the column's
                // value type.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.ColumnOutputTotal,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets or sets the column's postfix.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Postfix")]
        public string Postfix
        {
            get
            {
                return m_obj.Postfix;
            }
            set
            {
                // The postfix goes through its own command kind, separate from the prefix.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.ColumnPostfix,
                    new object[] { m_obj, value });
            }
        }

        /// <summary>
        /// Gets or sets the column's prefix.
        /// </summary>
        [Comparable]
        [AllowMerge]
        [DisplayName("Prefix")]
        public string Prefix
        {
            get
            {
                return m_obj.Prefix;
            }
            set
            {
                // Prefix and Postfix change through separate commands, so setting both runs two
                // commands.
                domModificationManagerEx.ExecuteCommand(
                    Modifier,
                    eModificationCommand.ColumnPrefix,
                    new object[] { m_obj, value });
            }
        }
    }
}
