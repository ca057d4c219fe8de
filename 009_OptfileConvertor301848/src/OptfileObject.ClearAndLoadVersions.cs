/*
 * Resets an option-file model to defaults and fills its history and version-specific sections from
 * an XML document, with every call on script-side objects made through JScript late binding
 * against the engine this object supplies. clear() sets scalar fields to fixed defaults and
 * empties the list-like fields. load_prologue, load_history and the LoadVersion methods all branch
 * on file_version, so it must hold the document's version before they run. Each LoadVersion method
 * runs a chain of section loaders in a fixed order; the first one that returns false stops the
 * chain, and that false is returned.
 */
using System;
using System.Collections;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System.Windows.Forms;

public partial class OptfileObject : INeedEngine
{
	//---------------------------------
	//  メソッド定義
	//---------------------------------

	//
	//  初期化
	//
	public virtual void clear()
	{
		// The engine is fetched once and passed to every late-bound call below, so names like
		// length and Clear resolve in this object's JScript context.
		VsaEngine engine = ((INeedEngine)this).GetEngine();
		
		//   ファイル情報
		file_name = "";
		// With file_version 0, none of load_history's thresholds (1800, 3000, 3004) match. A
		// load_history call made straight after clear() therefore reads nothing and returns true.
		file_version = 0;
		
		//   オプファイル単位
		output_units = "MM";
		output_angle = "DEG";
		
		//   ポストプロセス情報
		history_created_date = System.DateTime.Now;
		history_lm_date = System.DateTime.Now;
		history_author = "";
		history_customer = "";
		history_machine_tool = "";
		history_machine_tool_model = "";
		history_controller = "";
		history_controller_model = "";
		history_special_note = "";
		history_notes = "";
		// history_revision is emptied by setting its JScript length to 0 on the existing object
		// rather than by assigning a new array. load_history later appends to this same object
		// with push.
		LateBinding lhistory_revision = new LateBinding("length");
		lhistory_revision.obj = Microsoft.JScript.Convert.ToObject(history_revision, engine);
		lhistory_revision.SetValue(0);
		
		//   モデルスクリプト
		script_lang = "";
		script_text = "";
		
		//   プログラム情報
		config_DS = "";
		config_EX = "";
		config_ES = "";
		config_AT = 0;
		config_AL = 0;
		config_WM = "";
		config_separator = "";
		config_trim_spaces = "";
		
		//   シーケンス番号
		frame_number_min = 0;
		frame_number_max = 0;
		frame_number_inc = 0;
		frame_number_out = 0;
		
		//   旋回軸単位表記角度制限
		arc_angle_zero = 0;
		arc_angle_min = 0;
		arc_angle_max = 0;
		
		//   円弧出力設定
		circle_arc_enable_xy = 0;
		circle_arc_enable_xz = 0;
		circle_arc_enable_yz = 0;
		circle_quad_split = 0;
		circle_pmpost_lin = 0;
		circle_max_radius = 0;
		circle_min_radius = 0;
		
		//   送り / 回転速度制限
		rate_min = 0;
		rate_max_rapid = 0;
		rate_max_feed = 0;
		rate_external = 0;
		
		//   穴あけサイクル
		drill_clear_plane_origin = 0;
		drill_clear_plane_negative = false;
		drill_first_depth_origin = 0;
		drill_first_depth_negative = false;
		drill_hole_top_origin = 0;
		drill_hole_top_negative = false;
		drill_peck_depth_negative = false;
		drill_total_depth_origin = 0;
		drill_total_depth_negative = false;
		drill_retract_2nd_height_origin = 0;
		drill_retract_2nd_height_negative = false;
		multiaxis_drill_enable = "OFF";
		multiaxis_drill_avoid_acc = "ON";
		
		//   旋回軸出力設定
		mtd_type = 0;
		mtd_path = "";
		mtd_data = "";
		
		multiaxis_pref = 0;
		multiaxis_linearization = 0;
		multiaxis_recalc_mode = 0;
		multiaxis_recalc_coef = 0;
		
		acc_enable = 0;
		acc_preset = "acc_preset_3axis";
		acc_cfg_3axis = "acc_cfg_3axis_fff";
		acc_cfg_3plus2 = "acc_cfg_3plus2_fff";
		acc_cfg_multiaxis = "acc_cfg_multiaxis_fff";
		multiaxis_angular_limits = "stop_program";
		multiaxis_min_rotation = 0;
		multiaxis_rotations_limit = 3;
		multiaxis_reconfig_mode = "simple";
		multiaxis_withdrawal_distance = 100;
		multiaxis_plunge_distance = 10;
		multiaxis_retract_rate_mode = 0;
		multiaxis_retract_rate_specific = 1;
		multiaxis_plunge_rate_mode = 0;
		multiaxis_plunge_rate_specific = 1;
		
		//   公差モード
		tolerance_type = 0;
		tolerance_linear = 0;
		tolerance_angular = 0;
		
		//   一覧
		LateBinding lparam_list = new LateBinding("Clear");
		lparam_list.obj = Microsoft.JScript.Convert.ToObject(param_list, engine);
		lparam_list.Call(new object[0],false,false,engine);
		LateBinding lblock_list = new LateBinding("Clear");
		lblock_list.obj = Microsoft.JScript.Convert.ToObject(block_list, engine);
		lblock_list.Call(new object[0],false,false,engine);
		LateBinding lformat_list = new LateBinding("Clear");
		lformat_list.obj = Microsoft.JScript.Convert.ToObject(format_list, engine);
		lformat_list.Call(new object[0],false,false,engine);
		debugger_msg = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[0]);
		debugger_err = 0;
		
