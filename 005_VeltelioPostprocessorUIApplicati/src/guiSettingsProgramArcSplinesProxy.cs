/*
 * Exposes the arcs-and-splines section of the option file as a flat set of properties for a
 * property grid. Each getter reads the current value straight from Optfile.ArcsSplines. Each
 * setter leaves that section untouched and instead hands Modifier, a command id and the new value
 * to domModificationManagerEx.ExecuteCommand, so every edit goes through the same command path.
 * Boolean settings travel as eProxyBoolean: ConvertToSpecialBool on the way out and ConvertToBool
 * on the way back, while enum settings are shown through domEnumConverter.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sArcsAndSplines" of the option file (eSettings); the properties are those the option file
    /// comparer shows for it. Setters run the modification commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsProgramArcSplinesProxy : guiSettingsProxyBase
    {
        /// <summary>
        /// Only forwards the parent grid to the base class; Optfile and Modifier, used by every
        /// accessor below, are not declared in this class.
        /// </summary>
        public guiSettingsProgramArcSplinesProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        /// <summary>
        /// All properties share the category sArcsAndSplines, and PropertyOrder rises in steps of
        /// ten from 10 to 110 in declaration order, so a property inserted between two others needs
        /// an order inside that gap, for example 15 between MinRaduis and MaxRaduis.
        /// </summary>
        [DisplayName("sMinRadius")]
        [Category("sArcsAndSplines")]
        [PropertyOrder(10)]
        public double MinRaduis
        {
            get { return Optfile.ArcsSplines.MinRadius; }
            // The setter never assigns ArcsSplines.MinRadius itself; what the getter returns after
            // an edit is whatever the ArcMinRadius command leaves in the option file.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ArcMinRadius, value); }
        }

        [DisplayName("sMaxRadius")]
        [Category("sArcsAndSplines")]
        [PropertyOrder(20)]
        public double MaxRaduis
        {
            get { return Optfile.ArcsSplines.MaxRadius; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ArcMaxRadius, value); }
        }

        [DisplayName("sMinArcHeight")]
        [Category("sArcsAndSplines")]
        [PropertyOrder(30)]
        public double MinArcHeight
        {
            get { return Optfile.ArcsSplines.MinHeight; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ArcMinHeight, value); }
        }

        [DisplayName("sQuadrantSplit")]
        [Category("sArcsAndSplines")]
        [PropertyOrder(40)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean QuadrantSplit
        {
            // The stored bool is shown as eProxyBoolean and turned back with ConvertToBool, so the
            // pair must stay matched: changing one conversion without the other would write a
            // different bool than the one picked in the grid.
            get { return ConvertToSpecialBool(Optfile.ArcsSplines.QuadrantSplit); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ArcQuadrantSplit, ConvertToBool(value)); }
        }

        [DisplayName("sArcAngleStyle")]
        [Category("sArcsAndSplines")]
        [PropertyOrder(50)]
        [TypeConverter(typeof(domEnumConverter))]
        public eAngleStyles ArcAngleStyle
        {
            get { return Optfile.ArcsSplines.ArcAngleStyle; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ArcAngleStyle, value); }
        }

        [DisplayName("sLinearisationMethod")]
        [Category("sArcsAndSplines")]
        [PropertyOrder(60)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean LinearisationMethod
        {
            // The property is named LinearisationMethod, but the value read and written is
            // InternalLinearisation through the ArcInternalLinearisation command.
            get { return ConvertToSpecialBool(Optfile.ArcsSplines.InternalLinearisation); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ArcInternalLinearisation, ConvertToBool(value)); }
        }

        [DisplayName("sArbitraryPlaneArcsSupported")]
        [Category("sArcsAndSplines")]
        [PropertyOrder(70)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean ArbitraryPlaneArcsSupported
        {
            get { return ConvertToSpecialBool(Optfile.ArcsSplines.ArbitraryPlaneArcsSupported); }
            // The property, field and command names differ here (ArbitraryPlaneArcsSupported
            // versus ArcSupportArbitraryPlane), so a rename has to follow the command id rather
            // than the property name.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ArcSupportArbitraryPlane, ConvertToBool(value)); }
        }

        [DisplayName("sArcPlanarTolerance")]
        [Category("sArcsAndSplines")]
        [PropertyOrder(80)]
        public double ArcPlanarTolerance
        {
            get { return Optfile.ArcsSplines.ArcPlanarTolerance; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ArcPlanarTolerance, value); }
        }

        [DisplayName("sFullCircleSupport")]
        [Category("sArcsAndSplines")]
        [PropertyOrder(90)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean FullCircleSupport
        {
            get { return ConvertToSpecialBool(Optfile.ArcsSplines.FullCircleSupport); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ArcSupportFullCircle, ConvertToBool(value)); }
        }

        [DisplayName("sHelicalSupport")]
        [Category("sArcsAndSplines")]
        [PropertyOrder(100)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean HelicalSupport
        {
            get { return ConvertToSpecialBool(Optfile.ArcsSplines.HelicalSupport); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ArcHelicalSupport, ConvertToBool(value)); }
        }

        [DisplayName("sSplineMode")]
        [Category("sArcsAndSplines")]
        [PropertyOrder(110)]
        [TypeConverter(typeof(domEnumConverter))]
        public eSplineMode SplineMode
        {
            get { return Optfile.ArcsSplines.SplineMode; }
            // Unlike the other setters, this one passes Optfile.ArcsSplines.Parent as an extra
            // argument before the value, so the SplineMode command receives the section's parent
            // along with the new mode.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.SplineMode, Optfile.ArcsSplines.Parent, value); }
        }
    }
}
