/*
 * Reuses the 3-axis arc-support compound, including its prototype steps from Init and its
 * DisallowCommand, to set the 3+2 MXS arc-support flag for one plane instead. The flow matches the
 * base. value[0] picks the plane and value[1] gives the flag. The sequence is then rebuilt, and
 * enabling disallows KC, JC or IC for XY, XZ or YZ when the option file has that command.
 */
namespace Veltelio.Postprocessor.Dom.Application
{
    using Veltelio.Postprocessor.CommonResources.Properties;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile;
    using System;
    using System.Collections;

    public class domMCArcSupport3plus2Mxs : domMCArcSupport3Axis
    {
        public domMCArcSupport3plus2Mxs(string a_sId, Func<domOptfile> a_optFileFunc, params string[] a_commandNames) : base(a_sId, a_optFileFunc, a_commandNames)
        {
        }

        /// <summary>
        /// Replaces the base setter entirely, so the 3-axis flags are not touched here.
        /// </summary>
        public override IList Parameters
        {
            set
            {
                domOptfile optfile = this.m_optFileFunc();
                eArcPlane plane = (eArcPlane) value[0];
                domArcsSplines arcsSplines = optfile.ArcsSplines;
                bool a_value = (bool) value[1];
                // Cleared on every assignment, so only the steps for this plane and value remain.
                this.m_mcSequence.Clear();
                if (plane == eArcPlane.XY)
                {
                    // Each lambda captures this call's arcsSplines, so running the step touches
                    // Enabled3plus2MxsXY on the option file fetched above.
                    IModificationCommand item = domModificationManager.CreateForSimpleField<bool>("arc support 3+2 mxs xy internal", () => arcsSplines.Enabled3plus2MxsXY, delegate (bool _value) {
                        arcsSplines.Enabled3plus2MxsXY = _value;
                    }, true);
                    item.Parameters = new object[] { a_value };
                    this.m_mcSequence.Add(item);
                    // With a_value false nothing is disallowed, and a missing KC entry is skipped
                    // rather than looked up.
                    if (a_value && optfile.Commands.ContainsKey("KC"))
                    {
                        this.DisallowCommand(optfile.Commands["KC"], Strings.s71818000);
                    }
                }
                if (plane == eArcPlane.XZ)
                {
                    IModificationCommand command2 = domModificationManager.CreateForSimpleField<bool>("arc support 3+2 mxs xz internal", () => arcsSplines.Enabled3plus2MxsXZ, delegate (bool _value) {
                        arcsSplines.Enabled3plus2MxsXZ = _value;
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
                    IModificationCommand command3 = domModificationManager.CreateForSimpleField<bool>("arc support 3+2 mxs yz internal", () => arcsSplines.Enabled3plus2MxsYZ, delegate (bool _value) {
                        arcsSplines.Enabled3plus2MxsYZ = _value;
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
