using System;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Event arguments that carry one typed value. A handler may set Canceled to veto the action
    /// that raised the event.
    /// </summary>
    public class uicParameterizedEventArgs<T> : EventArgs
    {
        public uicParameterizedEventArgs(T a_element)
        {
            Element = a_element;
        }

        public T Element { get; set; }

        public bool Canceled { get; set; }
    }
}
