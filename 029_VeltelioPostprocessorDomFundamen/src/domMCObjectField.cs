/*
 * A reversible command that sets one field of a given object through getter and setter callbacks.
 * The Parameters setter takes the target object and the new value, and reads the old value at once
 * through the getter, so ValueGetter must be set first. Execute writes the new value and Unexecute
 * writes back the old one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental {
    public class domMCObjectField<OBJ, VT>:domMCBase {
        private GetValueCallback<OBJ, VT> m_getValue;
        private SetValueCallback<OBJ, VT> m_setValue;

        OBJ m_object;
        VT m_vtNewValue;
        VT m_vtOldValue;
        
        public domMCObjectField(string a_sId):base(a_sId) {
        }
        
        public GetValueCallback <OBJ, VT> ValueGetter {
            set { m_getValue = value; }
        }
        
        public SetValueCallback <OBJ, VT> ValueSetter {
            set { m_setValue = value; }
        }
        
        public override void Execute() {
            m_setValue(m_object, m_vtNewValue);
        }
        
        public override void Unexecute() {
            m_setValue (m_object, m_vtOldValue);
        }
        
        public override IList Parameters {
            set {
                m_object = (OBJ)value [0];
                m_vtNewValue = (VT)value [1];
                m_vtOldValue = m_getValue (m_object);
                // Equal new and old values, including both null, throw domExceptionNull so the
                // change is dropped as a no-op before it runs.
                if (m_vtNewValue != null) {
	                if (m_vtNewValue.Equals(m_vtOldValue)) {
	                    throw new domExceptionNull();
	                }
                } else {
                	if (m_vtOldValue == null) {
                		throw new domExceptionNull ();
                	}
                }
                m_sLogText = LogParameters(value);
            }
        }
    }
}
