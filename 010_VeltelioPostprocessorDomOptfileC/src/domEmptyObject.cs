/*
 * An object whose ToString always returns an empty string.
 */
using System;

namespace Veltelio.Postprocessor.Dom.OptfileComparer
{
    public class domEmptyObject
    {
        public override string ToString()
        {
            return System.String.Empty;
        }
    }
}
