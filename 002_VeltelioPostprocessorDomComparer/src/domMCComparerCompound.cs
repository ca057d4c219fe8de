/*
 * Groups several modification commands into one compound command. Setting Parameters hands the
 * list to a setter supplied at construction, which can spread the values over the sub-commands
 * through SetParameters. Init initialises the base first and then each sub-command in sequence
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.ComparerApplication
{
    public class domMCComparerCompound : domMCCompoundBase
    {
        public domMCComparerCompound(string a_id, Action<domMCComparerCompound, IList> a_paramSetter, 
                                     params IModificationCommand[] a_mc)
        : base(a_id)
        {
            m_paramSetter = a_paramSetter;
            // Each command is cast to ICloneable and cloned, so a command that isn't ICloneable
            // throws InvalidCastException here.
            m_mcSequence.AddRange(a_mc.Select(o => ((ICloneable) o).Clone() as IModificationCommand));
        }

        public List<IModificationCommand> McSequence
        {
            get
            {
                return m_mcSequence;
            }
        }

        public override IList Parameters
        {
            set
            {
                // The injected delegate alone decides how the list maps onto sub-commands.
                m_paramSetter(this, value);
            }
        }

        public override void Init(IModificationManager a_modificationManager)
        {
            base.Init(a_modificationManager);
            m_mcSequence.ForEach(o => o.Init(a_modificationManager));
        }

        public void SetParameters(IModificationCommand a_mc, params object[] a_params)
        {
            try
            {
                // A domExceptionNull raised here is swallowed, so the call returns normally.
                a_mc.Parameters = a_params;
            }
            catch (domExceptionNull)
            {
            }
        }

        private readonly Action<domMCComparerCompound, IList> m_paramSetter;
    }
}
