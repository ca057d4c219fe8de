/*
 * Index-based list of translations: CountTranslations gives the size, and GetTranslation returns
 * one item.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("23C4A6B1-A28B-4CDA-9E28-C4739E791E3A")]
    public interface ITranslationListRO
    {
        int CountTranslations{ get; }

        ITranslationRO GetTranslation( int index );
    }
}
