/*
 * Parameterless exception type that domMCCompoundBase.Execute catches separately from other
 * failures.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// Exception
    /// </summary>
    public class domExceptionNull : Exception
    {
        public domExceptionNull() { }
    }
}
