/*
 * Finds references to script functions that no longer exist in the optfile and queues commands
 * that clear or remove them. It covers the before and after postprocessing hooks, each command's
 * Advanced setting, function-valued block parameters in commands and structures, and
 * function-valued table columns. Init clones five prototype commands by name. Parameters takes the
 * optfile and an optional prompt delegate and empties the queue. The first Execute after that
 * builds the queue and runs it. Each function name is put to the prompt at most once per build,
 * and the answer applies to every link to that name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Application
{
    public class domMCRemoveDeadFunctionLinks : domMCCompoundBase
    {
        protected IModificationCommand m_mcChangeAdvanced;
        protected IModificationCommand m_mcChangeBeforeProcessing;
        protected IModificationCommand m_mcChangeAfterProcessing;
        protected IModificationCommand m_mcChangeParamItemValue;
        protected IModificationCommand m_mcRemoveColumn;
        protected string[] m_commandNames;
        protected domOptfile m_optfile;
        /// <summary>
        /// This is optional; when it is null, every dead link is queued without asking.
        /// </summary>
        private PromptRemoveFunctionDelegate m_promptForRemoveFunction;
        /// <summary>
        /// Holds the answer given for each function name during the current build; it is cleared at
        /// the end of each Execute, so the next build asks again.
        /// </summary>
        private Dictionary<string, bool> m_promptedFunctions = new Dictionary<string, bool>();
        /// <summary>
        /// Stays true until the first prompt of a build and is passed to the delegate, so the
        /// delegate can tell that first call apart.
        /// </summary>
        private bool m_firstTime = true;

        public domMCRemoveDeadFunctionLinks(string a_id, params string[] a_commandNames) : base(a_id)
        {
            m_commandNames = a_commandNames;
        }

        public override void Execute()
        {
            // An empty queue means the parameters are fresh, so the queue is built from the
            // optfile; a non-empty queue is a redo that replays the same commands.
            if (m_mcSequence.Count == 0)
            {
                m_firstTime = true;
                if (!string.IsNullOrEmpty(m_optfile.Script.OnBeforePostprocessing) && !m_optfile.Script.Functions.ContainsKey(m_optfile.Script.OnBeforePostprocessing))
                {
                    // The hook prototype is given an empty value before a clone of it is queued
                    // for that hook.
                    m_mcChangeBeforeProcessing.Parameters = new object[]{string.Empty};
                    AddMCtoSequence(m_optfile.Script.OnBeforePostprocessing, m_mcChangeBeforeProcessing.Clone() as IModificationCommand);
                }

                if (!string.IsNullOrEmpty(m_optfile.Script.OnAfterPostprocessing) && !m_optfile.Script.Functions.ContainsKey(m_optfile.Script.OnAfterPostprocessing))
                {
                    m_mcChangeAfterProcessing.Parameters = new object[]{string.Empty};
                    AddMCtoSequence(m_optfile.Script.OnAfterPostprocessing, m_mcChangeAfterProcessing.Clone() as IModificationCommand);
                }

                foreach (domCommandBase command in m_optfile.Commands.Values)
                {
                    if (!string.IsNullOrEmpty(command.Advanced) && !m_optfile.Script.Functions.ContainsKey(command.Advanced))
                    {
                        IModificationCommand mc = m_mcChangeAdvanced.Clone() as IModificationCommand;
                        // An empty string clears the command's Advanced setting.
                        mc.Parameters = new object[]{command, ""};
                        AddMCtoSequence(command.Advanced, mc);
                    }

                    FindDeadFunctionLinksInBlockItems(command.Blocks.Items);
                }


                foreach (domStructure structure in m_optfile.Structures.Values)
                {
                    FindDeadFunctionLinksInBlockItems(structure.Items);
                }

                foreach (domTable table in m_optfile.Tables.Values)
                {
                    FindDeadFunctionLinksInColumns(table.Columns.Items);
                }

                // If nothing was queued, the command stays non-reversible, which also skips the
                // notification below.
                this.Reversible = m_mcSequence.Count > 0;
                base.Execute();
            }
            else
            {
                base.Execute();
            }

            if ((Reversible))
            {
                m_optfile.Notify(domNotifier.CreateNotification(eContext.ModificationManager, eAction.ChangeContent, new object[] { Strings.s71758005 }));
            }
            
            m_promptedFunctions.Clear();
        }

        private void AddMCtoSequence(string a_functionName, IModificationCommand a_command)
        {
            // With no delegate and no earlier answer, the link is queued by default. Example: two
            // parameters naming the same missing function prompt only once, and a "no" keeps both
            // links.
            bool addToSequence = true;
            if (m_promptedFunctions.ContainsKey(a_functionName))
            {
                addToSequence = m_promptedFunctions[a_functionName];
            }
            else
            {
                if (m_promptForRemoveFunction != null)
                {
                    addToSequence = m_promptForRemoveFunction.Invoke(a_functionName, m_firstTime);
                    if(m_firstTime)
                    {
                        m_firstTime = false;
                    }
                    m_promptedFunctions.Add(a_functionName, addToSequence);
                }
            }

            if (addToSequence)
            {
                m_mcSequence.Add(a_command);
            }
        }

        private void FindDeadFunctionLinksInBlockItems(IEnumerable<IBlockItem> a_items)
        {
            foreach (IBlockItem item in a_items)
            {
                domBlockItemParameter param = item as domBlockItemParameter;
                // Only parameters holding a function name that is non-empty and absent from the
                // script's Functions count as dead; each one is given a null value holder.
                if (param != null && param.ValueHolder is domParameterValueHolderFunction && param.ValueHolder.Value != null && !param.ValueHolder.Value.ToString().Equals(string.Empty) && !m_optfile.Script.Functions.ContainsKey(param.ValueHolder.Value.ToString()))
                {
                    IModificationCommand mc = m_mcChangeParamItemValue.Clone() as IModificationCommand;
                    mc.Parameters = new object[] { param, domFactory<domBlockListFactory>.Instance.CreateParameterValueHolderNull() };
                    AddMCtoSequence(param.ValueHolder.Value.ToString(), mc);
                }
            }
        }

        private void FindDeadFunctionLinksInColumns(IEnumerable<IBlockItem> a_columns)
        {
            // Removals run in turn, so each column queued here moves the later ones one index left.
            int queued = m_mcSequence.Count;
            // Example: dead columns at indices 1 and 3, both accepted, give the ranges 1..1 and
            // then 3 - 1 = 2..2. If the first is declined, nothing is queued for it, so the second
            // stays at 3.
            foreach (IBlockItem column in a_columns)
            {
                // Every item is cast to domColumn, so any other item type throws here.
                domColumn col = (domColumn)column;
                if (col.ValueHolder is domColumnValueHolderFunction && col.ValueHolder.Value != null && !col.ValueHolder.Value.ToString().Equals(string.Empty) && !m_optfile.Script.Functions.ContainsKey(col.ValueHolder.Value.ToString()))
                {
                    IModificationCommand mc = m_mcRemoveColumn.Clone() as IModificationCommand;
                    // Range of one column, at its index less the columns of this list queued before it.
                    int index = col.Index - (m_mcSequence.Count - queued);
                    mc.Parameters = new object[]{col.Parent, col.Parent.CreateRange(index, index)};
                    AddMCtoSequence(col.ValueHolder.Value.ToString(), mc);
                }
            }
        }

        public override IList Parameters
        {
            set
            {
                // Clearing the queue makes the next Execute rebuild it against the new optfile.
                m_mcSequence.Clear();
                m_optfile = value[0] as domOptfile;
                m_promptForRemoveFunction = value[1] as PromptRemoveFunctionDelegate;
            }
        }

        public override void Init(IModificationManager a_modificationManager)
        {
            // The five names map in order to the Advanced, before hook, after hook, parameter
            // value and column removal commands, so the constructor needs at least five names.
            // Each prototype is cloned and then initialised.
            m_mcChangeAdvanced = ((ICloneable)(a_modificationManager.Prototypes[m_commandNames[0]])).Clone() as IModificationCommand;
            m_mcChangeAdvanced.Init(a_modificationManager);
            m_mcChangeBeforeProcessing = ((ICloneable)(a_modificationManager.Prototypes[m_commandNames[1]])).Clone() as IModificationCommand;
            m_mcChangeBeforeProcessing.Init(a_modificationManager);
            m_mcChangeAfterProcessing = ((ICloneable)(a_modificationManager.Prototypes[m_commandNames[2]])).Clone() as IModificationCommand;
            m_mcChangeAfterProcessing.Init(a_modificationManager);
            m_mcChangeParamItemValue = ((ICloneable)(a_modificationManager.Prototypes[m_commandNames[3]])).Clone() as IModificationCommand;
            m_mcChangeParamItemValue.Init(a_modificationManager);
            m_mcRemoveColumn = ((ICloneable)(a_modificationManager.Prototypes[m_commandNames[4]])).Clone() as IModificationCommand;
            m_mcRemoveColumn.Init(a_modificationManager);
        }

        public override object Clone()
        {
            // The clone keeps the same optfile reference.
            domMCRemoveDeadFunctionLinks clone = base.Clone() as domMCRemoveDeadFunctionLinks;
            clone.m_optfile = m_optfile;
            return clone;
        }
    }
}
