using System.Linq;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.OptfileComparer;
using Xunit;

namespace Application.Tests
{
	/// <summary>
	/// The option file comparer (010) as the comparison tuples call it: each side wrapped, the
	/// comparable properties compared. Two new sessions give two equal option files.
	/// </summary>
	public class OptfileComparerTests
	{
		private readonly domOptfile m_first = NewOptfile();
		private readonly domOptfile m_second = NewOptfile();

		private static domOptfile NewOptfile()
		{
			domApplication application = new domApplication();
			application.ModificationManager.ExecuteCommand("session new");
			return application.Session.Optfile;
		}

		[Fact]
		public void FormatsDifferAfterAWidthChange()
		{
			domFormat first = m_first.Formats.Values.Cast<domFormat>().First();
			domFormat second = m_second.Formats.Values.Cast<domFormat>().Single(o => o.Name == first.Name);
			Assert.True(domOptfileComparer.Create().Compare(first, second));

			second.Width += 2;
			Assert.False(domOptfileComparer.Create().Compare(first, second));
		}

		[Fact]
		public void ScriptsDifferUnlessScriptIsIgnored()
		{
			m_second.Script.Text = "var a = 1;";
			Assert.False(domOptfileComparer.Create().Compare(m_first.Script, m_second.Script));
			Assert.True(domOptfileComparer.Create().Compare(m_first.Script, m_second.Script, true));
		}
	}
}
