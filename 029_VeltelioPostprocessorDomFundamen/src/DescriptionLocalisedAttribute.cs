/*
 * Turns the key given to the constructor into a localised description when first read. The key is
 * looked up in the Strings resource manager, and the found text replaces the key only if it is
 * non-empty.
 */
using System;
using System.ComponentModel;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DescriptionLocalisedAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Set after the first lookup, so later reads return the cached DescriptionValue without
        /// asking the resources again.
        /// </summary>
        bool m_bInitialized;
        /// <param name="a_key"></param>
        public DescriptionLocalisedAttribute(string a_key)
            : base(a_key)
        {
        }
        public override string Description
        {
            get
            {
                if (m_bInitialized) { return this.DescriptionValue; }
                string sResult = Strings.ResourceManager.GetString(this.DescriptionValue);
                // A missing or empty resource leaves the key itself as the description.
                if (!String.IsNullOrEmpty(sResult)) { this.DescriptionValue = sResult; }
                m_bInitialized = true;
                return this.DescriptionValue;
            }
        }
    }
}