		// A fresh SortedList is created on each clear(), so any earlier replacement entries are
		// dropped.
		param_replacements = new System.Collections.SortedList();
	}

	//
	//  ファイル読み込み
	//

	//   共通
	public virtual bool load_prologue()
	{
		// pre_load receives the current file_version. If it returns false, add_dummy_list is never
		// called.
		if (!pre_load(file_version))
		{
			return false;
		}
		if (!add_dummy_list())
		{
			return false;
		}
		return true;
	}

	//   履歴
	public virtual bool load_history(object a_model_root)
	{
		VsaEngine engine = ((INeedEngine)this).GetEngine();
		// The loop counters are doubles because they are compared through JScript Relational
		// against late-bound Count values.
		double index2;
		double index3;
		object l_history_root;
		object l_history_notes;
		object l_history_revision_list;
		// DBNull serves as the "node not found" marker. Each lookup result is compared with it via
		// JScriptEquals before use.
		l_history_root = System.DBNull.Value;
		l_history_notes = System.DBNull.Value;
		l_history_revision_list = System.DBNull.Value;
		history_author = "";
		history_customer = "";
		history_machine_tool = "";
		history_machine_tool_model = "";
		history_controller = "";
		history_controller_model = "";
		history_special_note = "";

		// Worked example: file_version 2400 gives 1800 <= 2400 < 3000, so the history is read from
		// /xsl:stylesheet/oe:history. A version of 3004 takes the pmp branch below instead.
		// Versions under 1800 match neither branch, and all three locals stay DBNull.
		if ((new Relational((int)JSToken.GreaterThanEqual).EvaluateRelational(file_version, 1800) >= 0) && (new Relational((int)JSToken.LessThan).EvaluateRelational(file_version, 3000) < 0))
		{
			//-- ver.18 から ver.30 未満の履歴情報を検出
			LateBinding lfunc_id_27 = new LateBinding("SelectSingleNode");
			lfunc_id_27.obj = Microsoft.JScript.Convert.ToObject(a_model_root, engine);
			l_history_root = lfunc_id_27.Call(new object[]{"/xsl:stylesheet/oe:history", NamespaceManager},false,false,engine);
			// A missing history element returns false. By then the history_* strings above are
			// already reset to "", but history_notes and history_revision are not touched.
			if (Microsoft.JScript.Equality.JScriptEquals(l_history_root,System.DBNull.Value))
				return false;

			LateBinding lfunc_id_28 = new LateBinding("SelectSingleNode");
			lfunc_id_28.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			l_history_notes = lfunc_id_28.Call(new object[]{"./oe:notes", NamespaceManager},false,false,engine);
			
			LateBinding lfunc_id_29 = new LateBinding("SelectNodes");
			lfunc_id_29.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			l_history_revision_list = lfunc_id_29.Call(new object[]{"./oe:revision", NamespaceManager},false,false,engine);
		}
		
		// From version 3000 on, history lives under the pmp header. The prefixes resolve through
		// NamespaceManager, which must define both oe and pmp.
		if (new Relational((int)JSToken.GreaterThanEqual).EvaluateRelational(file_version, 3000) >= 0)
		{
			//-- ver.30 以降の履歴情報を検出
			LateBinding lfunc_id_30 = new LateBinding("SelectSingleNode");
			lfunc_id_30.obj = Microsoft.JScript.Convert.ToObject(a_model_root, engine);
			l_history_root = lfunc_id_30.Call(new object[]{"/pmp:option-file/pmp:header/pmp:history", NamespaceManager},false,false,engine);
			if (Microsoft.JScript.Equality.JScriptEquals(l_history_root,System.DBNull.Value))
				return false;

			LateBinding lfunc_id_31 = new LateBinding("SelectSingleNode");
			lfunc_id_31.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			l_history_notes = lfunc_id_31.Call(new object[]{"./pmp:notes", NamespaceManager},false,false,engine);
			
			LateBinding lfunc_id_32 = new LateBinding("SelectNodes");
			lfunc_id_32.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			l_history_revision_list = lfunc_id_32.Call(new object[]{"./pmp:revision", NamespaceManager},false,false,engine);
		}

		//   ファイル情報
		if (new Relational((int)JSToken.GreaterThanEqual).EvaluateRelational(file_version, 1800) >= 0)
		{
			LateBinding lfunc_id_33 = new LateBinding("GetAttribute");
			lfunc_id_33.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			// The created and lm attributes are stored as integer timestamps. Text that long.Parse
			// cannot read, such as an empty string, throws, and load_history does not catch it.
			history_created_date = StaticObject.timestamp2datetime(long.Parse(Microsoft.JScript.Convert.ToString(lfunc_id_33.Call(new object[]{"created"},false,false,engine),true)));
			
			LateBinding lfunc_id_34 = new LateBinding("GetAttribute");
			lfunc_id_34.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			history_lm_date = StaticObject.timestamp2datetime(long.Parse(Microsoft.JScript.Convert.ToString(lfunc_id_34.Call(new object[]{"lm"},false,false,engine),true)));
			
			LateBinding lfunc_id_35 = new LateBinding("GetAttribute");
			lfunc_id_35.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			history_author = lfunc_id_35.Call(new object[]{"author"},false,false,engine);
			
			LateBinding lfunc_id_36 = new LateBinding("GetAttribute");
			lfunc_id_36.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			history_customer = lfunc_id_36.Call(new object[]{"customer"},false,false,engine);
			
			LateBinding lfunc_id_37 = new LateBinding("GetAttribute");
			lfunc_id_37.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			history_machine_tool = lfunc_id_37.Call(new object[]{"mtool"},false,false,engine);
			
			LateBinding lfunc_id_38 = new LateBinding("GetAttribute");
			lfunc_id_38.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			history_controller = lfunc_id_38.Call(new object[]{"controller"},false,false,engine);
			
			LateBinding lfunc_id_39 = new LateBinding("GetAttribute");
			lfunc_id_39.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			// The csoft attribute fills history_controller_model, while mtool and controller fill
			// the other two fields.
			history_controller_model = lfunc_id_39.Call(new object[]{"csoft"},false,false,engine);

			if (!Microsoft.JScript.Equality.JScriptEquals(l_history_notes,System.DBNull.Value))
			{
				LateBinding lfunc_id_40 = new LateBinding("ChildNodes");
				lfunc_id_40.obj = Microsoft.JScript.Convert.ToObject(l_history_notes, engine);
				LateBinding linnertext2 = new LateBinding("Count");
				linnertext2.obj = Microsoft.JScript.Convert.ToObject(lfunc_id_40.GetNonMissingValue(), engine);
				// Child 0 is indexed only when the notes element has at least one child. Only that
				// first child's InnerText becomes history_notes; any later children are ignored.
				if (new Relational((int)JSToken.GreaterThan).EvaluateRelational(linnertext2.GetNonMissingValue(), 0) > 0)
				{
					LateBinding lfunc_id_41 = new LateBinding("ChildNodes");
					lfunc_id_41.obj = Microsoft.JScript.Convert.ToObject(l_history_notes, engine);
					LateBinding linnertext = new LateBinding("InnerText");
					linnertext.obj = Microsoft.JScript.Convert.ToObject(lfunc_id_41.Call(new object[]{0},false,true,engine), engine);
					history_notes = linnertext.GetNonMissingValue();
				}
			}
			
			if (!Microsoft.JScript.Equality.JScriptEquals(l_history_revision_list,System.DBNull.Value))
			{
				// These comparison objects are built once and reused on every iteration of both
				// loops.
				Relational lrevision_less = new Relational((int)JSToken.LessThan);
				Relational lchild_less = new Relational((int)JSToken.LessThan);
				Equality lname_equal = new Equality((int)JSToken.Equal);
				LateBinding lrevision_count = new LateBinding("Count");
				lrevision_count.obj = Microsoft.JScript.Convert.ToObject(l_history_revision_list, engine);
				for (index2 = 0; lrevision_less.EvaluateRelational(index2, lrevision_count.GetNonMissingValue()) < 0; index2++)
				{
					// CallValue indexes the node list with index2, using the engine's default this
					// object as the call's this.
					object l_revision = LateBinding.CallValue(((IActivationObject)engine.ScriptObjectStackTop()).GetDefaultThisObject(), l_history_revision_list, new object[]{index2}, false, true, engine);
					LateBinding lchild_nodes = new LateBinding("ChildNodes");
					lchild_nodes.obj = Microsoft.JScript.Convert.ToObject(l_revision, engine);
					LateBinding lchild_count = new LateBinding("Count");
					lchild_count.obj = Microsoft.JScript.Convert.ToObject(lchild_nodes.GetNonMissingValue(), engine);
					for (index3 = 0; lchild_less.EvaluateRelational(index3, lchild_count.GetNonMissingValue()) < 0; index3++)
					{
						LateBinding lchild_name = new LateBinding("Name");
						lchild_name.obj = Microsoft.JScript.Convert.ToObject(lchild_nodes.Call(new object[]{index3}, false, true, engine), engine);
						// Each CDATA child of a revision element produces one RevisionObject.
						// Example: a revision with two CDATA children yields two objects sharing
						// its date and author. One with only text or element children yields none.
						if (lname_equal.EvaluateEquality(lchild_name.GetNonMissingValue(), "#cdata-section"))
						{
							LateBinding lrevision_date = new LateBinding("GetAttribute");
							lrevision_date.obj = Microsoft.JScript.Convert.ToObject(l_revision, engine);
							LateBinding lrevision_author = new LateBinding("GetAttribute");
							lrevision_author.obj = Microsoft.JScript.Convert.ToObject(l_revision, engine);
							LateBinding lrevision_value = new LateBinding("Value");
							lrevision_value.obj = Microsoft.JScript.Convert.ToObject(lchild_nodes.Call(new object[]{index3}, false, true, engine), engine);
							RevisionObject l_revision_obj = new RevisionObject(lrevision_date.Call(new object[]{"date"}, false, false, engine), lrevision_author.Call(new object[]{"author"}, false, false, engine), lrevision_value.GetNonMissingValue());
							((INeedEngine)l_revision_obj).SetEngine(engine);
							LateBinding lhistory_revision = new LateBinding("push");
							lhistory_revision.obj = Microsoft.JScript.Convert.ToObject(history_revision, engine);
							// push appends, so revisions accumulate in document order on top of
							// whatever history_revision already held. Only clear() empties it.
							lhistory_revision.Call(new object[]{l_revision_obj}, false, false, engine);
						}
					}
				}
			}
		}
		
		//   ファイル情報 (3004 以降)
		if (new Relational((int)JSToken.GreaterThanEqual).EvaluateRelational(file_version, 3004) >= 0)
		{
			LateBinding lfunc_id_42 = new LateBinding("GetAttribute");
			lfunc_id_42.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			history_machine_tool_model = lfunc_id_42.Call(new object[]{"mtoolmodel"},false,false,engine);
			
			LateBinding lfunc_id_43 = new LateBinding("GetAttribute");
			lfunc_id_43.obj = Microsoft.JScript.Convert.ToObject(l_history_root, engine);
			history_special_note = lfunc_id_43.Call(new object[]{"spnote"},false,false,engine);
		}
		
		return true;
	}

	//   文法バージョン ver7 読み込み
	public virtual bool LoadVersion1700(object a_root)
	{
		// Every step is guarded by flag, so the first loader returning false skips all later ones
		// and becomes the result.
		bool flag = true;
		if (flag)
			flag = load_program_0017(a_root);

		if (flag)
			flag = load_user_param_0017(a_root);

		if (flag)
			flag = load_group_0017(a_root);

		if (flag)
			flag = load_format_0017(a_root);

		if (flag)
			flag = load_config_0017(a_root);

		if (flag)
			flag = load_init_0017(a_root);

		// For this grammar these three settings are forced after load_init_0017 and override any
		// values the earlier loaders produced: config_AL 0, zero_tool_length "ON", config_WM
		// "euler".
		if (flag)
		{
			config_AL = 0;
			zero_tool_length = "ON";
			config_WM = "euler";
		}
		
		if (flag)
			flag = load_user_block_0017(a_root);

		if (flag)
			flag = load_block_0017(a_root);

		if (flag)
			flag = load_script_0017(a_root);

		if (flag)
			flag = load_script_parse_0017();
		return flag;
	}

	//   文法バージョン ver7.1 読み込み
	public virtual bool LoadVersion1710(object a_root)
	{
		bool flag = true;
		if (flag)
			flag = load_program_0017(a_root);

		if (flag)
			flag = load_user_param_0017(a_root);

		// This chain differs from LoadVersion1700 only in using the 0018 group and format loaders.
		if (flag)
			flag = load_group_0018(a_root);

		if (flag)
			flag = load_format_0018(a_root);

		if (flag)
			flag = load_config_0017(a_root);

		if (flag)
			flag = load_init_0017(a_root);

		if (flag)
		{
			config_AL = 0;
			zero_tool_length = "ON";
			config_WM = "euler";
		}
		
		if (flag)
			flag = load_user_block_0017(a_root);

		if (flag)
			flag = load_block_0017(a_root);

		if (flag)
			flag = load_script_0017(a_root);

		if (flag)
			flag = load_script_parse_0017();
		return flag;
	}

	//   文法バージョン ver7.2 読み込み
	public virtual bool LoadVersion1720(object a_root)
	{
		bool flag = true;
		if (flag)
			flag = load_program_0017(a_root);

		if (flag)
			flag = load_user_param_0017(a_root);

		// From this grammar on, user groups load before groups, groups use the 0024 loader, and
		// the forced config_AL, zero_tool_length and config_WM block is no longer applied.
		if (flag)
			flag = load_user_group_0017(a_root);

		if (flag)
			flag = load_group_0024(a_root);

		if (flag)
			flag = load_format_0018(a_root);

		if (flag)
			flag = load_config_0017(a_root);

		if (flag)
			flag = load_init_0017(a_root);

		if (flag)
			flag = load_user_block_0017(a_root);

		if (flag)
			flag = load_block_0017(a_root);

		if (flag)
			flag = load_script_0017(a_root);

		if (flag)
			flag = load_script_parse_0017();
		return flag;
	}

	//   文法バージョン ver8 読み込み
	public virtual bool LoadVersion1800(object a_root)
	{
		bool flag = true;
		if (flag)
			flag = load_program_0017(a_root);

		if (flag)
			flag = load_user_param_0017(a_root);

		if (flag)
			flag = load_user_group_0017(a_root);

		if (flag)
			flag = load_group_0024(a_root);

		if (flag)
			flag = load_format_0018(a_root);

		if (flag)
			flag = load_config_0017(a_root);

		if (flag)
			flag = load_init_0017(a_root);

		// This chain adds load_structure_0018 after init and switches script loading to the 0018
		// loader; the other steps match LoadVersion1720.
		if (flag)
			flag = load_structure_0018(a_root);

		if (flag)
			flag = load_user_block_0017(a_root);

		if (flag)
			flag = load_block_0017(a_root);

		if (flag)
			flag = load_script_0018(a_root);

		if (flag)
			flag = load_script_parse_0017();
		return flag;
	}


	//   文法バージョン ver9 読み込み
	public virtual bool LoadVersion1900(object a_root)
	{
		bool flag = true;
		if (flag)
			flag = load_program_0017(a_root);

		if (flag)
			flag = load_user_param_0017(a_root);

		if (flag)
			flag = load_user_group_0017(a_root);

		if (flag)
			flag = load_group_0024(a_root);

		if (flag)
			flag = load_format_0018(a_root);

		// This chain differs from LoadVersion1800 only in reading config with load_config_0024.
		if (flag)
			flag = load_config_0024(a_root);

		if (flag)
			flag = load_init_0017(a_root);

		if (flag)
			flag = load_structure_0018(a_root);

		if (flag)
			flag = load_user_block_0017(a_root);

		if (flag)
			flag = load_block_0017(a_root);

		if (flag)
			flag = load_script_0018(a_root);

		// load_script_parse_0017 takes no root and runs last in every chain, after the script
		// section has been loaded.
		if (flag)
			flag = load_script_parse_0017();
		return flag;
	}
}
