using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.UILogic
{
	public partial class uilPrvCommandsVisitor
	{
		public void VisitBlockTable(IBlockTableRO a_item)
		{
		}

		public void VisitBlockItemStructure(IBlockItemStructureRO a_item)
		{
		}

		/// <summary>
		/// Storage item of the parameter whose block item holds the value; a parameter that is
		/// ignored or not stored gets an item outside the storage.
		/// </summary>
		private uilPrvStorageItemSimplified VisitValueHolder(IParameterValueHolderRO a_holder)
		{
			domParameterBase param = ((a_holder as domParameterValueHolderBase).Parent as domBlockItemParameter).Reference;
			if (!this.IsParameterIgnored(param.Id))
			{
				this.m_storage.Add(param);
			}
			uilPrvStorageItemSimplified item;
			return this.m_storage.TryGetValue(param.Id, out item) ? item : new uilPrvStorageItemString(param);
		}
	}
}
