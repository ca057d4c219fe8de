    /*
     * Parses single lines of definition text with regular expressions held on StaticObject and
     * turns the captured groups into state on this object: nine secondary tilted-axis fields, a
     * struct entry in param_list, or a command entry in block_list. A pmp method returns false
     * only when its pattern (or, for blocks, both patterns) fails to match, and in that case
     * nothing is stored. Struct and block definitions both pass their definition text through
     * create_frame_list_from_string_1700, which splits it on '|' into one frame holding one
     * command item per nonempty piece. New blocks are then built by
     * create_command_from_string_1700, which calls rebuild once frames and adv_proc are set.
     * Member access on matches, groups and lists is late-bound through this object's script
     * engine, and each StructObject, CommandFrameObject and CommandObject created here is given
     * that engine right after construction.
     */
    using System;
    
    public partial class OptfileObject : Microsoft.JScript.INeedEngine {

        /// <summary>
        /// Matches a_text against StaticObject.SetSecondaryTiltedAxisQuotedRegex and, on success,
        /// copies capture groups 1 to 9 in order into secondary_vector_x, secondary_vector_y,
        /// secondary_vector_z, secondary_place, secondary_origin_x, secondary_origin_y,
        /// secondary_origin_z, secondary_min_angle and secondary_max_angle, then returns true. On a
        /// failed match it returns false before any field is written, so the previous
        /// secondary-axis values stay as they were. The captured values are stored exactly as Value
        /// returns them; this method does no numeric conversion or range checking of coordinates or
        /// angles.
        /// </summary>
        public virtual bool pmpMultiaxis_SetSecondaryTiltedAxis_1_9_0(object a_text) {
            object match;
            // One LateBinding per member access: Match on the regex, Success on the match, then a
            // Groups/Value pair for each of the nine captured groups, so no binding is reused
            // across groups.
            Microsoft.JScript.LateBinding matchCall = new Microsoft.JScript.LateBinding("Match");
            Microsoft.JScript.LateBinding successGet = new Microsoft.JScript.LateBinding("Success");
            Microsoft.JScript.LateBinding groups1 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding value1 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding groups2 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding value2 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding groups3 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding value3 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding groups4 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding value4 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding groups5 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding value5 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding groups6 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding value6 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding groups7 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding value7 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding groups8 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding value8 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding groups9 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding value9 = new Microsoft.JScript.LateBinding("Value");
            // The regex object is wrapped for the engine and its Match member is called late-bound
            // with a_text as the single argument; the returned match object feeds every later
            // Success and Groups lookup.
            matchCall.obj = Microsoft.JScript.Convert.ToObject(StaticObject.SetSecondaryTiltedAxisQuotedRegex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            match = matchCall.Call(new object[] {
                        a_text}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            successGet.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // Success is converted to a boolean; anything that converts to false ends the method
            // here with no field changed.
            if ((Microsoft.JScript.Convert.ToBoolean(successGet.GetNonMissingValue(), true) == false)) {
                return false;
            }
            else {
                OptfileObject target1 = this;
                // valueRead1 and valueWrite1 are the same LateBinding instance, so pointing its
                // obj at the group object on the following lines and then reading it yields that
                // group's Value.
                Microsoft.JScript.LateBinding valueRead1 = value1;
                Microsoft.JScript.LateBinding valueWrite1 = value1;
                groups1.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Groups is called with index 1, the first capture group; index 0 would be the
                // whole match, so the numbering here runs from 1 to 9 to line up with the nine
                // fields.
                valueWrite1.obj = Microsoft.JScript.Convert.ToObject(groups1.Call(new object[] {
                                1}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // First group goes to the X component of the secondary vector; the stored value is
                // whatever Value returned, not a parsed number.
                target1.secondary_vector_x = valueRead1.GetNonMissingValue();
                OptfileObject target2 = this;
                Microsoft.JScript.LateBinding valueRead2 = value2;
                Microsoft.JScript.LateBinding valueWrite2 = value2;
                groups2.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                valueWrite2.obj = Microsoft.JScript.Convert.ToObject(groups2.Call(new object[] {
                                2}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Group 2 is the Y component of the secondary vector, fetched the same way through
                // its own Groups/Value pair.
                target2.secondary_vector_y = valueRead2.GetNonMissingValue();
                OptfileObject target3 = this;
                Microsoft.JScript.LateBinding valueRead3 = value3;
                Microsoft.JScript.LateBinding valueWrite3 = value3;
                groups3.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                valueWrite3.obj = Microsoft.JScript.Convert.ToObject(groups3.Call(new object[] {
                                3}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Group 3 completes the vector with its Z component.
                target3.secondary_vector_z = valueRead3.GetNonMissingValue();
                OptfileObject target4 = this;
                Microsoft.JScript.LateBinding valueRead4 = value4;
                Microsoft.JScript.LateBinding valueWrite4 = value4;
                groups4.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                valueWrite4.obj = Microsoft.JScript.Convert.ToObject(groups4.Call(new object[] {
                                4}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Group 4 sits between the vector and the origin in the capture order and is
                // stored in secondary_place.
                target4.secondary_place = valueRead4.GetNonMissingValue();
                OptfileObject target5 = this;
                Microsoft.JScript.LateBinding valueRead5 = value5;
                Microsoft.JScript.LateBinding valueWrite5 = value5;
                groups5.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                valueWrite5.obj = Microsoft.JScript.Convert.ToObject(groups5.Call(new object[] {
                                5}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Groups 5 to 7 give the secondary origin, X first.
                target5.secondary_origin_x = valueRead5.GetNonMissingValue();
                OptfileObject target6 = this;
                Microsoft.JScript.LateBinding valueRead6 = value6;
                Microsoft.JScript.LateBinding valueWrite6 = value6;
                groups6.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                valueWrite6.obj = Microsoft.JScript.Convert.ToObject(groups6.Call(new object[] {
                                6}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                target6.secondary_origin_y = valueRead6.GetNonMissingValue();
                OptfileObject target7 = this;
                Microsoft.JScript.LateBinding valueRead7 = value7;
                Microsoft.JScript.LateBinding valueWrite7 = value7;
                groups7.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                valueWrite7.obj = Microsoft.JScript.Convert.ToObject(groups7.Call(new object[] {
                                7}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Origin Z, the last of the three origin components.
                target7.secondary_origin_z = valueRead7.GetNonMissingValue();
                OptfileObject target8 = this;
                Microsoft.JScript.LateBinding valueRead8 = value8;
                Microsoft.JScript.LateBinding valueWrite8 = value8;
                groups8.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                valueWrite8.obj = Microsoft.JScript.Convert.ToObject(groups8.Call(new object[] {
                                8}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Groups 8 and 9 are the angle limits, minimum first; nothing here checks that the
                // minimum is below the maximum.
                target8.secondary_min_angle = valueRead8.GetNonMissingValue();
                OptfileObject target9 = this;
                Microsoft.JScript.LateBinding valueRead9 = value9;
                Microsoft.JScript.LateBinding valueWrite9 = value9;
                groups9.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                valueWrite9.obj = Microsoft.JScript.Convert.ToObject(groups9.Call(new object[] {
                                9}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                target9.secondary_max_angle = valueRead9.GetNonMissingValue();
                // All nine fields have been assigned by this point; a success result means the
                // whole set was replaced in one pass.
                return true;
            }
        }

        /// <summary>
        /// Matches a_text against StaticObject.DefineStructRegex; group 1 is taken as the struct
        /// name and group 2 as a '|'-separated definition. On success a new StructObject gets its
        /// frames_list from create_frame_list_from_string_1700 and is added to param_list under
        /// that name, and true is returned. On a failed match it returns false and param_list is
        /// not touched.
        /// </summary>
        public virtual bool pmpCore_DefineStruct_1_8_0(object a_text) {
            object match;
            object structName;
            StructObject structItem;
            Microsoft.JScript.LateBinding matchCall = new Microsoft.JScript.LateBinding("Match");
            Microsoft.JScript.LateBinding successGet = new Microsoft.JScript.LateBinding("Success");
            Microsoft.JScript.LateBinding groups1 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding value1 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding groups2 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding value2 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding addCall = new Microsoft.JScript.LateBinding("Add");
            // The struct pattern is matched through a late-bound Match call, the same way as in
            // the other pmp methods.
            matchCall.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefineStructRegex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            match = matchCall.Call(new object[] {
                        a_text}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            successGet.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // A failed match returns false before any StructObject is created, so param_list only
            // grows on a matching line.
            if ((Microsoft.JScript.Convert.ToBoolean(successGet.GetNonMissingValue(), true) == false)) {
                return false;
            }
            else {
                Microsoft.JScript.LateBinding valueRead1 = value1;
                Microsoft.JScript.LateBinding valueWrite1 = value1;
                groups1.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                valueWrite1.obj = Microsoft.JScript.Convert.ToObject(groups1.Call(new object[] {
                                1}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // The raw text of group 1 becomes the key used for param_list below.
                structName = valueRead1.GetNonMissingValue();
                // The StructObject is built with two empty strings and its script engine set to
                // this object's engine before any member is assigned.
                StructObject newStruct = new StructObject("", "");
                ((Microsoft.JScript.INeedEngine)(newStruct)).SetEngine(((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                structItem = newStruct;
                StructObject structTarget = structItem;
                OptfileObject owner = this;
                Microsoft.JScript.LateBinding valueRead2 = value2;
                Microsoft.JScript.LateBinding valueWrite2 = value2;
                groups2.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                valueWrite2.obj = Microsoft.JScript.Convert.ToObject(groups2.Call(new object[] {
                                2}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Group 2 is turned into a single-frame list; for a definition "A|B" the struct
                // ends up with one frame holding two items.
                structTarget.frames_list = owner.create_frame_list_from_string_1700(valueRead2.GetNonMissingValue());
                // The struct is added to param_list through a late-bound Add call with the name
                // first and the object second.
                addCall.obj = Microsoft.JScript.Convert.ToObject(this.param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                addCall.Call(new object[] {
                            structName, structItem}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                return true;
            }
        }

        /// <summary>
        /// Returns a_name made unique by appending '*' until command_name_exists reports no clash.
        /// Example: if "Drill" and "Drill*" both exist, the first pass yields "Drill*", the second
        /// "Drill**", and that is returned. If the name does not exist on entry it comes back
        /// unchanged and not converted to a string.
        /// </summary>
        public virtual object correct_user_command_name(object a_name) {
            while (this.command_name_exists(a_name)) {
                // The name is converted with JScript string conversion and then concatenated with
                // '*' through Plus.DoOp, so non-string names become strings from the first pass
                // on.
                a_name = Microsoft.JScript.Plus.DoOp(Microsoft.JScript.Convert.ToString(a_name, true), "*");
            }
            return a_name;
        }

        /// <summary>
        /// Builds the frame list for a definition string: the text is split on '|', a single
        /// CommandFrameObject is placed at index 0, and each nonempty piece is turned into a
        /// command item by create_command_item_from_string_1700 and pushed onto that frame's
        /// items_list in order. Example: "A||B" splits into "A", "" and "B"; the empty middle piece
        /// is skipped, so the frame gets two items. An empty definition splits into one empty piece
        /// and yields a frame with no items. The returned array always holds exactly one frame.
        /// </summary>
        public virtual Microsoft.JScript.ArrayObject create_frame_list_from_string_1700(object a_definition) {
            Microsoft.JScript.ArrayObject frames;
            object parts;
            double index;
            Microsoft.JScript.LateBinding splitCall = new Microsoft.JScript.LateBinding("split");
            Microsoft.JScript.LateBinding lengthGet = new Microsoft.JScript.LateBinding("length");
            Microsoft.JScript.Relational lessThan = new Microsoft.JScript.Relational((int)Microsoft.JScript.JSToken.LessThan);
            Microsoft.JScript.Equality notEqual = new Microsoft.JScript.Equality((int)Microsoft.JScript.JSToken.NotEqual);
            Microsoft.JScript.LateBinding itemsListGet = new Microsoft.JScript.LateBinding("items_list");
            Microsoft.JScript.LateBinding pushCall = new Microsoft.JScript.LateBinding("push");
            // frames starts as an empty JScript array literal so it can be indexed and returned as
            // an ArrayObject.
            frames = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[0]);
            splitCall.obj = Microsoft.JScript.Convert.ToObject(a_definition, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // split is called late-bound on a_definition with "|" as the separator; parts is the
            // resulting array of pieces.
            parts = splitCall.Call(new object[] {
                        "|"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            Microsoft.JScript.ArrayObject frameArray = frames;
            int frameIndex = 0;
            CommandFrameObject firstFrame = new CommandFrameObject();
            ((Microsoft.JScript.INeedEngine)(firstFrame)).SetEngine(((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            // The one frame goes in at index 0; every item below is pushed into this frame, never
            // into frames itself.
            frameArray[frameIndex] = firstFrame;
            index = 0;
            // Index walks the pieces from 0; parts.length is re-read through the binding on each
            // pass.
            while (true) {
                lengthGet.obj = Microsoft.JScript.Convert.ToObject(parts, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // EvaluateRelational gives a negative result only when index is less than the
                // length, so the loop leaves once index reaches parts.length.
                if ((lessThan.EvaluateRelational(index, lengthGet.GetNonMissingValue()) < 0) == false) {
                    break;
                }
                // parts[index] is read by bracket indexing and compared with "" using JScript
                // loose inequality; only pieces that differ from the empty string produce an item.
                if ((notEqual.EvaluateEquality(Microsoft.JScript.LateBinding.CallValue(((Microsoft.JScript.IActivationObject)(((Microsoft.JScript.INeedEngine)(this)).GetEngine().ScriptObjectStackTop())).GetDefaultThisObject(), parts, new object[] {
                                index}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), "")) == false) {
                    Microsoft.JScript.LateBinding pushRead = pushCall;
                    Microsoft.JScript.LateBinding pushWrite = pushCall;
                    // items_list is read from frames[0] on every pass, so all items go to the same
                    // frame.
                    itemsListGet.obj = Microsoft.JScript.Convert.ToObject(frames[0], ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    pushWrite.obj = Microsoft.JScript.Convert.ToObject(itemsListGet.GetNonMissingValue(), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    // The piece is indexed again and handed to
                    // create_command_item_from_string_1700; its result is pushed onto items_list,
                    // keeping the order of the pieces.
                    pushRead.Call(new object[] {
                                this.create_command_item_from_string_1700(Microsoft.JScript.LateBinding.CallValue(((Microsoft.JScript.IActivationObject)(((Microsoft.JScript.INeedEngine)(this)).GetEngine().ScriptObjectStackTop())).GetDefaultThisObject(), parts, new object[] {
                                            index}, false, true, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()))}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                }
                // Index is a double, so the increment and the less-than comparison use JScript
                // numeric semantics.
                index = (index + 1);
            }
            // The caller receives the array with its single filled frame.
            return frames;
        }

        /// <summary>
        /// Creates a CommandObject from its name, state and description, with 0 as the third
        /// constructor argument, then sets its engine, its adv_proc and its frames_list (built from
        /// a_definition) and finally calls rebuild. rebuild runs last, after both adv_proc and
        /// frames_list are in place, so it works on the values set here.
        /// </summary>
        public virtual CommandObject create_command_from_string_1700(object a_name, object a_definition, object a_advanced, object a_description, object a_state) {
            CommandObject newCommand = new CommandObject(a_name, a_state, 0, a_description);
            ((Microsoft.JScript.INeedEngine)(newCommand)).SetEngine(((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            CommandObject command = newCommand;
            // adv_proc is stored as given; callers in this file pass either the captured advanced
            // group or an empty string.
            command.adv_proc = a_advanced;
            // The definition is split into a single-frame list by
            // create_frame_list_from_string_1700.
            command.frames_list = this.create_frame_list_from_string_1700(a_definition);
            command.rebuild();
            return command;
        }

        /// <summary>
        /// Handles a block definition line in one of two forms. The form with a third capture group
        /// (advanced) is tried first through DefineBlockWithArgsRegex; only if it fails is
        /// DefineBlockRegex tried, which yields just a name and a definition. A matched block that
        /// skip_command accepts is ignored, but the method still returns true. A name already in
        /// block_list has its frames replaced, is rebuilt, gets adv_proc replaced (first form only)
        /// and has bit 2 ORed into its state; a new name gets a new command with state 2. Only when
        /// neither pattern matches is false returned.
        /// </summary>
        public virtual bool pmpCore_DefineBlock_1_7_0(object a_text) {
            bool result;
            object blockName;
            object definition;
            object advanced;
            object match;
            Microsoft.JScript.LateBinding firstMatchCall = new Microsoft.JScript.LateBinding("Match");
            Microsoft.JScript.LateBinding firstSuccessGet = new Microsoft.JScript.LateBinding("Success");
            Microsoft.JScript.LateBinding firstGroups1 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding firstValue1 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding firstGroups2 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding firstValue2 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding firstGroups3 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding firstValue3 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding firstContainsCall = new Microsoft.JScript.LateBinding("Contains");
            Microsoft.JScript.LateBinding firstFramesList = new Microsoft.JScript.LateBinding("frames_list");
            Microsoft.JScript.LateBinding firstRebuildCall = new Microsoft.JScript.LateBinding("rebuild");
            Microsoft.JScript.LateBinding firstAdvProc = new Microsoft.JScript.LateBinding("adv_proc");
            Microsoft.JScript.LateBinding firstState = new Microsoft.JScript.LateBinding("state");
            Microsoft.JScript.BitwiseBinary firstStateOr = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
            Microsoft.JScript.LateBinding firstAddCall = new Microsoft.JScript.LateBinding("Add");
            Microsoft.JScript.LateBinding secondMatchCall = new Microsoft.JScript.LateBinding("Match");
            Microsoft.JScript.LateBinding secondSuccessGet = new Microsoft.JScript.LateBinding("Success");
            Microsoft.JScript.LateBinding secondGroups1 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding secondValue1 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding secondGroups2 = new Microsoft.JScript.LateBinding("Groups");
            Microsoft.JScript.LateBinding secondValue2 = new Microsoft.JScript.LateBinding("Value");
            Microsoft.JScript.LateBinding secondContainsCall = new Microsoft.JScript.LateBinding("Contains");
            Microsoft.JScript.LateBinding secondFramesList = new Microsoft.JScript.LateBinding("frames_list");
            Microsoft.JScript.LateBinding secondRebuildCall = new Microsoft.JScript.LateBinding("rebuild");
            Microsoft.JScript.LateBinding secondState = new Microsoft.JScript.LateBinding("state");
            Microsoft.JScript.BitwiseBinary secondStateOr = new Microsoft.JScript.BitwiseBinary((int)Microsoft.JScript.JSToken.BitwiseOr);
            Microsoft.JScript.LateBinding secondAddCall = new Microsoft.JScript.LateBinding("Add");
            // result starts as true; it is set to false only in the final branch where neither
            // pattern matches.
            result = true;
            // The form with three groups is matched first; the plain form is reached only on its
            // failure.
            firstMatchCall.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefineBlockWithArgsRegex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            match = firstMatchCall.Call(new object[] {
                        a_text}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            firstSuccessGet.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
            if ((Microsoft.JScript.Convert.ToBoolean(firstSuccessGet.GetNonMissingValue(), true) == true)) {
                Microsoft.JScript.LateBinding nameRead = firstValue1;
                Microsoft.JScript.LateBinding nameWrite = firstValue1;
                firstGroups1.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                nameWrite.obj = Microsoft.JScript.Convert.ToObject(firstGroups1.Call(new object[] {
                                1}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Group 1 of the long form is the block name used as the key for skip_command and
                // block_list.
                blockName = nameRead.GetNonMissingValue();
                Microsoft.JScript.LateBinding definitionRead = firstValue2;
                Microsoft.JScript.LateBinding definitionWrite = firstValue2;
                firstGroups2.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                definitionWrite.obj = Microsoft.JScript.Convert.ToObject(firstGroups2.Call(new object[] {
                                2}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Group 2 is the '|'-separated definition that becomes the frames list.
                definition = definitionRead.GetNonMissingValue();
                Microsoft.JScript.LateBinding advancedRead = firstValue3;
                Microsoft.JScript.LateBinding advancedWrite = firstValue3;
                firstGroups3.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                advancedWrite.obj = Microsoft.JScript.Convert.ToObject(firstGroups3.Call(new object[] {
                                3}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                // Group 3 is the advanced value that goes into adv_proc.
                advanced = advancedRead.GetNonMissingValue();
                // don't create the command if it is never called from the MainForm
                if ((this.skip_command(blockName) == true)) {
                    // result is still true here, so a skipped block reports success even though
                    // block_list is left unchanged.
                    return result;
                }
                // Contains on block_list decides between updating the existing entry and adding a
                // new one.
                firstContainsCall.obj = Microsoft.JScript.Convert.ToObject(this.block_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                if ((Microsoft.JScript.Convert.ToBoolean(firstContainsCall.Call(new object[] {
                                    blockName}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), true) == true)) {
                    // the lines of text are converted into a list of frames, 
                    // then referenced to the already existent block
                    Microsoft.JScript.LateBinding framesTarget = firstFramesList;
                    OptfileObject ownerFrames;
                    // The entry for blockName is looked up in block_list and bound as the target
                    // of frames_list; framesTarget is the same binding as firstFramesList.
                    firstFramesList.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(ownerFrames = this, this.block_list, new object[] {
                                    blockName}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    object framesHolder = framesTarget.obj;
                    CommandObject framesCommand = null;
                    // When the entry is a CommandObject its frames_list is set directly; any other
                    // entry type has frames_list written through the late-bound SetValue.
                    if ((framesHolder as CommandObject) != null) {
                        framesCommand = ((CommandObject)(framesHolder));
                        framesCommand.frames_list = this.create_frame_list_from_string_1700(definition);
                    }
                    else {
                        framesTarget.SetValue(this.create_frame_list_from_string_1700(definition));
                    }
                    OptfileObject ownerRebuild;
                    // The entry is looked up again and rebuilt after its new frames are in place,
                    // so rebuild sees the replaced frames_list rather than the old one.
                    object rebuildHolder = Microsoft.JScript.LateBinding.CallValue(ownerRebuild = this, this.block_list, new object[] {
                                    blockName}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    CommandObject rebuildCommand = null;
                    if ((rebuildHolder as CommandObject) != null) {
                        rebuildCommand = ((CommandObject)(rebuildHolder));
                        rebuildCommand.rebuild();
                    }
                    else {
                        object rebuildTarget = rebuildHolder;
                        firstRebuildCall.obj = Microsoft.JScript.Convert.ToObject(rebuildTarget, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        firstRebuildCall.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    }
                    Microsoft.JScript.LateBinding advProcTarget = firstAdvProc;
                    OptfileObject ownerAdvProc;
                    // A third lookup of the same entry receives the advanced value, typed for a
                    // CommandObject and late-bound otherwise.
                    firstAdvProc.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(ownerAdvProc = this, this.block_list, new object[] {
                                    blockName}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    object advProcHolder = advProcTarget.obj;
                    CommandObject advProcCommand = null;
                    if ((advProcHolder as CommandObject) != null) {
                        advProcCommand = ((CommandObject)(advProcHolder));
                        advProcCommand.adv_proc = advanced;
                    }
                    else {
                        advProcTarget.SetValue(advanced);
                    }
                    Microsoft.JScript.LateBinding stateTarget = firstState;
                    object oldState;
                    OptfileObject ownerState;
                    firstState.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(ownerState = this, this.block_list, new object[] {
                                    blockName}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    // The current state of the entry is read before it is replaced.
                    oldState = stateTarget.GetNonMissingValue();
                    // Bit 2 is ORed into the old state: state 0 becomes 2, state 1 becomes 3, and
                    // a state that already has bit 2 set is unchanged.
                    object newState = firstStateOr.EvaluateBitwiseBinary(oldState, 2);
                    object stateHolder = stateTarget.obj;
                    ParamObject stateParam = null;
                    // The new state is written through a typed field when the entry is a
                    // ParamObject, ParamAxisObject, ParamGroupObject or CommandObject, checked in
                    // that order.
                    if ((stateHolder as ParamObject) != null) {
                        stateParam = ((ParamObject)(stateHolder));
                        stateParam.state = newState;
                    }
                    else {
                        ParamAxisObject stateAxis = null;
                        if ((stateHolder as ParamAxisObject) != null) {
                            stateAxis = ((ParamAxisObject)(stateHolder));
                            stateAxis.state = newState;
                        }
                        else {
                            ParamGroupObject stateGroup = null;
                            if ((stateHolder as ParamGroupObject) != null) {
                                stateGroup = ((ParamGroupObject)(stateHolder));
                                stateGroup.state = newState;
                            }
                            else {
                                CommandObject stateCommand = null;
                                if ((stateHolder as CommandObject) != null) {
                                    stateCommand = ((CommandObject)(stateHolder));
                                    stateCommand.state = newState;
                                }
                                else {
                                    // Entries of any other type get their state written through
                                    // the late-bound SetValue.
                                    stateTarget.SetValue(newState);
                                }
                            }
                        }
                    }
                }
                else {
                    firstAddCall.obj = Microsoft.JScript.Convert.ToObject(this.block_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    // A new block is stored as a command with an empty name and description, the
                    // captured advanced value and state 2, matching the bit that existing entries
                    // get ORed in above.
                    firstAddCall.Call(new object[] {
                                blockName, this.create_command_from_string_1700("", definition, advanced, "", 2)}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                }
            }
            else {
                // Only a line that failed the three-group form reaches the plain pattern.
                secondMatchCall.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefineBlockRegex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                match = secondMatchCall.Call(new object[] {
                            a_text}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                secondSuccessGet.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                if ((Microsoft.JScript.Convert.ToBoolean(secondSuccessGet.GetNonMissingValue(), true) == true)) {
                    Microsoft.JScript.LateBinding nameRead = secondValue1;
                    Microsoft.JScript.LateBinding nameWrite = secondValue1;
                    secondGroups1.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    nameWrite.obj = Microsoft.JScript.Convert.ToObject(secondGroups1.Call(new object[] {
                                    1}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    // In the plain form group 1 is again the block name.
                    blockName = nameRead.GetNonMissingValue();
                    Microsoft.JScript.LateBinding definitionRead = secondValue2;
                    Microsoft.JScript.LateBinding definitionWrite = secondValue2;
                    secondGroups2.obj = Microsoft.JScript.Convert.ToObject(match, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    definitionWrite.obj = Microsoft.JScript.Convert.ToObject(secondGroups2.Call(new object[] {
                                    2}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    // Group 2 is the definition; this form has no advanced group.
                    definition = definitionRead.GetNonMissingValue();
                    // don't create the command if it is never called from the MainForm
                    if ((this.skip_command(blockName) == true)) {
                        // As in the first form, a skipped block leaves block_list unchanged and
                        // still returns true.
                        return result;
                    }
                    // The same existence test on block_list picks between update and add.
                    secondContainsCall.obj = Microsoft.JScript.Convert.ToObject(this.block_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    if ((Microsoft.JScript.Convert.ToBoolean(secondContainsCall.Call(new object[] {
                                        blockName}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), true) == true)) {
                        // the lines of text are converted into a list of frames, 
                        // then referenced to the already existent block
                        Microsoft.JScript.LateBinding framesTarget = secondFramesList;
                        OptfileObject ownerFrames;
                        // The existing entry gets its frames_list replaced exactly as in the first
                        // form.
                        secondFramesList.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(ownerFrames = this, this.block_list, new object[] {
                                        blockName}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        object framesHolder = framesTarget.obj;
                        CommandObject framesCommand = null;
                        if ((framesHolder as CommandObject) != null) {
                            framesCommand = ((CommandObject)(framesHolder));
                            framesCommand.frames_list = this.create_frame_list_from_string_1700(definition);
                        }
                        else {
                            framesTarget.SetValue(this.create_frame_list_from_string_1700(definition));
                        }
                        OptfileObject ownerRebuild;
                        // The entry is looked up again and rebuilt once its new frames are set.
                        object rebuildHolder = Microsoft.JScript.LateBinding.CallValue(ownerRebuild = this, this.block_list, new object[] {
                                        blockName}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        CommandObject rebuildCommand = null;
                        if ((rebuildHolder as CommandObject) != null) {
                            rebuildCommand = ((CommandObject)(rebuildHolder));
                            rebuildCommand.rebuild();
                        }
                        else {
                            object rebuildTarget = rebuildHolder;
                            secondRebuildCall.obj = Microsoft.JScript.Convert.ToObject(rebuildTarget, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                            secondRebuildCall.Call(new object[0], false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        }
                        // Unlike the first form, adv_proc of an existing entry is left as it was;
                        // only frames, rebuild and state are touched.
                        Microsoft.JScript.LateBinding stateTarget = secondState;
                        object oldState;
                        OptfileObject ownerState;
                        secondState.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(ownerState = this, this.block_list, new object[] {
                                        blockName}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        oldState = stateTarget.GetNonMissingValue();
                        // Bit 2 is ORed into the old state, so 1 becomes 3 and 2 stays 2.
                        object newState = secondStateOr.EvaluateBitwiseBinary(oldState, 2);
                        object stateHolder = stateTarget.obj;
                        ParamObject stateParam = null;
                        // Typed writes are tried in the same order as in the first form, ending
                        // with the late-bound fallback.
                        if ((stateHolder as ParamObject) != null) {
                            stateParam = ((ParamObject)(stateHolder));
                            stateParam.state = newState;
                        }
                        else {
                            ParamAxisObject stateAxis = null;
                            if ((stateHolder as ParamAxisObject) != null) {
                                stateAxis = ((ParamAxisObject)(stateHolder));
                                stateAxis.state = newState;
                            }
                            else {
                                ParamGroupObject stateGroup = null;
                                if ((stateHolder as ParamGroupObject) != null) {
                                    stateGroup = ((ParamGroupObject)(stateHolder));
                                    stateGroup.state = newState;
                                }
                                else {
                                    CommandObject stateCommand = null;
                                    if ((stateHolder as CommandObject) != null) {
                                        stateCommand = ((CommandObject)(stateHolder));
                                        stateCommand.state = newState;
                                    }
                                    else {
                                        stateTarget.SetValue(newState);
                                    }
                                }
                            }
                        }
                    }
                    else {
                        secondAddCall.obj = Microsoft.JScript.Convert.ToObject(this.block_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                        // A new block from the plain form gets an empty adv_proc and state 2.
                        secondAddCall.Call(new object[] {
                                    blockName, this.create_command_from_string_1700("", definition, "", "", 2)}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
                    }
                }
                else {
                    // Neither pattern matched, so the line is not a block definition and false is
                    // returned with no change made.
                    result = false;
                }
            }
            // The single exit for the matched and unmatched paths; skipped blocks leave earlier
            // with result still true.
            return result;
        }
    }
