/*
 * Compound command that applies a single field change to many objects. Setting Parameters walks
 * the collection at index 0. For each item of type OBJ it clones the internal domMCObjectField,
 * gives the clone that item and the value at index 1, and appends it to the sequence that the base
 * class runs.
 */
using System.Collections;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    public class domMCMultiObjectField<OBJ, VT> : domMCCompoundBase
    {
        /// <summary>
        /// Acts as the template for the clones, so ValueGetter and ValueSetter should be set before
        /// Parameters.
        /// </summary>
        private domMCObjectField<OBJ, VT> m_mc = new domMCObjectField<OBJ, VT>("internal");

        public domMCMultiObjectField(string a_sId) : base(a_sId) { }

        public GetValueCallback<OBJ, VT> ValueGetter
        { set { m_mc.ValueGetter = value; } }
        public SetValueCallback<OBJ, VT> ValueSetter
        { set { m_mc.ValueSetter = value; } }

        public override System.Collections.IList Parameters
        {
            set
            {
                // Each assignment appends to m_mcSequence without clearing the children added
                // earlier.
                foreach (object obj in (value[0] as IEnumerable))
                {
                    try
                    {
                        // Items of other types are skipped, and an exception raised while building
                        // one child drops only that item.
                        if (obj is OBJ)
                        {
                            IModificationCommand mcSecond = m_mc.Clone() as IModificationCommand;
                            mcSecond.Parameters = new object[] { obj, value[1] };
                            m_mcSequence.Add(mcSecond);
                        }
                    }
                    catch { }
                }
            }
        }
    }
}
