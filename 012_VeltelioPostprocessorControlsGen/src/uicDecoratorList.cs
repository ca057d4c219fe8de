/*
 * Combines several decorators into one: each PrePaint or PostPaint call is passed, with the same
 * Graphics and arguments, to every registered decorator in the order they were added.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicDecoratorList : ICustomControlDecorator
    {
        public uicDecoratorList()
        {
        }
        public void AddDecorator(ICustomControlDecorator a_obj)
        {
            m_list.Add(a_obj);
        }
        public void RemoveDecorator(ICustomControlDecorator a_obj)
        {
            m_list.Remove(a_obj);
        }
        /// <summary>
        /// The argument is ignored; every decorator is removed.
        /// </summary>
        public void Clear(ICustomControlDecorator a_obj)
        {
            m_list.Clear();
        }
        public void PrePaint(Graphics a_gfx, params object[] a_params)
        {
            // Adding or removing decorators from inside a decorator's paint call changes the list
            // during this foreach, which makes the enumerator throw.
            foreach (ICustomControlDecorator decorator in m_list)
            {
                decorator.PrePaint(a_gfx, a_params);
            }
        }
        public void PostPaint(Graphics a_gfx, params object[] a_params)
        {
            foreach (ICustomControlDecorator decorator in m_list)
            {
                decorator.PostPaint(a_gfx, a_params);
            }
        }

        private List<ICustomControlDecorator> m_list = new List<ICustomControlDecorator>();
    }
}
