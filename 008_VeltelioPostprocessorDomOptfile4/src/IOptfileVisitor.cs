/*
 * Double-dispatch contract for walking a whole optfile tree. It joins the block-list, block-item
 * and kinematics visitors, so an implementer must supply every member of all three. Composite
 * nodes such as lists, commands, parameters, structures and tables get a VisitStart that returns
 * bool and a matching VisitEnd. Leaf nodes get a single Visit. The overloads differ only by node
 * type, so the compile-time type of the argument picks the method that runs.
 */
using Veltelio.Postprocessor.Dom.Kinematics48;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IOptfileVisitor : IOptfileVisitorOfBlockList, IOptfileVisitorOfBlockItem, IKinematicsVisitor
	{
		//CommandGeneric
		void VisitEnd(domCommandGeneric a_cmd);
		/// <summary>
		/// Each VisitStart here pairs with the VisitEnd just above it for the same node type.
		/// </summary>
		bool VisitStart(domCommandGeneric a_cmd);

		//CommandList
		void VisitEnd(domCommandList a_list);
		bool VisitStart(domCommandList a_list);

		//CommandUser
		void VisitEnd(domCommandUser a_cmd);
		bool VisitStart(domCommandUser a_cmd);

		void Visit(domACC a_obj);
		void Visit(domArcsSplines a_obj);
		/// <summary>
		/// The option nodes around it each take a single Visit, but domDrilling has a start and end
		/// pair.
		/// </summary>
		bool VisitStart(domDrilling a_obj);//special handling
		void VisitEnd(domDrilling a_obj);//special handling
		void Visit(domGeneral a_obj);
		void Visit(domKinematics a_obj);
		void Visit(domMultiaxis a_obj);
		void Visit(domRetractReconfigure a_obj);

		//Format
		void Visit(domFormat a_format);
		void Visit(domFormatUnitDependentPart a_obj);

		//FormatList
		void VisitEnd(domFormatList a_list);
		bool VisitStart(domFormatList a_list);

		//Info
		void VisitEnd(domInfo a_info);
		bool VisitStart(domInfo a_info);

		//ParameterDrilling
		void VisitEnd(domParameterDrilling a_param);
		bool VisitStart(domParameterDrilling a_param);

		//ParameterAxis
		void VisitEnd(domParameterAxis a_param);
		bool VisitStart(domParameterAxis a_param);

		//ParameterGeneric
		void VisitEnd(domParameterGeneric a_param);
		bool VisitStart(domParameterGeneric a_param);

		void Visit(domGroupState a_state);
		void Visit(domGroupStateProtected a_state);

		//ParameterList
		void VisitEnd(domParameterList a_list);
		bool VisitStart(domParameterList a_list);

		//ParameterUser
		void VisitEnd(domParameterUser a_param);
		bool VisitStart(domParameterUser a_param);


		//ValueWrapper
		void Visit(domParameterValueDuration a_valueHolder);
		void VisitEnd(domParameterValueGroup a_valueHolder);
		/// <summary>
		/// domParameterValueGroup is the only value wrapper with a start and end pair; the
		/// duration, integer, real, string and null wrappers are leaves.
		/// </summary>
		bool VisitStart(domParameterValueGroup a_valueHolder);
		void Visit(domParameterValueInteger a_valueHolder);
		void Visit(domParameterValueReal a_valueHolder);
		void Visit(domParameterValueString a_valueHolder);
		void Visit(domParameterValueNull a_valueHolder);

		void Visit(domProtection a_protection);

		bool VisitStart(domRevisionList a_list);
		void VisitEnd(domRevisionList a_list);

		void Visit(domRevision a_revision);

		bool VisitStart(domScript a_script);
		void VisitEnd(domScript a_script);

		//StructureList
		void VisitEnd(domStructureList a_list);
		bool VisitStart(domStructureList a_list);

		//Structure
		void VisitEnd(domStructure a_struct);
		bool VisitStart(domStructure a_struct);


		//TableList
		void VisitEnd(domTableList a_tableList);
		bool VisitStart(domTableList a_tableList);

		//Table
		void VisitEnd(domTable a_table);
		bool VisitStart(domTable a_table);

		void VisitEnd(domFunctionList a_list);
		bool VisitStart(domFunctionList a_list);

		void Visit(domFunction a_item);

		void Visit(domCharacterSubstitution a_item);

		/// <summary>
		/// Here, and for the revision, script and run-time event lists, VisitStart is declared
		/// before VisitEnd; declaration order has no effect on dispatch.
		/// </summary>
		bool VisitStart(domCharacterSubstitutionList a_list);
		void VisitEnd(domCharacterSubstitutionList a_list);

		bool VisitStart(domRunTimeEventList a_list);
		void VisitEnd(domRunTimeEventList a_list);

		void Visit(domRunTimeEvent a_item);
	}
}
