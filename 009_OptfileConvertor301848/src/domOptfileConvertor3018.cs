/*
 * Converts an XML document by giving it to an OptfileObject that shares this converter's JScript
 * engine, then calling load and save and returning the object's model.
 */
using System;
using System.Xml;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

[Serializable()]
public class domOptfileConvertor3018 : Microsoft.JScript.INeedEngine 
{
	/// <summary>
	/// This field is excluded from serialization, and GetEngine recreates it on demand.
	/// </summary>
	[NonSerialized()]
	private VsaEngine _engine;

	private void constructor_3()
	{
	}

	public virtual XmlDocument Convert(XmlDocument a_source)
	{
		OptfileObject optfile_object;

		
		optfile_object = new OptfileObject();
		((INeedEngine)optfile_object).SetEngine(((INeedEngine)this).GetEngine());
		
		OptfileObject optfile_obj=(OptfileObject)optfile_object;
		// A failed load returns null, and save is skipped.
		if (!optfile_obj.load(a_source)) return null;
		optfile_obj.save();
		return (XmlDocument)optfile_object.model;
	}

	public domOptfileConvertor3018()
	{
		constructor_3();
	}

	VsaEngine INeedEngine.GetEngine()
	{
		if (_engine == null)
			_engine = VsaEngine.CreateEngineWithType(typeof(domOptfileConvertor3018).TypeHandle);

		return _engine;
	}

	void INeedEngine.SetEngine(VsaEngine a_engine)
	{
		_engine = a_engine;
	}
}
