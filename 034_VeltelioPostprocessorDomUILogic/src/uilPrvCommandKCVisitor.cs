/*
 * Same default-seeding hook as uilPrvCommandICVisitor, here with PL set to XY and ZA as the 1.0
 * entry.
 */
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.UILogic
{
	public class uilPrvCommandKCVisitor : uilPrvCommandICVisitor
	{
		public uilPrvCommandKCVisitor(uilPrvStorageFiller a_parent) : base(a_parent)
		{
		}

		/// <summary>
		/// Overrides the IC defaults without calling them. Relative to the JC set, ZA takes the 1.0
		/// and YA passes false, YB becomes 10.0 and ZB becomes 0.0, while I, J, K and RD keep the
		/// JC values.
		/// </summary>
		public override void AddCompulsoryItems()
		{
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["PL"], "XY", false);
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["XA"], "0.0", false);
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["YA"], "0.0", false);
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["ZA"], "1.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["XB"], "10.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["YB"], "10.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["ZB"], "0.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["I"], "10.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["J"], "0.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["K"], "0.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["RD"], "10.0");
		}
	}
}
