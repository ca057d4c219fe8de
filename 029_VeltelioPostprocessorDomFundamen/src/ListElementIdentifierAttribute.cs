using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// Class
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class ListElementIdentifierAttribute : Attribute
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ListElementIdentifierAttribute() { }
    }
}
