/*
 * Builds a compound modification that sets one per-plane 3-axis arc-support flag in the option
 * file's arc and spline settings. When the flag is turned on, it also disallows the command keyed
 * KC, JC or IC for plane XY, XZ or YZ. Init must run first, because it fetches and initializes the
 * two prototype steps that DisallowCommand clones. Each assignment to Parameters rebuilds the
 * inherited m_mcSequence, with the flag step first and any disallow steps after it.
 */
namespace Veltelio.Postprocessor.Dom.Application
{
    using Veltelio.Postprocessor.CommonResources.Properties;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile;
    using System;
    using System.Collections;

    public class domMCArcSupport3Axis : domMCCompoundBase
    {
        /// <summary>
        /// Prototype names read by Init: index 0 is the command-state step and index 1 is the
        /// disallow-message step, so at least two are required.
        /// </summary>
        protected string[] m_commandNames;
        protected IModificationCommand m_mcCommandState;
        protected IModificationCommand m_mcDisallowMessage;
        /// <summary>
        /// Called on each Parameters assignment, so the steps act on whatever option file it
        /// returns at that moment.
        /// </summary>
        protected Func<domOptfile> m_optFileFunc;

        public domMCArcSupport3Axis(string a_sId, Func<domOptfile> a_optFileFunc, params string[] a_commandNames) : base(a_sId)
        {
            this.m_optFileFunc = a_optFileFunc;
            this.m_commandNames = a_commandNames;
        }

        protected void DisallowCommand(domCommandBase a_cmd, string a_msg)
        {
            // Only an active command, or an inactive one with no blocks, is disallowed; any other
            // state adds no steps.
            if ((a_cmd.State == eCommandState.Active) || ((a_cmd.State == eCommandState.Inactive) && a_cmd.Blocks.IsEmpty))
            {
                IModificationCommand item = (IModificationCommand) ((ICloneable) this.m_mcCommandState).Clone();
                item.Parameters = new object[] { a_cmd, eCommandState.Disallowed };
                this.m_mcSequence.Add(item);
                // a_msg is a format string whose {0} receives the command's Id.
                string b = string.Format(a_msg, a_cmd.Id);
                // The message step is skipped when the command already carries the same text, so
                // no redundant change is queued.
                if (!a_cmd.DisallowedMessage.Equals(b))
                {
                    IModificationCommand command2 = (IModificationCommand) ((ICloneable) this.m_mcDisallowMessage).Clone();
                    command2.Parameters = new object[] { a_cmd, b };
                    this.m_mcSequence.Add(command2);
                }
            }
        }

        public override void Init(IModificationManager a_modificationManager)
        {
            this.m_mcCommandState = a_modificationManager.Prototypes[this.m_commandNames[0]];
            this.m_mcCommandState.Init(a_modificationManager);
            this.m_mcDisallowMessage = a_modificationManager.Prototypes[this.m_commandNames[1]];
            this.m_mcDisallowMessage.Init(a_modificationManager);
        }

        public override IList Parameters
        {
            set
            {
                domOptfile optfile = this.m_optFileFunc();
                // Expects value[0] to be an eArcPlane and value[1] a boxed bool; other types throw
                // on these casts.
                eArcPlane plane = (eArcPlane) value[0];
                domArcsSplines arcsSplines = optfile.ArcsSplines;
                bool a_value = (bool) value[1];
                // Clearing first keeps an earlier assignment from leaving stale steps in the
                // sequence.
                this.m_mcSequence.Clear();
                // Only the branch for the given plane adds steps; a plane other than XY, XZ or YZ
                // leaves the sequence empty.
                if (plane == eArcPlane.XY)
                {
                    // The getter and setter close over this call's arcsSplines, so the step reads
                    // and writes Enabled3AxisXY on that object.
                    IModificationCommand item = domModificationManager.CreateForSimpleField<bool>("arc support 3axis xy internal", () => arcsSplines.Enabled3AxisXY, delegate (bool _value) {
                        arcsSplines.Enabled3AxisXY = _value;
                    }, true);
                    item.Parameters = new object[] { a_value };
                    this.m_mcSequence.Add(item);
                    // When the flag is turned off, only the flag step is recorded; KC is
                    // disallowed only when enabling and only if the option file defines it.
                    if (a_value && optfile.Commands.ContainsKey("KC"))
                    {
                        this.DisallowCommand(optfile.Commands["KC"], Strings.s71818000);
                    }
                }
                if (plane == eArcPlane.XZ)
                {
                    IModificationCommand command2 = domModificationManager.CreateForSimpleField<bool>("arc support 3axis xz internal", () => arcsSplines.Enabled3AxisXZ, delegate (bool _value) {
                        arcsSplines.Enabled3AxisXZ = _value;
                    }, true);
                    command2.Parameters = new object[] { a_value };
                    this.m_mcSequence.Add(command2);
                    if (a_value && optfile.Commands.ContainsKey("JC"))
                    {
                        this.DisallowCommand(optfile.Commands["JC"], Strings.s71818000);
                    }
                }
                if (plane == eArcPlane.YZ)
                {
                    IModificationCommand command3 = domModificationManager.CreateForSimpleField<bool>("arc support 3axis yz internal", () => arcsSplines.Enabled3AxisYZ, delegate (bool _value) {
                        arcsSplines.Enabled3AxisYZ = _value;
                    }, true);
                    command3.Parameters = new object[] { a_value };
                    this.m_mcSequence.Add(command3);
                    if (a_value && optfile.Commands.ContainsKey("IC"))
                    {
                        this.DisallowCommand(optfile.Commands["IC"], Strings.s71818000);
                    }
                }
            }
        }
    }
}
