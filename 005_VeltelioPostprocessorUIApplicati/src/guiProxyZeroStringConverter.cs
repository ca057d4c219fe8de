/*
 * Offers a fixed pair of localized resource strings, the "none" combo item and one more, which the
 * tolerance converter also uses, as standard values whatever the context.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	public class guiProxyZeroStringConverter : guiProxyCollectionConverter
	{
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(new List<String>() { Strings.sComboItemNone, Strings.s71256080 });
		}
	}
}
