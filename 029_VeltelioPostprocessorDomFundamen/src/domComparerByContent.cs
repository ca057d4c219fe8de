using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Veltelio.Postprocessor.Dom.Fundamental {
	///<summary>
	/// Class contains methods to automatize test whether two objects represent the same value or not.
	/// If objects represents the same value than they both are put into the same set to resolve intersection with other sets.
	/// Purpose is to compare objects of same type.
	///</summary>
	///<remarks>
	/// Comparison is recursive. Process compares fundamental types 
	/// (numbers, strings, enumerations, booleans etc.) and structural sequences (sequences, based on IEnumerable). 
	/// Object comparer is provided with data.
	///</remarks>
	public static class domComparerByContent {

		///<summary>
		/// Compare two objects according to their values which are represented in properties with ComparableAttribute attribute.
		///</summary>
		/// <param name="a_first">one of the two objects to be compared</param>
		/// <param name="a_second">another of the two objects to be compared</param>
		/// <returns>True if objects represents the same value, otherwise false</returns>
		public static bool Compare(object a_first, object a_second) {
			// int.MaxValue leaves the nesting depth effectively unlimited; only
			// ComparableAttribute properties are compared.
			return Compare(a_first, a_second, int.MaxValue, "", new Type[0]);
		}//eo Compare

		///<summary>
		/// Performs object comparison by atrribute type
		///</summary>
		/// <param name="a_first">one of the two objects to be compared</param>
		/// <param name="a_second">another of the two objects to be compared.</param>
		/// <returns>True if objects represents the same value, otherwise false</returns>
		/// <param name="a_type">Set of attribute types representing properties which will be compared. both objects properties must have any of these attributes.</param>
		public static bool Compare(object a_first, object a_second, params Type[] a_type) {
			// An empty name matches no property, so nothing is ignored.
			string a_sIgnoredProperty = "";
			return Compare(a_first, a_second, int.MaxValue, a_sIgnoredProperty, a_type);
		}//eo Compare with attribute

		///<summary>
		/// Compare comparable properties and don't compare ignored property
		///</summary>
		/// <param name="a_first">one of the two objects to be compared</param>
		/// <param name="a_second">another of the two objects to be compared.</param>
		/// <returns>True if objects represents the same value, otherwise false</returns>
		/// <param name="a_sIgnoredProperty">This option helps to distinguish objects of identical values.</param>
		public static bool Compare(object a_first, object a_second, string a_sIgnoredProperty) {
			return Compare(a_first, a_second, int.MaxValue, a_sIgnoredProperty, new Type[0]);
		}

		///<summary>
		/// Find properties
		///</summary>
		public static IEnumerable<PropertyInfo> FindProperties(Type a_objectType, params Type[] a_attribute) {
			PropertyInfo[] l_properties = a_objectType.GetProperties();
			foreach(PropertyInfo property in l_properties) {
				foreach(Type attribute in a_attribute) {
					// Inherited attributes count, and each property is yielded at most once even
					// if it matches several attribute types.
					if(property.GetCustomAttributes(attribute, true).Length > 0) {
						yield return property;
						break;
					}
				}
			}
		}

		///<summary>
		/// Perform the object comparison with specified depth limit.
		///</summary>
		/// <param name="a_first">one of the two objects to be compared</param>
		/// <param name="a_second">another of the two objects to be compared.</param>
		/// <returns>True if objects represents the same value, otherwise false</returns>
		/// <param name="a_level">If set to 0(default) only properties marked by attribute will be compared. If more than 0 then
		/// comparison expands for such property value-types. Comparison will descend for depth levels.</param>
		/// <param name="a_sIgnoredProperty">Specifies a property name which will be ignored during comparison.<br />
		/// This option helps to distinguish objects of identical values.</param>
		public static bool Compare(object a_first, object a_second, int a_level, string a_sIgnoredProperty = "", params Type[] a_types) {
			string ignoredProperty = a_sIgnoredProperty;
			// Two nulls are equal and one null against a non-null is not.
			if (a_first == null && a_second == null)
				return true;
			if (a_first == null ^ a_second == null)
				return false;
			Type type = a_first.GetType();
			// Exact runtime types must match, so a base object and a derived object are never
			// equal.
			if (type != a_second.GetType())
				return false;
			// Value types that are not primitive, such as decimal, fall through to the property
			// comparison.
			if (type.IsEnum || type.IsPrimitive || type == typeof(string))
				return a_first.Equals(a_second);
			if(type == typeof(System.DateTime))
				return a_first.ToString().Equals(a_second.ToString());
			if (type.GetInterface("IEnumerable") != null) {
				IEnumerator enumeratorFirst = (a_first as IEnumerable).GetEnumerator();
				IEnumerator enumeratorSecond = (a_second as IEnumerable).GetEnumerator();
				// Each flag is true once its sequence is exhausted; a leftover element on one side
				// makes the sequences unequal.
				bool moveToNextFirst = enumeratorFirst.MoveNext() == false;
				bool moveToNextSecond = enumeratorSecond.MoveNext() == false;
				while (moveToNextFirst == false && moveToNextSecond == false) {
					// Elements are compared with defaults, so the ignored property and a_types are
					// not passed down to them.
					if (!Compare(enumeratorFirst.Current, enumeratorSecond.Current, a_level)) {
						return false;
					}
					moveToNextFirst = enumeratorFirst.MoveNext() == false;
					moveToNextSecond = enumeratorSecond.MoveNext() == false;
				}
				// After all elements match, the comparison goes on to the properties of the
				// collection object itself.
				if (moveToNextFirst != moveToNextSecond)
					return false;
			}
			// a_level starts at int.MaxValue and drops by one at each property step; at -1 the
			// values are treated as equal without checking.
			if (a_level < 0)
				return true;
			IEnumerable<PropertyInfo> comparableProperties = null;
			if (a_types != null && a_types.Length > 0)
				comparableProperties = FindProperties(type, a_types);
			// A non-empty a_types replaces ComparableAttribute, and it is never added alongside
			// it.
			if(comparableProperties == null)
				comparableProperties = FindProperties(type, typeof(ComparableAttribute));
			bool l_bFoundProperty = false;
			foreach (PropertyInfo info in comparableProperties) {
				l_bFoundProperty = true;
				// a_types is passed down but the ignored name is not, so only top-level properties
				// are ignored.
				if (!info.Name.Equals(ignoredProperty) && !Compare(info.GetValue(a_first, null), info.GetValue(a_second, null), a_level - 1, "", a_types))
					return false;
			}
			// Value types without comparable properties that define their own equality, such as
			// decimal, are compared by value; others, such as KeyValuePair, still count as equal.
			if (!l_bFoundProperty && type.IsValueType && type.GetMethod("Equals", new Type[] { typeof(object) }).DeclaringType == type)
				return a_first.Equals(a_second);
			return true;
		}//eo Compare
	}//eo domComparerByContent
}//eo Veltelio.Postprocessor.Dom.Fundamental
