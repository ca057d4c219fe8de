/*
 * Builds the node types of the block list model (blocks, condition markers, block items, columns,
 * links and value holders) behind one shared factory instance. Shorter overloads chain to the
 * fullest form and fill in defaults. For example, a parameter item created without a holder gets a
 * fresh null holder and an empty link list. Two static helpers decide what happens to a parameter
 * item's value when the item is pointed at a different parameter. Where possible, they convert an
 * explicit value to the new parameter's type.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Fundamental;
    using System;

    public class domBlockListFactory : domFactory<domBlockListFactory>
    {
        /// <summary>
        /// One null block item per factory: CreateBlockItemNull returns this same instance on every
        /// call instead of allocating a new one.
        /// </summary>
        private domBlockItemNull s_blockItemNull = new domBlockItemNull();

        /// <summary>
        /// The new() constraint lets Activator.CreateInstance&lt;C&gt; build any aggregator type
        /// that has a parameterless constructor.
        /// </summary>
        public C CreateBlockAggregator<C>() where C: IBlockAggregator, new()
        {
            return Activator.CreateInstance<C>();
        }

        public domBlock CreateBlock()
        {
            return new domBlock();
        }

        public domBlockConditionMarkerElse CreateConditionMarkerElse()
        {
            return new domBlockConditionMarkerElse();
        }

        /// <summary>
        /// When no expression is given, the condition defaults to the literal text "false".
        /// </summary>
        public domBlockConditionMarkerElseIf CreateConditionMarkerElseIf(domParameterList a_paramList, domCommandList a_commandList, string a_expression = "false")
        {
            return new domBlockConditionMarkerElseIf(a_paramList, a_commandList, a_expression);
        }

        public domBlockConditionMarkerEndIf CreateConditionMarkerEndIf()
        {
            return new domBlockConditionMarkerEndIf();
        }

        public domBlockConditionMarkerIf CreateConditionMarkerIf(domParameterList a_paramList, domCommandList a_commandList, string a_expression = "false")
        {
            return new domBlockConditionMarkerIf(a_paramList, a_commandList, a_expression);
        }

        public domBlockDescription CreateBlockDescription(string a_htmlText)
        {
            return new domBlockDescription(a_htmlText);
        }

        public domBlockItemCommentEnd CreateBlockItemCommentEnd()
        {
            return new domBlockItemCommentEnd();
        }

        public domBlockItemCommentStart CreateBlockItemCommentStart()
        {
            return new domBlockItemCommentStart();
        }

        public domBlockItemList CreateBlockItemList()
        {
            return new domBlockItemList();
        }

        public domBlockItemNull CreateBlockItemNull()
        {
            return this.s_blockItemNull;
        }

        public domBlockItemParameter CreateBlockItemParameter(domParameterBase a_parameter)
        {
            return this.CreateBlockItemParameter(a_parameter, this.CreateParameterValueHolderNull(), this.CreateLinkList());
        }

        public domBlockItemParameter CreateBlockItemParameter(domParameterBase a_parameter, domParameterValueHolderBase a_valueHolder)
        {
            return this.CreateBlockItemParameter(a_parameter, a_valueHolder, this.CreateLinkList());
        }

        public domBlockItemParameter CreateBlockItemParameter(domParameterBase a_parameter, domParameterValueHolderBase a_valueHolder, domLinkList a_links)
        {
            return new domBlockItemParameter { 
                Reference = a_parameter,
                ValueHolder = a_valueHolder,
                Links = a_links
            };
        }

        public domBlockItemStructure CreateBlockItemStructure(domStructure a_struct)
        {
            return new domBlockItemStructure { Reference = a_struct };
        }

        public domBlockItemText CreateBlockItemText(string a_text)
        {
            return this.CreateBlockItemText(a_text, this.CreateLinkList());
        }

        public domBlockItemText CreateBlockItemText(string a_text, domLinkList a_links)
        {
            return new domBlockItemText { 
                Text = a_text,
                Links = a_links
            };
        }

        public domBlockList CreateBlockList()
        {
            return new domBlockList();
        }

        public domBlockNestedCommand CreateBlockNestedCommand(domCommandBase a_command)
        {
            return new domBlockNestedCommand { Reference = a_command };
        }

        public domBlockNestedText CreateBlockItemNestedText(domText a_text)
        {
            return new domBlockNestedText { Reference = a_text };
        }

        public domBlockNull CreateBlockNull()
        {
            return new domBlockNull();
        }

        public domBlockTable CreateBlockTable(domTable a_table)
        {
            return new domBlockTable { Reference = a_table };
        }

        public domColumnList CreateColumnList()
        {
            return new domColumnList();
        }

        public domColumn CreateColumn()
        {
            return new domColumn();
        }

        public domColumn CreateColumn(IColumnValueHolder a_holder)
        {
            return new domColumn { ValueHolder = a_holder };
        }

        /// <summary>
        /// The parameter must sit in a parameter list whose parent is an optfile. That list and the
        /// optfile's command list become the holder's context, and Parent is dereferenced here.
        /// </summary>
        public domColumn CreateColumn(domParameterBase a_parameter)
        {
            return this.CreateColumn(this.CreateColumnValueHolder(eParameterValueHolderType.Parameter, a_parameter, (((domChild<IChild>) a_parameter).Parent as domParameterList), (((domChild<IChild>) a_parameter).Parent.Parent as domOptfile).Commands));
        }

        /// <summary>
        /// Walks three parent links up from the function, through its function list, to the owning
        /// optfile. It then passes that optfile's parameter and command lists as the holder's
        /// context.
        /// </summary>
        public domColumn CreateColumn(domFunction a_function)
        {
            return this.CreateColumn(this.CreateColumnValueHolder(eParameterValueHolderType.Function, a_function, ((domChild<domOptfile>) ((domChild<domFunctionList>) a_function).Parent.Parent).Parent.Parameters, ((domChild<domOptfile>) ((domChild<domFunctionList>) a_function).Parent.Parent).Parent.Commands));
        }

        /// <summary>
        /// Columns support only parameter, function and expression holders. A parameter holder
        /// keeps the parameter object, and the as cast gives null for any other object. A function
        /// holder keeps only the value's text. Only an expression holder uses the parameter and
        /// command lists.
        /// </summary>
        public IColumnValueHolder CreateColumnValueHolder(eParameterValueHolderType a_type, object a_value, domParameterList a_parameters, domCommandList a_commands)
        {
            switch (a_type)
            {
                case eParameterValueHolderType.Parameter:
                    return new domColumnValueHolderParameter(a_value as domParameterBase);

                case eParameterValueHolderType.Function:
                    return new domColumnValueHolderFunction(a_value.ToString());

                case eParameterValueHolderType.Expression:
                    return new domColumnValueHolderExpression(a_value.ToString(), a_parameters, a_commands);
            }
            // Reached for the explicit type or any other type the switch doesn't list.
            throw new Exception(a_type.ToString() + " is unsupported for columns");
        }

        public domLink CreateLink(bool a_positive, domParameterBase a_param)
        {
            return new domLink(a_param) { Positive = a_positive };
        }

        public domLinkList CreateLinkList()
        {
            return new domLinkList();
        }

        /// <summary>
        /// Unlike the column version, an unlisted holder type doesn't throw: it falls back to a
        /// fresh null holder. Explicit holders wrap the raw value unchanged. Function and
        /// expression holders store the value's text, so these two need a non-null value.
        /// </summary>
        public domParameterValueHolderBase CreateParameterValueHolder(eParameterValueHolderType a_type, object a_value)
        {
            switch (a_type)
            {
                case eParameterValueHolderType.Explicit:
                    return new domParameterValueHolderExplicit(a_value);

                case eParameterValueHolderType.Parameter:
                    return new domParameterValueHolderParameter(a_value as domParameterBase);

                case eParameterValueHolderType.Function:
                    return new domParameterValueHolderFunction(a_value.ToString());

                case eParameterValueHolderType.Expression:
                    return new domParameterValueHolderExpression(a_value.ToString());
            }
            return this.CreateParameterValueHolderNull();
        }

        public domParameterValueHolderNull CreateParameterValueHolderNull()
        {
            return new domParameterValueHolderNull();
        }

        /// <summary>
        /// Decides which value holder a parameter item carries after its reference moves from the
        /// old parameter to the new one. The checks run in order. A group on either side, or a
        /// read-only new parameter, clears the value. Matching value types keep the current holder,
        /// and so does a swap between Real and Duration. Otherwise only an explicit holder is
        /// converted, and any other holder is cleared. Example: old Integer and new String with
        /// explicit 42 gives explicit "42"; the same change with a parameter holder gives a null
        /// holder.
        /// </summary>
        public static IParameterValueHolderRO PrepareValueHolderOnChangeParameterReference(IBlockItemParameterRO a_bi, IParameterRO a_oldParam, IParameterRO a_newParam)
        {
            if (a_oldParam.ValueType.Equals(eValueType.Group) || (a_newParam.ValueType.Equals(eValueType.Group) || a_newParam.IsReadOnly))
            {
                return new domParameterValueHolderNull();
            }
            if (a_oldParam.ValueType.Equals(a_newParam.ValueType))
            {
                return a_bi.ValueHolder;
            }
            if ((a_oldParam.ValueType.Equals(eValueType.Duration) || a_oldParam.ValueType.Equals(eValueType.Real)) && (a_newParam.ValueType.Equals(eValueType.Duration) || a_newParam.ValueType.Equals(eValueType.Real)))
            {
                return a_bi.ValueHolder;
            }
            if (a_bi.ValueHolder.Type.Equals(eParameterValueHolderType.Explicit))
            {
                return MergeValueHolderOnChangeParameterReference(a_bi, a_bi.ValueHolder as domParameterValueHolderExplicit, a_oldParam.ValueType, a_newParam.ValueType);
            }
            return new domParameterValueHolderNull();
        }

        public static domParameterValueHolderExplicit MergeValueHolderOnChangeParameterReference(IBlockItemParameterRO a_bi, domParameterValueHolderExplicit a_oldHolder, eValueType a_sourceType, eValueType a_destType)
        {
            // The result starts at 0, which is also what any destination type the switch doesn't
            // handle gets.
            object obj2 = 0;
            switch (a_destType)
            {
                case eValueType.Real:
                case eValueType.Duration:
                    try
                    {
                        obj2 = Convert.ToDouble(a_oldHolder.Value);
                    }
                    catch
                    {
                        // The fallback here is the integer 0, not a double.
                        obj2 = 0;
                    }
                    break;

                case eValueType.Integer:
                    try
                    {
                        obj2 = Convert.ToInt32(a_oldHolder.Value);
                    }
                    catch
                    {
                        obj2 = 0;
                    }
                    break;

                case eValueType.String:
                case eValueType.Date:
                case eValueType.Time:
                    obj2 = a_oldHolder.Value.ToString();
                    break;
            }
            return new domParameterValueHolderExplicit(obj2);
        }
    }
}
