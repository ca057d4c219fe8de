/*
 * Messages keyed by id: a static catalogue built once by a factory holds the templates, and
 * lookups return a clone whose text can be replaced and then formatted with arguments.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    public class uilMessageList : domMapList<uilMessage>, ICloneable
    {
        private static uilMessageList s_instance;
        static uilMessageList()
        {
            s_instance = new uilMessageFactory().CreateList();
        }
        public uilMessageList() : base()
        {
            // The pre-add check passes only for ids not yet in the list, so ids stay unique.
            m_preAdd = o => !ContainsKey(o.Id);
        }       

        public static uilMessage GetMessage(string a_id, params object[] a_params)
        {
            return GetMessageWithCustomText(a_id, string.Empty, a_params);
        }
        public static uilMessage GetMessageWithCustomText(string a_id, string a_text, params object[] a_params)
        {
            // Unknown ids throw rather than return null.
            if (!s_instance.ContainsKey(a_id))
                throw new KeyNotFoundException();
            uilMessage retVal = ((domChild<uilMessageList>)s_instance[a_id]).Clone<uilMessage>();
            // Custom text replaces the template first, so the arguments format it: "{0} failed"
            // with "Load" gives "Load failed".
            if (!string.IsNullOrEmpty(a_text))
                retVal.Text = a_text;
            // Without arguments the text is not formatted, so braces in it need no escaping.
            if (a_params.Length > 0)
                retVal.Text = String.Format(retVal.Text, a_params);
            return retVal;
        }

        public object Clone()
        {
            return domCloner.CloneMapList<uilMessageList, uilMessage>(this);
        }
    }
}
