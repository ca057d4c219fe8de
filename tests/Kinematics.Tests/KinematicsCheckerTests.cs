using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Kinematics.Geometry;
using Xunit;

namespace Kinematics.Tests
{
	public class KinematicsCheckerTests
	{
		/// <summary>
		/// Reports the codes the way 034's uilKinematicsChecker does.
		/// </summary>
		class Checker : domKinematicsChecker
		{
			public List<string> Codes = new List<string>();

			void Axis(IAxisRO a_obj)
			{
				if (!CheckDirection(a_obj.Direction)) Codes.Add("D1001");
				if (!CheckLimitMin(a_obj.MinValue, a_obj.Home)) Codes.Add("D1003");
				if (!CheckLimitMax(a_obj.MaxValue, a_obj.Home)) Codes.Add("D1002");
			}
			public override bool VisitKinematicChainHeadStart(IKinematicChainHeadRO a_obj) { m_headVector = a_obj.AttachPoint.Direction; return true; }
			public override bool VisitAxisLinearStart(IAxisRO a_obj) { Axis(a_obj); LoadLinearAxes(a_obj); return false; }
			public override bool VisitAxisRotaryStart(IAxisRotaryRO a_obj) { Axis(a_obj); LoadRotaryAxes(a_obj); return false; }
			public override void VisitKinematicsEnd(IKinematicsRO a_obj)
			{
				if (IsOrientationZero(a_obj)) Codes.Add("D1009");
				else if (!IsOrientationOrthogonalToDirection(a_obj)) Codes.Add("D1010");
				int ret = CheckLinearAxes();
				if (ret != 0) Codes.Add("D100" + (4 + ret));
				if (!CheckAxesOrder(a_obj)) Codes.Add("D1011");
				ret = CheckRotaryAxes();
				if (ret != 0) Codes.Add(new[] { "D1012", "D1004", "D1008" }[ret - 1] + " " + LastHeadRotaryAxis);
				Clean();
			}
		}

		[Theory]
		[InlineData(eMtdType.Mtd3Axis)]
		[InlineData(eMtdType.Mtd4AxisTable)]
		[InlineData(eMtdType.Mtd4AxisHead)]
		[InlineData(eMtdType.Mtd5AxisHeadHead)]
		[InlineData(eMtdType.Mtd5AxisTableHead)]
		[InlineData(eMtdType.Mtd5AxisTableTable)]
		public void ValidTemplateGivesNoWarning(eMtdType a_type)
		{
			var checker = new Checker();
			domKinematics.CreateDefaultKinematics(a_type).Accept(checker);
			Assert.Empty(checker.Codes);
		}

		[Fact]
		public void HomeBelowMinimumGivesD1003()
		{
			var kin = domKinematics.Create3Axis();
			kin.GetAxisByName("Y").MinValue = -10;
			kin.GetAxisByName("Y").Home = -20;
			var checker = new Checker();

			kin.Accept(checker);

			Assert.Equal(new[] { "D1003" }, checker.Codes);
		}

		[Fact]
		public void HeadRotaryAlongTheToolIsReported()
		{
			var kin = domKinematics.Create5AxisHeadHead();
			kin.GetRotaryAxisByName("B").Direction = new Point3D(0, 0, 1);
			var checker = new Checker();

			kin.Accept(checker);

			Assert.Equal(new[] { "D1004 B" }, checker.Codes);
		}
	}
}
