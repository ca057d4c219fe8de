/*
 * Checks that the XSLT template matching /PROGRAM in a model stylesheet holds only a known set of
 * instructions, and passes the InitProgram expression on to pmpCore_InitProgram_1_7_0. Each child
 * node is classified by its name and first attribute, and any unknown node or value makes the
 * method return false at once. Flags raised during the scan are then checked against file_version
 * to confirm that each required step was seen.
 */
using System;
using System.Xml;

public partial class OptfileObject
{
	public virtual bool load_program_0017(object a_model_root)
	{
		// Result doubles as the loop guard: when the template is missing it is false, so the loop
		// condition stops before xml_matches is read.
		var Result = true;

		var xml_matches = ((XmlNode)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@match = \"/PROGRAM\"]", NamespaceManager);
		if(xml_matches == null) Result = false;

		var bPmpInit = false;
		var bPmpCoreInit = false;
		var bDefineFormats = false;
		var bDefineGroups = false;
		var bDefineConfiguration = false;
		var bDefineStructures = false;
		var bDefineBlocks = false;
		var bInitVariables = false;
		var bLockCore = false;
		var bWriteProgramToCore = false;

		// Result can also turn false inside the loop when pmpCore_InitProgram_1_7_0 fails, which
		// ends the scan early and is returned unchanged after it.
		for(var i=0; Result && i<xml_matches.ChildNodes.Count; i++)
		{
			var xml_match = xml_matches.ChildNodes[i];
			var command = xml_match.Name;
			switch(command)
			{
				case "xsl:value-of":
					if(xml_match.Attributes[0].Name == "select")
					{
						// An ordinal IndexOf equal to zero is a prefix test, so the select
						// expression may carry arguments after the function name.
						if(xml_match.Attributes[0].Value.IndexOf("pmpCore:InitProgram", StringComparison.Ordinal) == 0)
						{
							bPmpCoreInit = true;
							Result = pmpCore_InitProgram_1_7_0(xml_matches.ChildNodes[i].Attributes[0].Value);
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
					break;
				case "xsl:call-template":
					if(xml_match.Attributes[0].Name == "name")
					{
						if(xml_match.Attributes[0].Value == "DefineFormats")
						{
							bDefineFormats = true;
						}
						else if(xml_match.Attributes[0].Value == "DefineGroups")
						{
							bDefineGroups = true;
						}
						else if(xml_match.Attributes[0].Value == "DefineConfiguration")
						{
							bDefineConfiguration = true;
						}
						else if(xml_match.Attributes[0].Value == "DefineStructures")
						{
							bDefineStructures = true;
						}
						else if(xml_match.Attributes[0].Value == "DefineBlocks")
						{
							bDefineBlocks = true;
						}
						else if(xml_match.Attributes[0].Value == "InitVariables")
						{
							bInitVariables = true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
					break;
				case "xsl:if":
					if(xml_match.Attributes[0].Name == "test")
					{
						if(xml_match.Attributes[0].Value == "aux:init(pmpCore:GetCoreProgID())")
						{
							bPmpInit = true;
						}
						else if(xml_match.Attributes[0].Value == "pmpCore:LockCoreForModify()")
						{
							bLockCore = true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
					break;
				case "xsl:apply-templates":
					if(xml_match.Attributes[0].Name == "select")
					{
						if(xml_match.Attributes[0].Value == "/PROGRAM/*")
						{
							bWriteProgramToCore = true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
					break;
				// Whitespace text nodes between instructions are skipped rather than rejected.
				case "#text":
					break;
				default:
					return false;
			}
		}

		// Which steps are required depends on file_version: below 1800 the aux:init test must
		// appear, and from 1800 on the DefineBlocks call must appear, so version 1700 without
		// aux:init returns false here. The remaining checks apply to every version.
		if(Result && Convert.ToDouble(file_version) < 1800 && !bPmpInit) return false;
		else if(Result && !bPmpCoreInit) return false;
		else if(Result && !bDefineFormats) return false;
		else if(Result && !bDefineGroups) return false;
		else if(Result && !bDefineConfiguration) return false;
		else if(Result && Convert.ToDouble(file_version) >= 1800 && !bDefineBlocks) return false;
		else if(Result && !bInitVariables) return false;
		else if(Result && !bLockCore) return false;
		else if(Result && !bWriteProgramToCore) return false;
		else return Result;
	}
}
