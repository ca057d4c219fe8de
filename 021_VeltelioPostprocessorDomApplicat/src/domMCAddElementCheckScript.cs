/*
 * Adds an element through the base command, then has the script (the second parameter) update its
 * UI text for the new element's name. Undo removes the element and restores the script text saved
 * just before that update.
 */
using System.Collections.Generic;
using System.Collections;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
    public class domMCAddElementCheckScript<E> : domMCAddElement<E> where E : class, IIdentified, INamed
    {
        private domScript m_script;
        private string m_oldScript;

        public domMCAddElementCheckScript(string a_sId, ElementListGetter a_listGetter) : base(a_sId, a_listGetter) { }

        public override void Execute()
        {
            base.Execute();
            m_oldScript = m_script.Text;
            m_script.UpdateUiTextIfChanged(m_element.Name);
        }

        public override void Unexecute()
        {
            base.Unexecute();
            // This restores the text captured in Execute, so Unexecute must follow an Execute.
            m_script.Text = m_oldScript;
        }

        public override IList Parameters
        {
            set
            {
                base.Parameters = value;
                m_script = value[1] as domScript;
            }
        }
    }
}
