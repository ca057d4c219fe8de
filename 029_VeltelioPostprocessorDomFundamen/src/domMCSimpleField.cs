/*
 * A command that sets one value reached through parameterless getter and setter delegates, with no
 * target object. The new value comes from the first parameter. The old value is read in Execute
 * rather than when parameters are set, so each redo reads it again, and Unexecute writes that old
 * value back.
 */
using System;
using System.Collections;

namespace Veltelio.Postprocessor.Dom.Fundamental {
    public class domMCSimpleField<VT>:domMCBase {
		public delegate VT GetValueCallback ();
		public delegate void SetValueCallback (VT a_value);
		
        GetValueCallback m_getValue;
        SetValueCallback m_setValue;
        VT m_vtNewValue;
        VT m_vtOldValue;
        
        public domMCSimpleField(string a_sId):base(a_sId) {
        }
        
        public GetValueCallback ValueGetter {
            set { m_getValue = value; }
        }
        public SetValueCallback ValueSetter {
            set { m_setValue = value; }
        }
        public override void Execute() {
            // With no getter, the old value stays at default(VT), or at the value read in an
            // earlier Execute of this instance.
            if (m_getValue != null) {
                m_vtOldValue = m_getValue();
            }
            // Equal values, including both null, throw domExceptionNull before the setter runs.
            if (object.Equals(m_vtOldValue, m_vtNewValue)) {
                throw new domExceptionNull();
            }
            if (m_setValue != null) {
                m_setValue(m_vtNewValue);
            }
        }
        public override void Unexecute() {
            if (m_setValue != null) {
                m_setValue(m_vtOldValue);
            }
        }
        public override IList Parameters {
            set {
                m_vtNewValue = (VT)value[0];
                
                // Only the log text depends on the type. A null first parameter falls
                // through to the generic log text.
                switch (value[0] == null ? "" : value[0].GetType().Name) {
                    case "String":
                        m_sLogText = m_sId + " : \"" + value[0].ToString() + "\"";
                        return;
                    case "Boolean":
                    case "Int32":
                    case "Double":
                        m_sLogText = m_sId + " : " + value[0].ToString();
                        return;
                    default:
                        if (value[0] is System.Enum) {
                            m_sLogText = m_sId + " : " + value[0].ToString();
                            return;
                        }
                        break;
                }
                m_sLogText = m_sId + " : object";
            }
        }
    }
}
