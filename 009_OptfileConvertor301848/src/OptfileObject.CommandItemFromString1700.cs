/*
 * Parses one text token into a CommandItemObject. A leading "s" gives type 3 with a two-character
 * code, a backquote gives a text item holding the quoted span, and anything else is read as a word
 * code, optionally followed by "=" and a value whose prefix character sets value_type. When a code
 * or a referenced value name is missing from param_list but present in the standard list, a copy
 * of the standard entry is added to param_list. Any remaining text is split on ";" into flag
 * parts, and each part can carry an "N" prefix that negates it.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;

public partial class OptfileObject
{
 public virtual CommandItemObject create_command_item_from_string_1700(object a_text)
 {
  CommandItemObject item = null;
  int quote_pos = 0;
  Match match = null, value_match = null;
  bool text_flag = false;
  string[] parts = null;
  int part_index = 0;
  bool negated = false;

  item = new CommandItemObject();

  if ( char_at_1700(a_text, 0) == "s" )
  {
   item.type = 3;
   // a_text is not shortened here, so the flag loop below rescans the whole token; its first part
   // starts with "s" and matches no flag.
   item.code = substr_1700(a_text, 1, 2);
  }
  else
  {
   if ( char_at_1700(a_text, 0) == "`" )
   {
    item.type = 0;
    // LastIndexOf lets the value contain backquotes: "`a`b`;F" gives quote_pos 4 and the value
    // "a`b". With a single backquote, quote_pos is 0, the length -1 is clamped to 0, and the value
    // is empty.
    quote_pos = a_text.ToString().LastIndexOf("`");
    item.code = "text";
    item.value = StaticObject.subst2symbols(substr_1700(a_text, 1, quote_pos - 1));
    a_text = substr_1700(a_text, quote_pos + 1);
   }
   else
   {
    item.type = 1;
    // Group 1 is the code and group 2 the unparsed rest. If the match fails, both groups give "",
    // so the code and the remainder are empty.
    match = ((Regex)StaticObject.WordTokenRegex).Match( a_text.ToString() ) ;
    a_text = match.Groups[2].Value ;
    item.code = match.Groups[1].Value ;
    if (!((IDictionary)param_list).Contains(item.code))
    {
     if (((IDictionary)s_global_data.param_list_std).Contains(item.code))
     {
      ((IDictionary)param_list).Add(item.code, copy_std_param_1700(((IDictionary)s_global_data.param_list_std)[item.code]));
     }
    }
    if (char_at_1700(a_text, 0) == "=")
    {
     a_text = substr_1700(a_text, 1) ;
     if ( char_at_1700(a_text, 0) == "`" )
     {
      item.value_type = 1;
      quote_pos = a_text.ToString().LastIndexOf("`");
      item.value = StaticObject.subst2symbols(substr_1700(a_text, 1, quote_pos - 1));
      a_text = substr_1700(a_text, quote_pos + 1);
     }
     else
     {
      // An "i" or "r" prefix marks a numeric literal. It shares value_type 1 with quoted values.
      if ( char_at_1700(a_text, 0) == "i" ||  char_at_1700(a_text, 0) == "r" )
      {
       item.value_type = 1;
       a_text = substr_1700(a_text, 1) ;
       value_match = ((Regex)StaticObject.NumericTokenRegex).Match( a_text.ToString() ) ;
       a_text = value_match.Groups[2].Value ;
       item.value = value_match.Groups[1].Value ;
      }
      else
      {
       if ( char_at_1700(a_text, 0) == "*" )
       {
        // "*" names another parameter, whose standard definition is copied in the same way as the
        // code's.
        item.value_type = 2;
        a_text = substr_1700(a_text, 1) ;
        value_match = ((Regex)StaticObject.AlnumTokenRegex).Match( a_text.ToString() ) ;
        a_text = value_match.Groups[2].Value ;
        item.value = value_match.Groups[1].Value ;
        if (!((IDictionary)param_list).Contains(item.value) && ((IDictionary)s_global_data.param_list_std).Contains(item.value))
        {
         ((IDictionary)param_list).Add(item.value, copy_std_param_1700(((IDictionary)s_global_data.param_list_std)[item.value]));
        }
       }
       else
       {
        if ( char_at_1700(a_text, 0) == "g" )
        {
         item.value_type = 4;
         // Skips "g" and the one character after it before reading the name.
         a_text = substr_1700(a_text, 2) ;
         value_match = ((Regex)StaticObject.AlnumTokenRegex).Match( a_text.ToString() ) ;
         a_text = value_match.Groups[2].Value ;
         item.value = value_match.Groups[1].Value ;
         if (!((IDictionary)param_list).Contains(item.value) && ((IDictionary)s_global_data.param_list_std).Contains(item.value))
         {
          ((IDictionary)param_list).Add(item.value, copy_std_param_1700(((IDictionary)s_global_data.param_list_std)[item.value]));
         }
        }
       }
      }
     }
    }
   }
  }
  if (a_text.ToString().Length > 0)
  {
   text_flag = false;
   parts = a_text.ToString().Split(new char[] { ';' });
   for (part_index = 0; part_index < parts.Length; part_index = part_index + 1)
   {
    if (parts[part_index] != "")
    {
     negated = false;
     // An "N" prefix is stripped, so the letter after it picks the case.
     if (char_at_1700(parts[part_index], 0) == "N")
     {
      negated = true;
      parts[part_index] = substr_1700(parts[part_index], 1);
     }
     switch (char_at_1700(parts[part_index], 0))
     {
      case "L":
       ((IDictionary)item.links).Add(substr_1700(parts[part_index], 2), !negated ? 1 : 2);
       break;
      case "F":
       if (object.Equals(item.code, "text"))
       {
        // For text items, "NF" sets text_flag, which makes a later "ND" leave dependency
        // unchanged. Because of this, the order of the parts matters.
        text_flag = negated;
       }
       else
       {
        item.output_to_tape = !negated ? 1 : 0;
       }
       break;
      case "M":
       if (!object.Equals(item.code, "text"))
       {
        // "M" and "F" both write output_to_tape, so whichever part comes last wins. For example,
        // "F;NM" ends at 1.
        item.output_to_tape = !negated ? 2 : 1;
       }
       break;
      case "O":
       if (!object.Equals(item.code, "text"))
       {
        item.output_next = !negated ? 2 : 1;
       }
       break;
      case "D":
       if (!text_flag || !negated)
       {
        item.dependency = !negated ? 2 : 0;
       }
       break;
      case "W":
       if (!object.Equals(item.code, "text"))
       {
        item.long_block = 1;
       }
       break;
      case "G":
       if (!object.Equals(item.code, "text"))
       {
        item.@global = 1;
       }
       break;
     }
    }
   }
  }
  return item;
 }

 /// <summary>
 /// Out-of-range indexes give "", so tests on empty text simply fail and never throw.
 /// </summary>
 private static string char_at_1700(object a_text, int a_index)
 {
  string text = a_text.ToString();
  if (a_index < 0 || a_index >= text.Length)
  {
   return "";
  }
  return text.Substring(a_index, 1);
 }

 private static string substr_1700(object a_text, int a_start)
 {
  return substr_1700(a_text, a_start, int.MaxValue);
 }

 /// <summary>
 /// A negative start counts from the end: ("abcdef", -2) gives start 4 and "ef". The start and
 /// length are clamped to the text, so the result may be empty but the call never throws.
 /// </summary>
 private static string substr_1700(object a_text, int a_start, int a_length)
 {
  string text = a_text.ToString();
  if (a_start < 0)
  {
   a_start = Math.Max(0, text.Length + a_start);
  }
  if (a_start > text.Length)
  {
   a_start = text.Length;
  }
  if (a_length < 0)
  {
   a_length = 0;
  }
  if (a_length > text.Length - a_start)
  {
   a_length = text.Length - a_start;
  }
  return text.Substring(a_start, a_length);
 }

 /// <summary>
 /// Dispatches to each known type's copy(). Any other type falls back to reflection on a public
 /// parameterless copy method.
 /// </summary>
 private static object copy_std_param_1700(object a_source)
 {
  CommandItemObject command_item = a_source as CommandItemObject;
  if (command_item != null)
  {
   return command_item.copy();
  }
  FormatObject format = a_source as FormatObject;
  if (format != null)
  {
   return format.copy();
  }
  ParamObject param = a_source as ParamObject;
  if (param != null)
  {
   return param.copy();
  }
  ParamAxisObject param_axis = a_source as ParamAxisObject;
  if (param_axis != null)
  {
   return param_axis.copy();
  }
  ParamGroupObject param_group = a_source as ParamGroupObject;
  if (param_group != null)
  {
   return param_group.copy();
  }
  CommandObject command = a_source as CommandObject;
  if (command != null)
  {
   return command.copy();
  }
  return a_source.GetType().GetMethod("copy", Type.EmptyTypes).Invoke(a_source, null);
 }
}
