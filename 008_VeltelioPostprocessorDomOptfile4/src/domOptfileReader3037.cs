using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics48;
using Veltelio.Postprocessor.Dom.Optfile48.Factories;
using Veltelio.Postprocessor.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    // FeedMode and Mill level up
    public class domOptfileReader3037 : domOptfileReader3035
    {
        // Methods

        // remove old WP surface speed calculation

        public override void PostLoadParams(XmlNode a_modelRoot)
        {
            // This replaces the base post-load parameter step entirely, because the base is not
            // called.
            InitializeFeedModeParameter(a_modelRoot);
        }

    }
}
