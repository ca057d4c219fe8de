/*
 * Turns the key given to the constructor into a localised display name when first read. A
 * non-empty Strings resource replaces the key, and the result is cached in DisplayNameValue.
 */
using System;
using System.ComponentModel;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DisplayNameLocalisedAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// Once true, the resource manager is no longer consulted.
        /// </summary>
        bool m_bInitialized;
        /// <param name="a_key"></param>
        public DisplayNameLocalisedAttribute(string a_key) : base(a_key) { }
        public override string DisplayName
        {
            get
            {
                if (m_bInitialized) { return this.DisplayNameValue; }
                string sResult = Strings.ResourceManager.GetString(this.DisplayNameValue);
                if (!String.IsNullOrEmpty(sResult)) { this.DisplayNameValue = sResult; }
                m_bInitialized = true;
                return this.DisplayNameValue;
            }
        }
    }
}
