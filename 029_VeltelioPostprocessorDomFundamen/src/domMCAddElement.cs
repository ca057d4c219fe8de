/*
 * Reversible command that adds one element to a list obtained through a delegate and removes it
 * again by its Id. Parameters must be set before Execute is called; the element is taken from
 * index 0 of that list.
 */
using System.Collections;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    public class domMCAddElement<E> : domMCBase  where E : class, IIdentified
    {
        public delegate IMapList<E> ElementListGetter();

        protected E m_element;
        /// <summary>
        /// Invoked on every Execute and Unexecute, so the list is fetched anew each time rather
        /// than captured once.
        /// </summary>
        private readonly ElementListGetter m_listGetter;

        public domMCAddElement(string a_sId, ElementListGetter a_listGetter) : base(a_sId)
        {
            m_listGetter = a_listGetter; 
        }
        /// <summary>
        /// Executes modification itself.
        /// </summary>
        public override void Execute()
        {
            m_listGetter().Add(m_element);
        }
        /// <summary>
        /// Unexecutes modification itself.
        /// </summary>
        public override void Unexecute()
        {
            m_listGetter().Remove(m_element.Id);
        }
        public override System.Collections.IList Parameters
        {
            set
            {
                // If the first parameter is not an E, m_element is left null.
                m_element = value[0] as E;
            }
        }
    }
}
