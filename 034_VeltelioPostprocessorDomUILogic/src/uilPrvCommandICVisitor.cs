/*
 * Supplies the default parameter set for one command variant of the preview visitor; it inherits
 * all block walking from uilPrvCommandsVisitor and only overrides the hook that seeds storage.
 */
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.UILogic
{
	public class uilPrvCommandICVisitor : uilPrvCommandsVisitor
	{
		public uilPrvCommandICVisitor(uilPrvStorageFiller a_parent) : base(a_parent)
		{
		}

		/// <summary>
		/// Seeds eleven items by parameter id, with PL set to YZ and XA as the 1.0 entry; PL, YA
		/// and ZA pass false as the extra argument. The base visitor calls this at every block-list
		/// start.
		/// </summary>
		public override void AddCompulsoryItems()
		{
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["PL"], "YZ", false);
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["XA"], "1.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["YA"], "0.0", false);
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["ZA"], "0.0", false);
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["XB"], "0.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["YB"], "10.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["ZB"], "10.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["I"], "0.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["J"], "10.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["K"], "0.0");
			this.m_storage.AddCompulsoryItem(this.m_parent.Optfile.Parameters["RD"], "10.0");
		}
	}
}
