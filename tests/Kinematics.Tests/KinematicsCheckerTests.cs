/*
 * uilKinematicsChecker visits a kinematics through Accept and collects warnings, and Codes returns
 * their Ids in order. Every default template must give no warning, while each single bad edit must
 * give exactly one code.
 */
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.UILogic;
using Xunit;

namespace Kinematics.Tests
{
	public class KinematicsCheckerTests
	{
		static List<string> Codes(uilKinematicsChecker a_checker)
		{
			return a_checker.Warnings.Select(o => o.Id).ToList();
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
			var checker = new uilKinematicsChecker();
			domKinematics.CreateDefaultKinematics(a_type).Accept(checker);
			Assert.Empty(Codes(checker));
		}

		[Fact]
		public void HomeBelowMinimumGivesD1003()
		{
			var kin = domKinematics.Create3Axis();
			kin.GetAxisByName("Y").MinValue = -10;
			// A home of -20 is below the minimum of -10, and nothing else is expected to fire.
			kin.GetAxisByName("Y").Home = -20;
			var checker = new uilKinematicsChecker();

			kin.Accept(checker);

			Assert.Equal(new[] { "D1003" }, Codes(checker));
		}

		[Fact]
		public void HeadRotaryAlongTheToolIsReported()
		{
			var kin = domKinematics.Create5AxisHeadHead();
			// Pointing head axis B along Z (0,0,1) triggers D1004, and the warning text names the
			// axis.
			kin.GetRotaryAxisByName("B").Direction = new Point3D(0, 0, 1);
			var checker = new uilKinematicsChecker();

			kin.Accept(checker);

			Assert.Equal(new[] { "D1004" }, Codes(checker));
			Assert.Contains(" B", checker.Warnings[0].Text);
		}
	}
}
