/*
 * Offers a fixed pair of localized resource strings as the standard values for a property's
 * drop-down, whatever the context.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.ComponentModel;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	public class guiProxyToleranceTypeConverter : guiProxyCollectionConverter
	{
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(new List<String>() { Strings.sUseToleranceFromCLDATA, Strings.s71256080 });
		}
	}
}
