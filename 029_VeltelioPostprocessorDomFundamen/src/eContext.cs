using System;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Defines the context where an entry point has been made within the software.
	/// This is used as a general context and also by the context variable system, to select the context-specific entry point.
	/// </summary>
	[ComVisible(true)]
	[Guid("DDFF5E57-3039-40d6-9BDF-68CA24FEAB3C")]
	public enum eContext
	{
		/// <summary>
		/// COM clients see these members as plain integers, so inserting or reordering a member
		/// renumbers every later one and breaks callers compiled against the old values. Add new
		/// members at the end.
		/// </summary>
		None = 0, // No enumeration
		/// <summary>
		/// Members after None are numbered implicitly from 1, so ACC is 1, Application is 2, and so
		/// on.
		/// </summary>
		ACC,
		Application,
		ArcsSplines,
		Block,
		BlockItem,
		BlockItemList,
		BlockList,
		CannedCycles,
		CharacterSubstitution,
		Cldata,
		CldataFolder,
		Column,
		ColumnList,
		Command,
		ComparerGui,
		ComparisonApplication,
		ComparisonOptFile,
		Cycle,
		DebugTooltip,
		DuctPostImporter,
		ErrorList,
		Format,
		General,
		GroupState,
		HelpDocument,
		HelpImage,
		Info,
		Kinematics,
		Link,
		ModificationManager,
		Multiaxis,
		Optfile,
		OptfileSatellite,
		OptfileWriter,
		Output,
		OutputFileComprison,
		OutputFileDebugComprison,
		Parameter,
		Preview,
		ProbingOptfileMerger,
		Processor,
		Protection,
		RetractReconfigure,
		Revision,
		RunTimeEvent,
		Script,
		Session,
		SettingPage,
		StringVariable,
		Structure,
		SupportedCycle,
		Table,
		Text,
		Translation
	}
}
