/*
 * Adds one rotary axis to a kinematics object. All property access goes through JScript late
 * binding. The place argument picks the Table or Head container, and the first-axis flag picks
 * which entry of its Axes is fetched. That entry then gets its Name, Origin, Direction, MinValue
 * and MaxValue, with numbers parsed by StaticObject.string_to_double. The late bindings all use
 * the engine that GetEngine returns, which is created on first use unless SetEngine supplied one.
 */
using System;
using Veltelio.Postprocessor.Dom.Kinematics48;
using Veltelio.Postprocessor.Dom.Fundamental;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;


public partial class OptfileObject : Microsoft.JScript.INeedEngine 
{
	//методы для работы с кинематикой
	public virtual void add_axis_to_kinematics(object a_kinematics, object a_name, object a_place, object a_origin_x, object a_origin_y, object a_origin_z, object a_vector_x, object a_vector_y, object a_vector_z, object a_min_angle, object a_max_angle, object a_b_first)
	{
		object vec_1032;
		object item_1035;
		double coeff_1038;
		
		vec_1032 = DBNull.Value;

		// A false flag selects "sec_rot"; any value JScript treats as true selects "first_rot".
		item_1035 = !Microsoft.JScript.Convert.ToBoolean(a_b_first, true)?"sec_rot":"first_rot";
		// Only the direction vector is multiplied by this factor, so the origin and angle limits
		// are never inverted.
		coeff_1038 = 1;

		// The place must match "TABLE" exactly. For example, a vector of (0, 0, 1) becomes a
		// direction of (0, 0, -1).
		if (new Microsoft.JScript.Equality(53).EvaluateEquality(a_place, "TABLE"))
		{
			// поворот стола - все оси инвертируем
			coeff_1038 = -1;
			Microsoft.JScript.LateBinding late_binding_1039;
			Microsoft.JScript.LateBinding late_binding_1040;
			late_binding_1039 = new Microsoft.JScript.LateBinding("Table");
			late_binding_1040 = new Microsoft.JScript.LateBinding("Axes");
			late_binding_1039.obj =  Microsoft.JScript.Convert.ToObject(a_kinematics, ((INeedEngine)this).GetEngine());
			// Reads kinematics.Table, then calls its Axes with the chosen key, e.g.
			// Table.Axes("first_rot").
			late_binding_1040.obj =  Microsoft.JScript.Convert.ToObject(late_binding_1039.GetNonMissingValue(), ((INeedEngine)this).GetEngine());

			vec_1032 = late_binding_1040.Call(new object[] { item_1035}, false, true, ((INeedEngine)this).GetEngine());
		}
		else 
		{
			// A place that is neither TABLE nor SPINDLE leaves the axis as DBNull, so the method
			// returns without changes.
			if (new Microsoft.JScript.Equality(53).EvaluateEquality(a_place, "SPINDLE"))
			{
				// поворот шпинделя - все оси НЕ инвертируем
				Microsoft.JScript.LateBinding late_binding_1042;
				Microsoft.JScript.LateBinding late_binding_1043;
				late_binding_1042 = new Microsoft.JScript.LateBinding("Head");
				late_binding_1043 = new Microsoft.JScript.LateBinding("Axes");
				late_binding_1042.obj =  Microsoft.JScript.Convert.ToObject(a_kinematics, ((INeedEngine)this).GetEngine());
				late_binding_1043.obj =  Microsoft.JScript.Convert.ToObject(late_binding_1042.GetNonMissingValue(), ((INeedEngine)this).GetEngine());

				vec_1032 = late_binding_1043.Call(new object[] { item_1035}, false, true, ((INeedEngine)this).GetEngine());
			}
		}


		if (Microsoft.JScript.Equality.JScriptEquals(vec_1032, DBNull.Value))
		{	
			//unknown axis!! - ничего не делаем
			return;
		}

		Microsoft.JScript.LateBinding late_binding_1047;
		Microsoft.JScript.LateBinding late_binding_1048;
		Microsoft.JScript.LateBinding late_binding_1049;
		Microsoft.JScript.LateBinding late_binding_1050;
		Microsoft.JScript.LateBinding late_binding_1051;
		late_binding_1047 = new Microsoft.JScript.LateBinding("Name");
		late_binding_1048 = new Microsoft.JScript.LateBinding("Origin");
		late_binding_1049 = new Microsoft.JScript.LateBinding("Direction");
		late_binding_1050 = new Microsoft.JScript.LateBinding("MinValue");
		late_binding_1051 = new Microsoft.JScript.LateBinding("MaxValue");
		

		
		// Each property has its own binding, and every binding targets the same axis object.
		late_binding_1047.obj =  Microsoft.JScript.Convert.ToObject(vec_1032, ((INeedEngine)this).GetEngine());
		late_binding_1047.SetValue(a_name);
		
		// set origin
		late_binding_1048.obj =  Microsoft.JScript.Convert.ToObject(vec_1032, ((INeedEngine)this).GetEngine());
		late_binding_1048.SetValue(new Point3D(StaticObject.string_to_double(a_origin_x), StaticObject.string_to_double(a_origin_y), StaticObject.string_to_double(a_origin_z)));
		
		// set vectors
		late_binding_1049.obj =  Microsoft.JScript.Convert.ToObject(vec_1032, ((INeedEngine)this).GetEngine());
		// With a factor of -1, the string inputs "1", "0", "0" give a direction of (-1, 0, 0).
		late_binding_1049.SetValue(new Point3D(coeff_1038 * StaticObject.string_to_double(a_vector_x), coeff_1038 * StaticObject.string_to_double(a_vector_y), coeff_1038 * StaticObject.string_to_double(a_vector_z)));

		// set values
		late_binding_1050.obj =  Microsoft.JScript.Convert.ToObject(vec_1032, ((INeedEngine)this).GetEngine());
		// The angle limits are stored as parsed, even for table axes.
		late_binding_1050.SetValue(StaticObject.string_to_double(a_min_angle));
		
		late_binding_1051.obj =  Microsoft.JScript.Convert.ToObject(vec_1032, ((INeedEngine)this).GetEngine());
		late_binding_1051.SetValue(StaticObject.string_to_double(a_max_angle));
	}

	/// <summary>
	/// Creates an engine lazily if none was injected. The converter injects its own engine before
	/// calling load.
	/// </summary>
	VsaEngine INeedEngine.GetEngine()
	{
		if (engine == null)
			engine = VsaEngine.CreateEngineWithType(typeof(OptfileObject).TypeHandle);

		return engine;
	}

	void INeedEngine.SetEngine(VsaEngine a_engine)
	{
		engine = a_engine;
	}
}
