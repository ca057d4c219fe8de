/*
 * Models a command as a JScript-style object whose state is a small bit set and whose items are
 * spread over an array of frames, each frame holding an items_list and a description. Items can be
 * addressed by frame index and item index, or by an absolute position counted across all frames.
 * insert_item converts an absolute position into a frame and item index, and get_abs_item_position
 * converts back. After an insertion that can move a frame boundary, rebuild regroups every item
 * into fresh frames and then calls clear_empty_links on each. All JScript operations run through
 * late binding with the engine returned by GetEngine, which is created on first use and is not
 * serialized.
 */
using Microsoft.JScript;
using Microsoft.JScript.Vsa;
using System;
using Convert = Microsoft.JScript.Convert;

[Serializable]
public class CommandObject : INeedEngine
{
	/// <summary>
	/// Bit values kept in state. set_state only touches the ENABLED and DISALLOWED bits, so the
	/// USER bit survives every state change.
	/// </summary>
	public const int CFLAG_USER = 1;

	public const int CFLAG_ENABLED = 2;

	public const int CFLAG_DISALLOWED = 4;

	public const int CFLAG_DISABLED = 0;

	/// <summary>
	/// Equals ENABLED | DISALLOWED (2 | 4), the two bits that decide the command state.
	/// </summary>
	public const int CSTATE_MASK = 6;

	/// <summary>
	/// Values returned by get_state; set_state takes the same numbers as its argument.
	/// </summary>
	public const int CMD_INACTIVE = 0;

	public const int CMD_ACTIVE = 1;

	public const int CMD_DISALLOWED = 2;

	/// <summary>
	/// Flag bits from the CFLAG constants, held as a JScript value and combined with JScript
	/// bitwise operators rather than C# ones.
	/// </summary>
	public object state;

	public object name;

	/// <summary>
	/// JScript array of CommandFrameObject. Every method here reads frame.items_list and
	/// frame.description through late binding. The constructor and clear always leave exactly one
	/// frame.
	/// </summary>
	public object frames_list;

	public object adv_proc;

	public object disallowed_msg;

	public object block_group;

	public object help;

	public object description;

	/// <summary>
	/// Not serialized, so a deserialized object starts with null here and GetEngine builds a new
	/// engine on first use.
	/// </summary>
	[NonSerialized]
	private VsaEngine engine;

	/// <summary>
	/// help and description both take a_s_desc. The state value is stored as given, with no check
	/// against the flag constants.
	/// </summary>
	public CommandObject(object a_s_name, object a_i_state, object a_i_block_group, object a_s_desc)
	{
		initialize_members();
		state = a_i_state;
		name = a_s_name;
		block_group = a_i_block_group;
		help = a_s_desc;
		description = a_s_desc;
	}

	/// <summary>
	/// Defaults are set before the constructor's arguments overwrite them. At this point no engine
	/// has been set on this object, so the starting frame gets an engine of its own.
	/// </summary>
	private void initialize_members()
	{
		state = 0;
		name = "";
		CommandFrameObject commandFrameObject = new CommandFrameObject();
		((INeedEngine)commandFrameObject).SetEngine(VsaEngine.CreateEngineWithType(typeof(CommandObject).TypeHandle));
		// ConstructArrayLiteral yields a JScript array, so later code can use length, slice,
		// concat and push on frames_list.
		frames_list = Globals.ConstructArrayLiteral(new object[1] { commandFrameObject });
		adv_proc = "";
		disallowed_msg = "";
		block_group = 0;
		help = "";
		description = "";
	}

	/// <summary>
	/// Argument 0 clears both state bits, 1 sets ENABLED and clears DISALLOWED, and 2 clears
	/// ENABLED and sets DISALLOWED; -3 and -5 are the complements of 2 and 4. Any other value
	/// leaves state unchanged. Example: state 7 with argument 1 gives 7 | 2 = 7, then 7 &amp; -5 =
	/// 3.
	/// </summary>
	public virtual void set_state(object a_b_enabled)
	{
		switch (System.Convert.ToInt32(a_b_enabled))
		{
		case 0:
			state = new BitwiseBinary((int)JSToken.BitwiseAnd).EvaluateBitwiseBinary(state, -3);
			state = new BitwiseBinary((int)JSToken.BitwiseAnd).EvaluateBitwiseBinary(state, -5);
			break;
		case 1:
			state = new BitwiseBinary((int)JSToken.BitwiseOr).EvaluateBitwiseBinary(state, 2);
			state = new BitwiseBinary((int)JSToken.BitwiseAnd).EvaluateBitwiseBinary(state, -5);
			break;
		case 2:
			state = new BitwiseBinary((int)JSToken.BitwiseAnd).EvaluateBitwiseBinary(state, -3);
			state = new BitwiseBinary((int)JSToken.BitwiseOr).EvaluateBitwiseBinary(state, 4);
			break;
		}
	}

