/*
 * Presents a parameter list's initialised parameters as a list of wrappers, one per initialised
 * entry, sorted by parameter name. Each wrapper reads its initialisation settings from the
 * underlying parameter value. Every write and every removal is sent through
 * domModificationManagerEx.ExecuteCommand, with the parent parameter as the target. When two
 * optfiles are compared, a merge is offered only if the opposite optfile has a parameter with the
 * same name and value type. Copy then issues a ComparerParameterInitialise command for that
 * parameter through the supplied executor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    public class domInitialisationWrapper : domWrapperList<domInitialisationWrapper.domInitValueWrapper>
    {
        private domParameterList m_obj;
        public domInitialisationWrapper(domParameterList a_obj)
        {
            m_obj = a_obj;
        }

        public override List<domInitValueWrapper> List
        {
            get 
            {
                // The list is rebuilt on every get, so each read returns new wrapper objects;
                // sorting by ParamName keeps the element order stable between reads.
                return new List<domInitValueWrapper>(m_obj.Initialised.Select(o => new domInitValueWrapper(o.ParameterValue)).OrderBy(o => o.ParamName));
            }
        }

        [AllowMerge]
        public class domInitValueWrapper : domWrapperBase
        {
            private domParameterValueBase m_obj;
            public domInitValueWrapper(domParameterValueBase a_obj)
            {
                m_obj = a_obj;
            }

            [ListElementIdentifierAttribute]
            public string ParamName
            {
                // The parent parameter's name is the element's identity; IsMergeAvailable and Copy
                // use the same name to find the counterpart parameter in another optfile.
                get { return m_obj.Parent.Name; }
            }

            [Comparable()]
            [AllowMerge()]
            [System.ComponentModel.DisplayName("Value")]
            public virtual object InitialValue
            {
                get { return m_obj.InitialValue; }
                set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterInitialisationValue, m_obj.Parent, value); }
            }
            [Comparable()]
            [AllowMerge()]
            [System.ComponentModel.DisplayName("First Output")]
            public virtual bool IsFirstOutputOnInitialisation
            {
                get { return m_obj.FirstOutput; }
                set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterInitialisationFirstOutput, m_obj.Parent, value); }
            }
            [Comparable()]
            [AllowMerge()]
            [System.ComponentModel.DisplayName("Configurable")]
            public virtual bool Configurable
            {
                // True only for Configuration; setting false always writes Initialisation, so no
                // other initialisation type can be chosen through this property.
                get { return m_obj.InitialisationType == eInitialisationType.Configuration; }
                set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterInitialisationType, m_obj.Parent, value ? eInitialisationType.Configuration : eInitialisationType.Initialisation); }
            }
            [Comparable()]
            [AllowMerge()]
            [System.ComponentModel.DisplayName("Notes")]
            public virtual string InitialisationNotes
            {
                get { return m_obj.InitialisationNotes; }
                set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterInitialisationNotes, m_obj.Parent, value); }
            }

            public override void Remove(params object[] a_params)
            {
                // The current value, first-output flag and initialisation type are passed along
                // with the parameter; notes are not among the arguments.
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterUninitialise, m_obj.Parent, m_obj.InitialValue, m_obj.FirstOutput, m_obj.InitialisationType);
            }

            public override bool IsMergeAvailable(
                Optfile.domOptfile a_oppositeOptfile,
                IWrapper a_oppositeObject,
                string a_propertyName,
                object a_value
            )
            {
                // Checking the key first keeps the lookup on the next line from running for a name
                // that the opposite optfile lacks.
                if (!a_oppositeOptfile.Parameters.ByName.ContainsKey(m_obj.Parent.Name)) return false;
                return a_oppositeOptfile.Parameters.ByName[m_obj.Parent.Name].ValueType == m_obj.Parent.ValueType;
            }

            public override void Copy(Optfile.domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
            {
                // The parameter is looked up by name in a_optfile without a check here, so this
                // expects that name to exist there.
                a_execMC.Invoke(eModificationCommand.ComparerParameterInitialise,
                    a_optfile.Parameters.ByName[m_obj.Parent.Name],
                    m_obj.InitialValue,
                    m_obj.InitialisationNotes,
                    m_obj.FirstOutput,
                    m_obj.InitialisationType);
            }

        }

    }
}
