// Stand-in for Microsoft.JScript.LateBinding (JScript .NET runtime): member get/set/call and indexing on a
// value whose type is known only at run time. JScript arrays and objects use their own members; strings get
// the JScript String methods (StringPrototype) and then those of System.String; any other .NET object is
// reached by reflection on its public instance members, the overload chosen by the run-time argument types
// with JScript's conversions (a number indexes an int indexer, a number passed as a string becomes its
// JScript text). Indexing (brackets, or calling a value that is not a function) uses the value's default
// indexed property; .NET null comes back as undefined.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript
{
	public sealed class LateBinding
	{
		private const BindingFlags c_instanceMembers = BindingFlags.Public | BindingFlags.Instance;
		private readonly string m_name;
		public object obj;

		public LateBinding(string name) : this(name, null)
		{
		}

		public LateBinding(string name, object obj)
		{
			m_name = name;
			this.obj = obj;
		}

		public object GetNonMissingValue()
		{
			return GetMemberValue(obj, m_name);
		}

		public void SetValue(object value)
		{
			CheckObject(obj, m_name);
			ScriptObject scriptObject = obj as ScriptObject;
			MemberInfo member = FindDataMember(obj.GetType(), m_name);
			PropertyInfo property = member as PropertyInfo;
			FieldInfo field = member as FieldInfo;
			if (property != null && property.CanWrite)
				Invoke(() => property.SetValue(obj, Convert.CoerceTo(value, property.PropertyType), null));
			else if (field != null && !field.IsInitOnly)
				field.SetValue(obj, Convert.CoerceTo(value, field.FieldType));
			else if (scriptObject != null)
				scriptObject.SetMember(m_name, value);
			else
				throw new JScriptException("TypeError: cannot assign to '" + m_name + "' of " + obj.GetType().Name);
		}

		/// <summary>obj.name(arguments), or obj.name[arguments] when brackets is set.</summary>
		public object Call(object[] arguments, bool construct, bool brackets, VsaEngine engine)
		{
			// construct and engine are not read, so a new expression through this binding calls
			// the member as a plain method, where JScript constructs an instance.
			if (brackets)
				return GetIndexed(GetMemberValue(obj, m_name), arguments);
			return CallMethod(obj, m_name, arguments);
		}

		/// <summary>val(arguments) or val[arguments]; calling a value that is not a function indexes it.</summary>
		public static object CallValue(object thisob, object val, object[] arguments, bool construct, bool brackets, VsaEngine engine)
		{
			// thisob and construct are not used: the delegate gets only the arguments, so the
			// function does not see thisob as its this value as it does in JScript, and no
			// instance is constructed.
			Delegate function = val as Delegate;
			if (function != null && !brackets)
				return Invoke(() => function.DynamicInvoke(arguments));
			return GetIndexed(val, arguments);
		}

		public static object GetMemberValue(object obj, string name)
		{
			CheckObject(obj, name);
			string text = obj as string;
			if (text != null && name == "length")
				return (double)text.Length;
			MemberInfo member = FindDataMember(obj.GetType(), name);
			PropertyInfo property = member as PropertyInfo;
			if (property != null)
				return Invoke(() => property.GetValue(obj, null));
			FieldInfo field = member as FieldInfo;
			if (field != null)
				return field.GetValue(obj);
			ScriptObject scriptObject = obj as ScriptObject;
			return scriptObject != null ? scriptObject.GetMember(name) : null;
		}

		public static void SetIndexedPropertyValueStatic(object obj, object[] arguments, object value)
		{
			CheckObject(obj, "[]");
			ScriptObject scriptObject = obj as ScriptObject;
			IDictionary dictionary = obj as IDictionary;
			if (scriptObject != null && arguments.Length == 1)
				scriptObject.SetMember(Convert.ToString(arguments[0]), value);
			else if (dictionary != null && arguments.Length == 1)
				dictionary[arguments[0]] = value;
			else
			{
				object[] bound;
				PropertyInfo indexer = (PropertyInfo)Choose(Indexers(obj.GetType(), true), arguments, out bound);
				Invoke(() => indexer.SetValue(obj, Convert.CoerceTo(value, indexer.PropertyType), bound));
			}
		}

		private static void CheckObject(object obj, string name)
		{
			if (obj == null || obj is DBNull)
				throw new JScriptException("TypeError: '" + Convert.ToString(obj) + "' is null or not an object (reading '" + name + "')");
		}

		private static MemberInfo FindDataMember(Type type, string name)
		{
			for (Type level = type; level != null; level = level.BaseType)
			{
				foreach (PropertyInfo property in level.GetProperties(c_instanceMembers | BindingFlags.DeclaredOnly))
					if (property.Name == name && property.GetIndexParameters().Length == 0)
						return property;
				FieldInfo field = level.GetField(name, c_instanceMembers | BindingFlags.DeclaredOnly);
				if (field != null)
					return field;
			}
			return null;
		}

		private static object CallMethod(object obj, string name, object[] arguments)
		{
			CheckObject(obj, name);
			if (obj is string || obj is char)
			{
				List<MethodBase> prototypes = new List<MethodBase>();
				foreach (MethodInfo method in typeof(StringPrototype).GetMethods(BindingFlags.Public | BindingFlags.Static))
					if (method.Name == name)
						prototypes.Add(method);
				if (prototypes.Count > 0)
				{
					object[] withThis = new object[arguments.Length + 1];
					withThis[0] = obj.ToString();
					arguments.CopyTo(withThis, 1);
					object[] prototypeArguments;
					MethodBase prototype = Choose(prototypes, withThis, out prototypeArguments);
					return Invoke(() => prototype.Invoke(null, prototypeArguments));
				}
			}
			if ((Convert.IsNumber(obj) || obj is bool) && name == "toString")
				return Convert.ToString(obj);
			List<MethodBase> methods = new List<MethodBase>();
			foreach (MethodInfo method in obj.GetType().GetMethods(c_instanceMembers))
				if (method.Name == name && !method.IsGenericMethodDefinition)
					methods.Add(method);
			if (methods.Count == 0)
			{
				object value = GetMemberValue(obj, name);
				if (value == null)
					throw new JScriptException("TypeError: object doesn't support this property or method: " + obj.GetType().Name + "." + name);
				return CallValue(obj, value, arguments, false, false, null);
			}
			object[] bound;
			MethodBase chosen = Choose(methods, arguments, out bound);
			return Invoke(() => chosen.Invoke(obj, bound));
		}

		private static object GetIndexed(object val, object[] arguments)
		{
			CheckObject(val, "[]");
			if (arguments.Length == 1)
			{
				object key = arguments[0];
				ScriptObject scriptObject = val as ScriptObject;
				if (scriptObject != null)
					return scriptObject.GetMember(Convert.ToString(key));
				string text = val as string;
				if (text != null)
				{
					double index = Convert.ToNumber(key);
					return index >= 0 && index < text.Length && index == Math.Floor(index) ? text[(int)index].ToString() : null;
				}
				IDictionary dictionary = val as IDictionary;
				if (dictionary != null)
					return dictionary[key];
			}
			object[] bound;
			PropertyInfo indexer = (PropertyInfo)Choose(Indexers(val.GetType(), false), arguments, out bound);
			return Invoke(() => indexer.GetValue(val, bound));
		}

		private static List<MemberInfo> Indexers(Type type, bool forWriting)
		{
			List<MemberInfo> indexers = new List<MemberInfo>();
			foreach (PropertyInfo property in type.GetProperties(c_instanceMembers))
				if (property.GetIndexParameters().Length > 0 && (forWriting ? property.CanWrite : property.CanRead))
					indexers.Add(property);
			return indexers;
		}

		private static MemberInfo Choose<T>(IEnumerable<T> candidates, object[] arguments, out object[] bound) where T : MemberInfo
		{
			MemberInfo best = null;
			int bestCost = int.MaxValue;
			bound = null;
			foreach (T candidate in candidates)
			{
				PropertyInfo property = candidate as PropertyInfo;
				ParameterInfo[] parameters = property != null ? property.GetIndexParameters() : ((MethodBase)(MemberInfo)candidate).GetParameters();
				int cost;
				object[] candidateArguments = Bind(parameters, arguments, out cost);
				if (candidateArguments != null && cost < bestCost)
				{
					best = candidate;
					bestCost = cost;
					bound = candidateArguments;
				}
			}
			if (best == null)
				throw new JScriptException("TypeError: no member takes these " + arguments.Length + " argument(s)");
			return best;
		}

		private static MethodBase Choose(List<MethodBase> candidates, object[] arguments, out object[] bound)
		{
			return (MethodBase)Choose<MethodBase>(candidates, arguments, out bound);
		}

		/// <summary>The arguments converted to the parameters, or null when they don't fit. Missing arguments are
		/// undefined; extra ones are dropped. cost ranks the fit.</summary>
		private static object[] Bind(ParameterInfo[] parameters, object[] arguments, out int cost)
		{
			cost = 0;
			int fixedCount = parameters.Length;
			bool hasParamArray = fixedCount > 0 && parameters[fixedCount - 1].IsDefined(typeof(ParamArrayAttribute), false);
			if (hasParamArray)
				fixedCount--;
			object[] bound = new object[parameters.Length];
			for (int index = 0; index < fixedCount; index++)
			{
				Type type = parameters[index].ParameterType;
				if (index < arguments.Length)
				{
					int argumentCost = Cost(arguments[index], type);
					if (argumentCost < 0)
						return null;
					cost += argumentCost;
					bound[index] = Convert.CoerceTo(arguments[index], type);
				}
				else
				{
					cost += 10;
					bound[index] = parameters[index].HasDefaultValue ? parameters[index].DefaultValue : Convert.CoerceTo(null, type);
				}
			}
			if (hasParamArray)
			{
				Type elementType = parameters[fixedCount].ParameterType.GetElementType();
				Array rest = Array.CreateInstance(elementType, Math.Max(0, arguments.Length - fixedCount));
				for (int index = 0; index < rest.Length; index++)
				{
					int argumentCost = Cost(arguments[fixedCount + index], elementType);
					if (argumentCost < 0)
						return null;
					cost += argumentCost;
					rest.SetValue(Convert.CoerceTo(arguments[fixedCount + index], elementType), index);
				}
				bound[fixedCount] = rest;
				cost += 1;
			}
			else if (arguments.Length > fixedCount)
				cost += 10 * (arguments.Length - fixedCount);
			return bound;
		}

		private static bool IsNumericType(Type type)
		{
			return type.IsEnum || (type.IsPrimitive && type != typeof(bool) && type != typeof(char) && type != typeof(IntPtr) && type != typeof(UIntPtr)) || type == typeof(decimal);
		}

		/// <summary>How well an argument fits a parameter type: 0 exact, higher worse, -1 not at all.</summary>
		private static int Cost(object argument, Type type)
		{
			if (argument == null || argument is DBNull || argument is Missing)
				return type.IsValueType ? 3 : 1;
			if (argument.GetType() == type)
				return 0;
			if (type.IsInstanceOfType(argument))
				return type == typeof(object) ? 2 : 1;
			bool numericArgument = Convert.IsNumber(argument) || argument is Enum;
			if (numericArgument && IsNumericType(type))
				return type == typeof(double) ? 1 : 2;
			if (type == typeof(char) && (argument is string) && ((string)argument).Length == 1)
				return 3;
			if (type == typeof(string))
				return 5;
			if (type == typeof(bool) || (IsNumericType(type) && (argument is string || argument is bool)))
				return 6;
			return -1;
		}

		private static object Invoke(Func<object> call)
		{
			try
			{
				return call();
			}
			catch (TargetInvocationException exception)
			{
				ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
				throw;
			}
		}

		private static void Invoke(Action call)
		{
			Invoke(() => { call(); return null; });
		}
	}
}