	/// <summary>
	/// DISALLOWED is tested first, so a state with both bits set (6) reads as 2. Only bit 2 set
	/// gives 1, and neither bit gives 0.
	/// </summary>
	public virtual double get_state()
	{
		if (new Equality((int)JSToken.Equal).EvaluateEquality(new BitwiseBinary((int)JSToken.BitwiseAnd).EvaluateBitwiseBinary(state, 4), 4))
		{
			return 2;
		}
		if (new Equality((int)JSToken.Equal).EvaluateEquality(new BitwiseBinary((int)JSToken.BitwiseAnd).EvaluateBitwiseBinary(state, 2), 2))
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Builds a new command with fresh frames. Each items_list is made with slice(0), so the arrays
	/// are separate but the item objects in them are shared with this command.
	/// </summary>
	public virtual object copy()
	{
		CommandObject commandObject = new CommandObject(name, state, block_group, description);
		((INeedEngine)commandObject).SetEngine(((INeedEngine)this).GetEngine());
		// The copy already holds one default frame from its constructor. Index 0 overwrites it and
		// later indices extend the array. If this command has no frames, the copy keeps that
		// default frame.
		double num = 0;
		while (true)
		{
			// EvaluateRelational returns a negative number when num is below the length, so the
			// loop visits every index of this command's frames_list.
			if (!(new Relational((int)JSToken.LessThan).EvaluateRelational(num, new LateBinding("length")
			{
				obj = Convert.ToObject(frames_list, ((INeedEngine)this).GetEngine())
			}.GetNonMissingValue()) < 0))
			{
				break;
			}
			CommandFrameObject newFrame = new CommandFrameObject();
			((INeedEngine)newFrame).SetEngine(((INeedEngine)this).GetEngine());
			LateBinding.SetIndexedPropertyValueStatic(commandObject.frames_list, new object[1] { num }, newFrame);
			// Copies the description from this command's frame at num to the new frame at the same
			// index. The type tests choose a direct field write, and anything else falls back to a
			// late-bound set.
			LateBinding lateBinding = new LateBinding("description");
			lateBinding.obj = Convert.ToObject(LateBinding.CallValue(commandObject, commandObject.frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
			object obj = lateBinding.obj;
			if (obj is CommandObject)
			{
				CommandObject commandObject3 = (CommandObject)obj;
				commandObject3.description = new LateBinding("description")
				{
					obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue();
			}
			else if (obj is FormatObject)
			{
				FormatObject formatObject = (FormatObject)obj;
				formatObject.description = new LateBinding("description")
				{
					obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue();
			}
			else if (obj is ParamObject)
			{
				ParamObject paramObject = (ParamObject)obj;
				paramObject.description = new LateBinding("description")
				{
					obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue();
			}
			else if (obj is ParamAxisObject)
			{
				ParamAxisObject paramAxisObject = (ParamAxisObject)obj;
				paramAxisObject.description = new LateBinding("description")
				{
					obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue();
			}
			else if (obj is ParamGroupObject)
			{
				ParamGroupObject paramGroupObject = (ParamGroupObject)obj;
				paramGroupObject.description = new LateBinding("description")
				{
					obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue();
			}
			else if (obj is CommandFrameObject)
			{
				CommandFrameObject commandFrameObject = (CommandFrameObject)obj;
				commandFrameObject.description = new LateBinding("description")
				{
					obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue();
			}
			else
			{
				lateBinding.SetValue(new LateBinding("description")
				{
					obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue());
			}
			// The new frame's items_list becomes a shallow slice(0) copy of the source frame's
			// list, made the same way as the description copy.
			LateBinding lateBinding2 = new LateBinding("items_list");
			lateBinding2.obj = Convert.ToObject(LateBinding.CallValue(commandObject, commandObject.frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
			object obj2 = lateBinding2.obj;
			if (obj2 is CommandFrameObject)
			{
				CommandFrameObject commandFrameObject2 = (CommandFrameObject)obj2;
				commandFrameObject2.items_list = new LateBinding("slice")
				{
					obj = Convert.ToObject(new LateBinding("items_list")
					{
						obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
					}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
				}.Call(new object[1] { 0 }, construct: false, brackets: false, ((INeedEngine)this).GetEngine());
			}
			else
			{
				lateBinding2.SetValue(new LateBinding("slice")
				{
					obj = Convert.ToObject(new LateBinding("items_list")
					{
						obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
					}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
				}.Call(new object[1] { 0 }, construct: false, brackets: false, ((INeedEngine)this).GetEngine()));
			}
			num++;
		}
		// state was already passed to the constructor. adv_proc, disallowed_msg and help are not
		// constructor arguments, so they are copied here.
		commandObject.state = state;
		commandObject.adv_proc = adv_proc;
		commandObject.disallowed_msg = disallowed_msg;
		commandObject.help = help;
		return commandObject;
	}

	/// <summary>
	/// name, block_group and help are left unchanged. The new single frame shares this object's
	/// engine.
	/// </summary>
	public virtual void clear()
	{
		state = 0;
		CommandFrameObject commandFrameObject = new CommandFrameObject();
		((INeedEngine)commandFrameObject).SetEngine(((INeedEngine)this).GetEngine());
		frames_list = Globals.ConstructArrayLiteral(new object[1] { commandFrameObject });
		adv_proc = "";
		description = "";
		disallowed_msg = "";
	}

	/// <summary>
	/// Text form of get_state: 1 gives active, 0 gives inactive, 2 gives disallowed.
	/// </summary>
	public virtual string get_str_state()
	{
		return get_state() switch
		{
			1.0 => "active", 
			0.0 => "inactive", 
			2.0 => "disallowed", 
			_ => null, 
		};
	}

	/// <summary>
	/// Regroups all items into new frames in their present order. A new frame starts before an item
	/// whose code is "N" or whose type is 2, provided the current frame already holds items, and
	/// after every type-2 item, so a type-2 item ends up alone. Example: one frame [A, B(type 2),
	/// C(code "N")] becomes [A], [B], [C]. C opens no fourth frame because the frame opened after B
	/// is still empty.
	/// </summary>
	public virtual void rebuild()
	{
		CommandFrameObject firstFrame = new CommandFrameObject();
		((INeedEngine)firstFrame).SetEngine(((INeedEngine)this).GetEngine());
		ArrayObject arrayObject = Globals.ConstructArrayLiteral(new object[1] { firstFrame });
		// num indexes the output frame being filled in arrayObject; num2 indexes the source frame
		// in frames_list.
		double num = 0;
		double num2 = 0;
		while (true)
		{
			if (!(new Relational((int)JSToken.LessThan).EvaluateRelational(num2, new LateBinding("length")
			{
				obj = Convert.ToObject(frames_list, ((INeedEngine)this).GetEngine())
			}.GetNonMissingValue()) < 0))
			{
				break;
			}
			double num3 = 0.0;
			while (true)
			{
				if (!(new Relational((int)JSToken.LessThan).EvaluateRelational(num3, new LateBinding("length")
				{
					obj = Convert.ToObject(new LateBinding("items_list")
					{
						obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num2 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
					}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue()) < 0))
				{
					break;
				}
				// The item at position num3 of source frame num2.
				object obj = new LateBinding("items_list")
				{
					obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num2 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
				}.Call(new object[1] { num3 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine());
				// The negated NotEqual test holds when the current output frame's items_list is
				// not empty, so a split never leaves an empty frame in front of the item.
				if ((new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("code")
				{
					obj = Convert.ToObject(obj, ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue(), "N") || new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("type")
				{
					obj = Convert.ToObject(obj, ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue(), 2)) && !new Equality((int)JSToken.NotEqual).EvaluateEquality(new LateBinding("length")
				{
					obj = Convert.ToObject(new LateBinding("items_list")
					{
						obj = Convert.ToObject(arrayObject[num], ((INeedEngine)this).GetEngine())
					}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue(), 0))
				{
					num++;
					CommandFrameObject newFrame = new CommandFrameObject();
					((INeedEngine)newFrame).SetEngine(((INeedEngine)this).GetEngine());
					arrayObject[num] = newFrame;
				}
				// Each source frame's description goes to whichever output frame receives that
				// frame's first item, after any split above. A source frame with no items passes
				// on neither items nor its description.
				if (num3 == 0.0)
				{
					LateBinding lateBinding = new LateBinding("description");
					lateBinding.obj = Convert.ToObject(arrayObject[num], ((INeedEngine)this).GetEngine());
					object obj2 = lateBinding.obj;
					if (obj2 is CommandObject)
					{
						CommandObject commandObject = (CommandObject)obj2;
						commandObject.description = new LateBinding("description")
						{
							obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num2 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
						}.GetNonMissingValue();
					}
					else if (obj2 is FormatObject)
					{
						FormatObject formatObject = (FormatObject)obj2;
						formatObject.description = new LateBinding("description")
						{
							obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num2 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
						}.GetNonMissingValue();
					}
					else if (obj2 is ParamObject)
					{
						ParamObject paramObject = (ParamObject)obj2;
						paramObject.description = new LateBinding("description")
						{
							obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num2 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
						}.GetNonMissingValue();
					}
					else if (obj2 is ParamAxisObject)
					{
						ParamAxisObject paramAxisObject = (ParamAxisObject)obj2;
						paramAxisObject.description = new LateBinding("description")
						{
							obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num2 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
						}.GetNonMissingValue();
					}
					else if (obj2 is ParamGroupObject)
					{
						ParamGroupObject paramGroupObject = (ParamGroupObject)obj2;
						paramGroupObject.description = new LateBinding("description")
						{
							obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num2 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
						}.GetNonMissingValue();
					}
					else if (obj2 is CommandFrameObject)
					{
						CommandFrameObject commandFrameObject = (CommandFrameObject)obj2;
						commandFrameObject.description = new LateBinding("description")
						{
							obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num2 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
						}.GetNonMissingValue();
					}
					else
					{
						lateBinding.SetValue(new LateBinding("description")
						{
							obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num2 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
						}.GetNonMissingValue());
					}
				}
				new LateBinding("push")
				{
					obj = Convert.ToObject(new LateBinding("items_list")
					{
						obj = Convert.ToObject(arrayObject[num], ((INeedEngine)this).GetEngine())
					}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
				}.Call(new object[1] { obj }, construct: false, brackets: false, ((INeedEngine)this).GetEngine());
				// A type-2 item closes its frame, so the next item goes into a fresh frame.
				if (new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("type")
				{
					obj = Convert.ToObject(obj, ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue(), 2))
				{
					num++;
					CommandFrameObject nextFrame = new CommandFrameObject();
					((INeedEngine)nextFrame).SetEngine(((INeedEngine)this).GetEngine());
					arrayObject[num] = nextFrame;
				}
				num3++;
			}
			num2++;
		}
		// A type-2 last item leaves an empty trailing frame. When more than one frame exists, that
		// frame is dropped by decrementing the array length. A lone empty frame is kept, so the
		// list is never empty.
		if (num > 0 && new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("length")
		{
			obj = Convert.ToObject(new LateBinding("items_list")
			{
				obj = Convert.ToObject(arrayObject[num], ((INeedEngine)this).GetEngine())
			}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
		}.GetNonMissingValue(), 0))
		{
			object length = arrayObject.length;
			arrayObject.length = new PostOrPrefixOperator((int)PostOrPrefix.PostfixDecrement).EvaluatePostOrPrefix(ref length);
		}
		// The new array must replace frames_list before the cleanup pass, because that loop reads
		// frames_list.
		frames_list = arrayObject;
		double num5 = 0;
		while (true)
		{
			if (!(new Relational((int)JSToken.LessThan).EvaluateRelational(num5, new LateBinding("length")
			{
				obj = Convert.ToObject(frames_list, ((INeedEngine)this).GetEngine())
			}.GetNonMissingValue()) < 0))
			{
				break;
			}
			// Uses a typed call when the element is a CommandFrameObject and a late-bound call
			// otherwise.
			object obj5 = LateBinding.CallValue(this, frames_list, new object[1] { num5 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine());
			CommandFrameObject commandFrameObject2;
			if ((commandFrameObject2 = obj5 as CommandFrameObject) != null)
			{
				commandFrameObject2.clear_empty_links(System.Reflection.Missing.Value);
			}
			else
			{
				new LateBinding("clear_empty_links")
				{
					obj = Convert.ToObject(obj5, ((INeedEngine)this).GetEngine())
				}.Call(new object[0], construct: false, brackets: false, ((INeedEngine)this).GetEngine());
			}
			num5++;
		}
	}

	/// <summary>
	/// Inserts a_o_item into one frame's items_list. The position is either a frame index and item
	/// index, or, when a_i_col is undefined, an absolute index a_i_line counted over all frames.
	/// </summary>
	public virtual void insert_item(object a_o_item, object a_i_line, object a_i_col)
	{
		object num = 0;
		object num2 = 0;
		// Walks the items in order and records the frame and item index of each one. flag becomes
		// true when the running count num3 equals a_i_line, and both loops then stop with num and
		// num2 on that item. Example: frames [a, b] and [c] with a_i_line 2 give num 1 and num2 0,
		// so the item goes before c.
		if (string.Equals(Typeof.JScriptTypeof(a_i_col), "undefined"))
		{
			double num3 = 0;
			bool flag = false;
			double num4 = 0;
			while (true)
			{
				if (!(new Relational((int)JSToken.LessThan).EvaluateRelational(num4, new LateBinding("length")
				{
					obj = Convert.ToObject(frames_list, ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue()) < 0) || flag)
				{
					break;
				}
				double num5 = 0.0;
				while (true)
				{
					if (!(new Relational((int)JSToken.LessThan).EvaluateRelational(num5, new LateBinding("length")
					{
						obj = Convert.ToObject(new LateBinding("items_list")
						{
							obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num4 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
						}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
					}.GetNonMissingValue()) < 0) || flag)
					{
						break;
					}
					flag = new Equality((int)JSToken.Equal).EvaluateEquality(num3, a_i_line);
					num = num4;
					num2 = num5;
					num3++;
					num5++;
				}
				num4++;
			}
			// If a_i_line is past the last item, num and num2 still point at the last item
			// visited, and adding one appends after it. In the example, a_i_line 3 makes num2 1,
			// which places the item after c. With no items at all, num2 becomes 1.
			if (!flag)
			{
				num2 = Convert.ToNumber(num2) + 1;
			}
		}
		else
		{
			num = a_i_line;
			num2 = a_i_col;
		}
		// The frame is read once. items_list is rebuilt as slice(0, num2), then the item, then
		// slice(num2), so the new item lands at index num2.
		object obj = LateBinding.CallValue(this, frames_list, new object[1] { num }, construct: false, brackets: true, ((INeedEngine)this).GetEngine());
		LateBinding lateBinding = new LateBinding("items_list");
		lateBinding.obj = Convert.ToObject(obj, ((INeedEngine)this).GetEngine());
		object obj2 = lateBinding.obj;
		if (obj2 is CommandFrameObject)
		{
			CommandFrameObject commandFrameObject = (CommandFrameObject)obj2;
			commandFrameObject.items_list = new LateBinding("concat")
			{
				obj = Convert.ToObject(new LateBinding("slice")
				{
					obj = Convert.ToObject(new LateBinding("items_list")
					{
						obj = Convert.ToObject(obj, ((INeedEngine)this).GetEngine())
					}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
				}.Call(new object[2] { 0.0, num2 }, construct: false, brackets: false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
			}.Call(new object[2]
			{
				a_o_item,
				new LateBinding("slice")
				{
					obj = Convert.ToObject(new LateBinding("items_list")
					{
						obj = Convert.ToObject(obj, ((INeedEngine)this).GetEngine())
					}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
				}.Call(new object[1] { num2 }, construct: false, brackets: false, ((INeedEngine)this).GetEngine())
			}, construct: false, brackets: false, ((INeedEngine)this).GetEngine());
		}
		else
		{
			lateBinding.SetValue(new LateBinding("concat")
			{
				obj = Convert.ToObject(new LateBinding("slice")
				{
					obj = Convert.ToObject(new LateBinding("items_list")
					{
						obj = Convert.ToObject(obj, ((INeedEngine)this).GetEngine())
					}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
				}.Call(new object[2] { 0.0, num2 }, construct: false, brackets: false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
			}.Call(new object[2]
			{
				a_o_item,
				new LateBinding("slice")
				{
					obj = Convert.ToObject(new LateBinding("items_list")
					{
						obj = Convert.ToObject(obj, ((INeedEngine)this).GetEngine())
					}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
				}.Call(new object[1] { num2 }, construct: false, brackets: false, ((INeedEngine)this).GetEngine())
			}, construct: false, brackets: false, ((INeedEngine)this).GetEngine()));
		}
		// Frames are regrouped when the insertion can move a frame boundary: at the start of a
		// frame, at the frame object's length minus one, for an item with code "N" or type 2, or
		// right after a type-2 item. The num2 == 0 test comes first, so items_list[num2 - 1] is
		// read only when num2 is at least 1.
		if (new Equality((int)JSToken.Equal).EvaluateEquality(num2, 0) || new Equality((int)JSToken.Equal).EvaluateEquality(num2, new NumericBinary((int)JSToken.Minus).EvaluateNumericBinary(new LateBinding("length")
		{
			obj = Convert.ToObject(obj, ((INeedEngine)this).GetEngine())
		}.GetNonMissingValue(), 1)) || new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("code")
		{
			obj = Convert.ToObject(a_o_item, ((INeedEngine)this).GetEngine())
		}.GetNonMissingValue(), "N") || new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("type")
		{
			obj = Convert.ToObject(a_o_item, ((INeedEngine)this).GetEngine())
		}.GetNonMissingValue(), 2) || new Equality((int)JSToken.Equal).EvaluateEquality(new LateBinding("type")
		{
			obj = Convert.ToObject(new LateBinding("items_list")
			{
				obj = Convert.ToObject(obj, ((INeedEngine)this).GetEngine())
			}.Call(new object[1] { new NumericBinary((int)JSToken.Minus).EvaluateNumericBinary(num2, 1) }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
		}.GetNonMissingValue(), 2))
		{
			rebuild();
		}
	}

	/// <summary>
	/// Counts the items that come before item a_i_col of frame a_i_line, across all frames in
	/// order; this reverses insert_item's absolute lookup. With frames [a, b] and [c], (1, 0) gives
	/// 2. If the position does not exist, the loops run out and the result is the total item count.
	/// </summary>
	public virtual double get_abs_item_position(object a_i_line, object a_i_col)
	{
		double num = 0;
		bool flag = false;
		double num2 = 0;
		while (true)
		{
			if (!(new Relational((int)JSToken.LessThan).EvaluateRelational(num2, new LateBinding("length")
			{
				obj = Convert.ToObject(frames_list, ((INeedEngine)this).GetEngine())
			}.GetNonMissingValue()) < 0) || flag)
			{
				break;
			}
			double num3 = 0.0;
			while (true)
			{
				if (!(new Relational((int)JSToken.LessThan).EvaluateRelational(num3, new LateBinding("length")
				{
					obj = Convert.ToObject(new LateBinding("items_list")
					{
						obj = Convert.ToObject(LateBinding.CallValue(this, frames_list, new object[1] { num2 }, construct: false, brackets: true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())
					}.GetNonMissingValue(), ((INeedEngine)this).GetEngine())
				}.GetNonMissingValue()) < 0) || flag)
				{
					break;
				}
				// Indices are compared with loose JScript equality, so a numeric string such as
				// "1" also matches.
				if (new Equality((int)JSToken.Equal).EvaluateEquality(num2, a_i_line) && new Equality((int)JSToken.Equal).EvaluateEquality(num3, a_i_col))
				{
					flag = true;
					break;
				}
				num++;
				num3++;
			}
			num2++;
		}
		return num;
	}

	/// <summary>
	/// Creates the engine on first use, including after deserialization, when the field is null.
	/// </summary>
	VsaEngine INeedEngine.GetEngine()
	{
		if (engine == null)
		{
			engine = VsaEngine.CreateEngineWithType(typeof(CommandObject).TypeHandle);
		}
		return engine;
	}

	/// <summary>
	/// Replaces the engine. copy hands this engine to the new command, and clear hands it to its
	/// new frame.
	/// </summary>
	void INeedEngine.SetEngine(VsaEngine vsaEngine)
	{
		engine = vsaEngine;
	}
}
