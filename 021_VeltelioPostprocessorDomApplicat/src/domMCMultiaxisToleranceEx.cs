/*
 * Combines two prototype steps into one compound: whether a specific multiaxis tolerance is used,
 * and the tolerance value. Init must run before Parameters is assigned, because the setter clones
 * both prototypes.
 */
namespace Veltelio.Postprocessor.Dom.Application
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Collections;

    public class domMCMultiaxisToleranceEx : domMCCompoundBase
    {
        protected IModificationCommand m_mcMultiaxisTolerance;
        protected IModificationCommand m_mcUseSpecificTolerance;

        public domMCMultiaxisToleranceEx(string a_id) : base(a_id)
        {
        }

        public override void Init(IModificationManager a_modificationManager)
        {
            this.m_mcUseSpecificTolerance = a_modificationManager.Prototypes["multiaxis use tolerance"];
            this.m_mcUseSpecificTolerance.Init(a_modificationManager);
            this.m_mcMultiaxisTolerance = a_modificationManager.Prototypes["multiaxis tolerance"];
            this.m_mcMultiaxisTolerance.Init(a_modificationManager);
        }

        public override IList Parameters
        {
            set
            {
                // value[1] goes to the use-tolerance step and is queued first, then value[0] goes
                // to the tolerance step; only the clones receive parameters, so the prototypes'
                // own Parameters are never assigned.
                IModificationCommand command = ((ICloneable) this.m_mcUseSpecificTolerance).Clone() as IModificationCommand;
                command.Parameters = new object[] { value[1] };
                this.m_mcSequence.Add(command);
                command = ((ICloneable) this.m_mcMultiaxisTolerance).Clone() as IModificationCommand;
                command.Parameters = new object[] { value[0] };
                this.m_mcSequence.Add(command);
            }
        }
    }
}
