/*
 * Tests the Dom.Kinematics model. Default templates by eMtdType must give their axis letters. The
 * axes-order visitor must list axes in its own order. A writer-to-reader trip through an in-memory
 * store must keep the machine data and the geometry.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Utilities;
using Xunit;

namespace Kinematics.Tests
{
	public class KinematicsTests
	{
		static string Chain(domKinematicChainBase a_chain)
		{
			return string.Join(" ", a_chain.Axes.Select(a => a.Name + (a.Type == eAxisType.Rotary ? "(r)" : "")));
		}

		[Theory]
		[InlineData(eMtdType.Mtd3Axis, "X Y", "Z")]
		[InlineData(eMtdType.Mtd4AxisTable, "X Y C(r)", "Z")]
		[InlineData(eMtdType.Mtd4AxisHead, "X Y", "Z A(r)")]
		[InlineData(eMtdType.Mtd5AxisHeadHead, "X Y", "Z A(r) B(r)")]
		[InlineData(eMtdType.Mtd5AxisTableHead, "X Y C(r)", "Z A(r)")]
		[InlineData(eMtdType.Mtd5AxisTableTable, "X Y A(r) C(r)", "Z")]
		public void TemplateHasTheDocumentedAxes(eMtdType a_type, string a_table, string a_head)
		{
			var kin = domKinematics.CreateDefaultKinematics(a_type);

			Assert.Equal(a_type, kin.MtdType);
			Assert.Equal(a_table, Chain(kin.Table));
			Assert.Equal(a_head, Chain(kin.Head));
		}

		/// <summary>
		/// Records the name at the start of each linear or rotary axis, returning true from both
		/// hooks.
		/// </summary>
		class AxisNames : domKinematicsVisitorBase
		{
			public List<string> Names = new List<string>();
			public override bool VisitAxisLinearStart(IAxisRO a_obj) { Names.Add(a_obj.Name); return true; }
			public override bool VisitAxisRotaryStart(IAxisRotaryRO a_obj) { Names.Add(a_obj.Name); return true; }
		}

		[Fact]
		public void AxesOrderVisitorListsTheAxesInChainOrder()
		{
			var kin = domKinematics.Create5AxisTableTable();
			var visitor = new AxisNames();

			// The cast picks the axes-order overload of Accept. For table-table, the chains are "X
			// Y A C" and "Z", but this visit gives the table axes reversed (C A Y X) and then Z.
			kin.Accept((IKinematicsWithAxesOrderVisitor)visitor);

			Assert.Equal(new[] { "C", "A", "Y", "X", "Z" }, visitor.Names);
		}

		/// <summary>
		/// One object serves as both the writer's target and the reader's source. It holds the mtd
		/// document and wraps each dmt stream lazily under its id, handing back the same Stream
		/// object.
		/// </summary>
		class MemoryStore : IKinematicsDataComposer, IKinematicsDataProvider
		{
			XmlDocument m_mtd;
			public Dictionary<string, uLazyWrapper<Stream>> DmtEntries { get; } = new Dictionary<string, uLazyWrapper<Stream>>();
			public void SetMtd(XmlDocument a_value) { m_mtd = a_value; }
			public void SetDmt(string a_sId, Stream a_value) { DmtEntries[a_sId] = new uLazyWrapper<Stream>(() => a_value); }
			public XmlDocument GetMtd() { return m_mtd; }
		}

		[Fact]
		public void ComposerThenProviderGivesTheSameKinematics()
		{
			var kin = domKinematics.Create5AxisTableHead();
			var c = kin.GetRotaryAxisByName("c");
			// IsUnlimited and the limits are set together, so the MtdData comparison below covers
			// all of them.
			c.MinValue = -90; c.MaxValue = 45.5; c.Home = 10; c.IsUnlimited = true;
			var v = new[] { new domVector3D(0, 0, 0), new domVector3D(1, 0, 0), new domVector3D(0, 1, 0) };
			// A single triangle whose normals reuse the vertex array and whose indices are 0, 1,
			// 2; its second vertex has X = 1.
			kin.StaticElements.Add(new domGeometryElement("base.dmt", Color.FromArgb(10, 20, 30)) { Surfaces = new[] { new domSurface(v, v, new uint[] { 0, 1, 2 }) } });
			var store = new MemoryStore();

			new domKinematicsWriter().Write(kin, store);
			var back = new domKinematicsReader().Read(store);

			// Comparing MtdData covers the axis limits, home and unlimited flag set above; the
			// asserts that follow check the geometry.
			Assert.Equal(kin.MtdData, back.MtdData);
			Assert.Equal(3, back.StaticElements[0].Surfaces[0].Vertexes.Length);
			Assert.Equal(1f, back.StaticElements[0].Surfaces[0].Vertexes[1].X);
		}
	}
}
