/*
 * Marker attribute with no data, allowed at most once per property.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class ItemValueAttribute : Attribute
    {
        public ItemValueAttribute() { }
    }
}
