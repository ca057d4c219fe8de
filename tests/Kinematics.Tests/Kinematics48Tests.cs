/*
 * Tests the Kinematics48 model, whose rotary axes are named first_rot and sec_rot. The six Create
 * factories are found by name and must give the listed table and head chains. Limits and init
 * values must also survive a writer-to-reader round trip.
 */
using System;
using System.Linq;
using Veltelio.Postprocessor.Dom.Kinematics48;
using Xunit;

namespace Kinematics.Tests
{
	public class Kinematics48Tests
	{
		static string Chain(domKinematicChainBase a_chain)
		{
			// Renders a chain in axis order, marking rotary axes; for example, the 5-axis
			// table-head table gives "X Y first_rot(r)".
			return string.Join(" ", a_chain.Axes.Select(a => a.Name + (a.Type == eAxisType.Rotary ? "(r)" : "")));
		}

		[Theory]
		[InlineData("Create3Axis", eMtdType.Mtd3Axis, "X Y", "Z")]
		[InlineData("Create4AxisTable", eMtdType.Mtd4AxisTable, "X Y first_rot(r)", "Z")]
		[InlineData("Create4AxisHead", eMtdType.Mtd4AxisHead, "X Y", "Z first_rot(r)")]
		[InlineData("Create5AxisHeadHead", eMtdType.Mtd5AxisHeadHead, "X Y", "Z first_rot(r) sec_rot(r)")]
		[InlineData("Create5AxisTableHead", eMtdType.Mtd5AxisTableHead, "X Y first_rot(r)", "Z sec_rot(r)")]
		[InlineData("Create5AxisTableTable", eMtdType.Mtd5AxisTableTable, "X Y first_rot(r) sec_rot(r)", "Z")]
		public void TemplateHasTheDocumentedAxes(string a_create, eMtdType a_type, string a_table, string a_head)
		{
			// The factories are static and parameterless, hence Invoke(null, null). A misspelled
			// name makes GetMethod return null, so Invoke throws.
			var kin = (domKinematics)typeof(domKinematics).GetMethod(a_create).Invoke(null, null);

			Assert.Equal(a_type, kin.MtdType);
			Assert.Equal(a_table, Chain(kin.Table));
			Assert.Equal(a_head, Chain(kin.Head));
		}

		[Fact]
		public void WriteThenReadKeepsAxesAndLimits()
		{
			var kin = domKinematics.Create5AxisTableHead();
			kin.Table.Axes["first_rot"].MinValue = -120.5;
			kin.Table.Axes["first_rot"].MaxValue = 30;
			kin.Head.Axes["Z"].InitValue = 250;

			// Whatever Write returns is fed straight to Read, so the round trip stays in memory.
			var back = new domKinematicsReader().Read(new domKinematicsWriter().Write(kin));

			Assert.Equal(Chain(kin.Table), Chain(back.Table));
			Assert.Equal(Chain(kin.Head), Chain(back.Head));
			var rot = back.Table.Axes["first_rot"];
			Assert.Equal(new[] { -120.5, 30 }, new[] { rot.MinValue, rot.MaxValue });
			Assert.Equal(250, back.Head.Axes["Z"].InitValue);
			// The test never changes sec_rot, so this checks that a template default survives the
			// round trip.
			Assert.Equal(1, back.Head.Axes["sec_rot"].Direction.X);
		}
	}
}
