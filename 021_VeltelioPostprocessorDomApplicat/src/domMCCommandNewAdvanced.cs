/*
 * Builds a two-step compound command that creates a new script function and then links a command's
 * Advanced setting to that function. Init must run first, because it looks up the two prototype
 * commands by the names given to the constructor. The Parameters setter then clones those
 * prototypes and queues the clones with their arguments.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
    public class domMCCommandNewAdvanced : domMCCompoundBase
    {
        private string[] m_commandNames;
        private IModificationCommand m_mcNewFunction;
        private IModificationCommand m_mcSetAdvanced;

        public domMCCommandNewAdvanced(string a_sId, params string[] a_commandNames) : base(a_sId)
        {
            m_commandNames = a_commandNames;
        }

        public override IList Parameters
        {
            set
            {
                domCommandBase blockItemList = value[0] as domCommandBase;
                // value[0] is the command, value[1] the function name, value[2] is passed on to
                // the new-function step, and value[3] is the script.
                string functionName = value[1].ToString();
                domScript script = value[3] as domScript;
                // The default body depends on the script language: JScript gets a var/return body,
                // and any other language gets an assignment of StandardResponse() to the function
                // name.
                string functionText = (script.Language == eLanguage.JScript) ?
                        @"var out = StandardResponse();" + Environment.NewLine +
                        @"  return out;" :
                        functionName + " = StandardResponse()";
                IModificationCommand mc = m_mcNewFunction.Clone() as IModificationCommand;
                mc.Parameters = new object[]{functionName, value[2], script.UiText, functionText};
                m_mcSequence.Add(mc);

                mc = m_mcSetAdvanced.Clone() as IModificationCommand;
                mc.Parameters = new object[] { blockItemList, functionName };
                m_mcSequence.Add(mc);
            }
        }

        public override void Init(IModificationManager a_modificationManager)
        {
            m_mcNewFunction = a_modificationManager.Prototypes[m_commandNames[0]];
            m_mcNewFunction.Init(a_modificationManager);
            m_mcSetAdvanced = a_modificationManager.Prototypes[m_commandNames[1]];
            m_mcSetAdvanced.Init(a_modificationManager);
        }

    }
}
