/*
 * Checks the machine preview's geometry for each machine type. A kinematics object is handed to
 * the view through Accept, the paint handler is called directly, and the view's private geometry
 * is read back by reflection. The tests then check the element file names in order, non-empty
 * surfaces, the axis vector names and a non-empty bounding box.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Veltelio.Postprocessor.Controls.MachineView;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Xunit;

namespace Veltelio.Postprocessor.Controls.Tests
{
	/// <summary>Machine view (026): the kinematics preview builds table, head and axis geometry per machine type.</summary>
	public class MachineViewTests
	{
		/// <summary>The view as the settings page hosts it, with its paint handler reachable.</summary>
		private class MachineView : uicMachineView
		{
			public void PaintNow()
			{
				// The paint handler is called directly with a null event argument, so the geometry
				// is built without showing the view.
				OnOpenGlPaint(this, null);
			}

			public uicGeometry Geometry
			{
				// Reads the private field by reflection; if the field is missing, GetField returns
				// null and GetValue throws a NullReferenceException.
				get { return (uicGeometry)typeof(uicMachineView).GetField("m_geometry", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); }
			}
		}

		private static uicGeometry Preview(domKinematics a_kinematics)
		{
			// The view is disposed on return, but the geometry object it built is still returned
			// and inspected.
			using (MachineView l_view = new MachineView())
			{
				// As guiSettingsMKPreview.ReloadSettings hands the option file's kinematics on.
				a_kinematics.Accept(l_view);
				l_view.PaintNow();
				return l_view.Geometry;
			}
		}

		[Theory]
		[InlineData("Create3Axis", "spindle spindle_holder table", "X Y Z")]
		[InlineData("Create4AxisHead", "spindle spindle_holder nutated_head table", "X Y Z A")]
		[InlineData("Create4AxisTable", "spindle spindle_holder rotated_table rotated_table_base", "X Y C Z")]
		[InlineData("Create5AxisHeadHead", "spindle spindle_holder nutated_head rotated_head table", "X Y Z A B")]
		[InlineData("Create5AxisTableHead", "spindle spindle_holder nutated_head rotated_table rotated_table_base", "X Y C Z A")]
		[InlineData("Create5AxisTableTable", "spindle spindle_holder rotated_table cradle", "X Y A C Z")]
		public void Preview_BuildsTheMachineOfItsType(string a_sCreate, string a_sElements, string a_sAxes)
		{
			// The factory method is looked up by the name given in InlineData and invoked as a
			// static method with no arguments.
			domKinematics l_kinematics = (domKinematics)typeof(domKinematics).GetMethod(a_sCreate).Invoke(null, null);

			uicGeometry l_geometry = Preview(l_kinematics);

			// The ".dmt" extension is stripped and the names are joined in list order, so element
			// order is part of the expectation.
			Assert.Equal(a_sElements, string.Join(" ", l_geometry.GeometryElements.Select(e => e.FileName.Replace(".dmt", ""))));
			Assert.All(l_geometry.GeometryElements, e => Assert.NotEmpty(e.Surfaces));
			// The axis vector keys are the machine's axes followed by ToolVector and Orientation.
			Assert.Equal(a_sAxes + " ToolVector Orientation", string.Join(" ", l_geometry.AxisVectors.Keys));
			Assert.False(l_geometry.BoundingBox.IsEmpty);
		}

		[Fact]
		public void Preview_OfAUserMachine_DrawsItsOwnElementsElseBuildsFromTheAxisChains()
		{
			domKinematics l_kinematics = domKinematics.Create4AxisTable();
			// An external machine type with no static elements is built from its axis chains.
			l_kinematics.MtdType = eMtdType.External;

			// Table chain "LLR", head chain "L".
			Assert.Equal("rotated_table rotated_table_base spindle spindle_holder",
				string.Join(" ", Preview(l_kinematics).GeometryElements.Select(e => e.FileName.Replace(".dmt", ""))));

			// Once one static element is added, that element is the only one drawn, even though
			// its surface array is empty.
			domGeometryElement l_element = new domGeometryElement("column.dmt", Color.Gray) { Surfaces = new domSurface[0] };
			l_kinematics.StaticElements.Add(l_element);
			Assert.Same(l_element, Preview(l_kinematics).GeometryElements.Single());
		}

		[Fact]
		public void Preview_OfAMachineOfNoType_IsBuiltFromItsAxisChains()
		{
			domKinematics l_kinematics = domKinematics.Create4AxisTable();
			// A machine with no type gives the same elements as an external machine without static
			// elements.
			l_kinematics.MtdType = eMtdType.None;

			Assert.Equal("rotated_table rotated_table_base spindle spindle_holder",
				string.Join(" ", Preview(l_kinematics).GeometryElements.Select(e => e.FileName.Replace(".dmt", ""))));
		}
	}
}
