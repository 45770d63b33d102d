/*
 * Compares two lists of objects and decides, item by item, what the merged result should contain.
 * CompareHandler.CompareObjects pairs items with FindEqual and produces one CompareResults per
 * item, each with a type and a default decision. CompareResults holds the pair and a list of
 * CRDiff entries, one per differing property. DefaultCompare can fill that list by reflection.
 * After decisions are chosen from GetSupportedDecisions, GetResultObject picks or merges the
 * object for one entry. GetResultList then splits all entries into the merged list and the lists
 * of objects to remove and to save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace BaseCommonLibrary
{
	/// <summary>
	/// One differing property: its name, both raw values, their short and full display texts, which
	/// value to keep, and the setter used to write the chosen value back.
	/// </summary>
	public class CRDiff
	{
		public string Property { get; set; }
		public string PropertyDisplayName { get; set; }
		public string First { get; set; }
		public string Second { get; set; }
		public string FirstFullText { get; set; }
		public string SecondFullText { get; set; }
		public Object FirstValue { get; set; }
		public Object SecondValue { get; set; }
		public bool UseFirstValue { get; set; }
		public SetObjectProperty SetProperty { get; set; }
		public ICompareResults Owner { get; set; }

		public CRDiff(string propertyName, object firstValue = null, object secondValue = null, SetObjectProperty method = null, string first = null, string second = null, string firstFullText = null, string secondFullText = null)
		{
			Property = propertyName;
			FirstValue = firstValue;
			SecondValue = secondValue;
			// A missing value is shown as the text "null" instead of failing on ToString.
			string nullStr = "null";
			string firstValueStr = !ReferenceEquals(null, firstValue) ? firstValue.ToString() : nullStr;
			string secondValueStr = !ReferenceEquals(null, secondValue) ? secondValue.ToString() : nullStr;
			// The enum check looks only at the first value. When it is an enum, both texts come
			// from EnumHandler.GetEnumDescription.
			if (!ReferenceEquals(null, firstValue) && firstValue.GetType().IsEnum)
			{
				firstValueStr = EnumHandler.GetEnumDescription(firstValue);
				secondValueStr = EnumHandler.GetEnumDescription(secondValue);
			}
			// Explicit texts win only when non-empty; otherwise the value's text is used for both
			// the short and the full form.
			First = !string.IsNullOrEmpty(first) ? first : firstValueStr;
			Second = !string.IsNullOrEmpty(second) ? second : secondValueStr;
			FirstFullText = !string.IsNullOrEmpty(firstFullText) ? firstFullText : firstValueStr;
			SecondFullText = !string.IsNullOrEmpty(secondFullText) ? secondFullText : secondValueStr;
			SetProperty = !ReferenceEquals(null, method) ? method : DefaultSetObjectProperty;
		}

		/// <summary>
		/// Writes the value through reflection to the public property named by diff.Property on the
		/// object's runtime type. A null diff or object, a missing property or one without a setter
		/// does nothing. An exception from the write is logged through Utils.Log.Add and not
		/// rethrown.
		/// </summary>
		public static void DefaultSetObjectProperty(CRDiff diff, Object obj, Object value)
		{
			if (ReferenceEquals(null, diff))
				return;
			if (ReferenceEquals(null, obj))
				return;

			try
			{
				PropertyInfo pi = obj.GetType().GetProperty(diff.Property);
				if (ReferenceEquals(null, pi))
					return;
				if (!pi.CanWrite)
					return;

				pi.SetValue(obj, value, null);
			}
			catch (Exception exp)
			{
				Utils.Log.Add(exp);
			}
		}
	}

	[TypeConverter(typeof(ExpandConverter))]
	[Serializable]
	public class CompareResults<T> : ICompareResults
	{
		T _firstObject;
		T _secondObject;
		CompareResultsType _type;
		CompareDecisionType _decision;
		readonly List<CRDiff> _differences = new List<CRDiff>();

		public CompareResults()
		{
		}

		/// <summary>
		/// The cast to T throws if the other result holds objects of another type. The CRDiff
		/// instances themselves are added, not copied, so both results share them.
		/// </summary>
		public CompareResults(ICompareResults other)
		{
			_firstObject = (T)other.FirstObject;
			_secondObject = (T)other.SecondObject;
			_type = other.Type;
			_decision = other.Decision;
			_differences.AddRange(other.Differences);
		}

		public CompareResults(T first, T second)
		{
			_firstObject = first;
			_secondObject = second;
		}

		/// <summary>
		/// Returns the first object, or the second when the first is null. This covers entries that
		/// exist in only one list.
		/// </summary>
		public T FirstOrSecond
		{
			get  { return ReferenceEquals(null, _firstObject) ? _secondObject : _firstObject; }
		}

		public T FirstObject
		{
			get { return _firstObject; }
			set { _firstObject = value; }
		}
		object ICompareResults.FirstObject
		{
			get { return _firstObject; }
			set { _firstObject = (T)value; }
		}

		public T SecondObject
		{
			get { return _secondObject; }
			set { _secondObject = value; }
		}
		object ICompareResults.SecondObject
		{
			get { return _secondObject; }
			set { _secondObject = (T)value; }
		}
		
		public CompareResultsType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public CompareDecisionType Decision
		{
			get { return _decision; }
			set { _decision = value; }
		}

		public List<CRDiff> Differences
		{
			get { return _differences; }
		}

		public override string ToString()
		{
			return base.ToString();
		}

		public CRDiff AddDiff(string propertyName, Object firstValue = null, Object secondValue = null, SetObjectProperty method = null, string first = null, string second = null, string firstFullText = null, string secondFullText = null)
		{
			CRDiff diff = new CRDiff(propertyName, firstValue, secondValue, method, first, second, firstFullText, secondFullText);
			_differences.Add(diff);
			return diff;
		}

		/// <summary>
		/// Remove and LeaveOld return the first object; Append and ChangeToNew return the second.
		/// Merge starts from the first object and writes the second value of each difference whose
		/// UseFirstValue is false through its SetProperty. Any other decision yields default(T).
		/// </summary>
		public T GetResultObject()
		{
			if (_decision == CompareDecisionType.Remove)
				return _firstObject;
			if (_decision == CompareDecisionType.Append)
				return _secondObject;
			if (_decision == CompareDecisionType.ChangeToNew)
				return _secondObject;
			if (_decision == CompareDecisionType.LeaveOld)
				return _firstObject;
			if (_decision == CompareDecisionType.Merge)
			{
				// Merge writes into the first object itself rather than into a copy.
				T obj = _firstObject;
				for (int i = 0; i < _differences.Count; i++)
				{
					CRDiff diff = _differences[i];
					if (diff.UseFirstValue)
						continue;
					diff.SetProperty(diff, obj, diff.UseFirstValue ? diff.FirstValue : diff.SecondValue);
				}
				return obj;
			}
			return default(T);
		}
		object ICompareResults.GetResultObject()
		{
			T obj = GetResultObject();
			return obj;
		}

		/// <summary>
		/// Compares the public properties of f's runtime type, read from both objects, in name
		/// order. A property is skipped when it lacks a getter or setter, is marked CompareIgnore
		/// or ReadOnly, or is Browsable(false). A pair of nulls counts as equal, a single null
		/// counts as different, and otherwise Equals decides. Each difference is appended to
		/// cr.Differences. An exception on one property is logged and only that property is
		/// skipped.
		/// </summary>
		public static void DefaultCompare(object f, object s, ICompareResults cr)
		{
			Type type = f.GetType();
			List<PropertyInfo> pList = new List<PropertyInfo>(type.GetProperties());
			pList.Sort((p1, p2) => p1.Name.CompareTo(p2.Name));
			foreach (PropertyInfo p in pList)
			{
				try
				{
					if (!p.CanRead || !p.CanWrite)
						continue;
					if (p.GetCustomAttributes(typeof(CompareIgnoreAttribute), true).Length > 0)
						continue;
					// The attribute's presence alone excludes the property, whatever its ReadOnly
					// value.
					if (p.GetCustomAttributes(typeof(ReadOnlyAttribute), true).Length > 0)
						continue;
					if (p.GetCustomAttributes(typeof(BrowsableAttribute), true).Count(attr => !((BrowsableAttribute)attr).Browsable) > 0)
						continue;

					object fValue = p.GetValue(f, null);
					object sValue = p.GetValue(s, null);

					bool isEqual = true;
					if (ReferenceEquals(null, fValue) && ReferenceEquals(null, sValue))
						continue;
					if ((!ReferenceEquals(null, fValue) && ReferenceEquals(null, sValue)) || (ReferenceEquals(null, fValue) && !ReferenceEquals(null, sValue)))
						isEqual = false;
					else
						isEqual = fValue.Equals(sValue);
					if (!isEqual)
						cr.Differences.Add(new CRDiff(p.Name, fValue, sValue));
				}
				catch (Exception exp)
				{
					Utils.Log.Add(exp);
				}
			}
		}
	}

	public static class CompareHandler
	{
		/// <summary>
		/// Works on copies, so the caller's lists are not modified. Each first-list item is matched
		/// against the second-list items still unmatched and removed on a match, so every item is
		/// used at most once. The results hold first-list items in their original order, followed
		/// by leftover second-list items. Example: first [A, B], second [B', C], with B matching
		/// B', give A as NotExistInSecondList/LeaveOld, then the B/B' comparison with LeaveOld,
		/// then C as NotExistInFirstList/Append.
		/// </summary>
		public static List<CompareResults<T>> CompareObjects<T>(List<T> firstList, List<T> secondList) where T: IMerge<T>
		{
			List<CompareResults<T>> crList = new List<CompareResults<T>>();
			List<T> tempFirstList = new List<T>(firstList);
			List<T> tempSecondList = new List<T>(secondList);
			while (tempFirstList.Count > 0)
			{
				T firstObject = tempFirstList[0];
				tempFirstList.RemoveAt(0);
				T secondObject = firstObject.FindEqual(tempSecondList);
				CompareResults<T> cr = new CompareResults<T>();
				// With no match, the item is missing from the second list and is kept by default.
				if (ReferenceEquals(null, secondObject))
				{
					cr.FirstObject = firstObject;
					cr.Type = CompareResultsType.NotExistInSecondList;
					cr.Decision = CompareDecisionType.LeaveOld;
				}
				else
				{
					tempSecondList.Remove(secondObject);
					// The result from GetCompareResults replaces cr; a pair in both lists keeps the
					// old object by default (NotAppend would drop an equal pair from the merged list).
					cr = firstObject.GetCompareResults(secondObject);
					cr.Decision = CompareDecisionType.LeaveOld;
				}
				crList.Add(cr);
			}
			// Every second-list item not consumed by a match is new and is appended by default.
			while (tempSecondList.Count > 0)
			{
				T secondObject = tempSecondList[0];
				tempSecondList.RemoveAt(0);
				CompareResults<T> cr = new CompareResults<T>();
				cr.SecondObject = secondObject;
				cr.Type = CompareResultsType.NotExistInFirstList;
				cr.Decision = CompareDecisionType.Append;
				crList.Add(cr);
			}

			return crList;
		}

		/// <summary>
		/// Returns null when any argument is null. Every entry except Remove and NotAppend
		/// contributes its result object to the returned list. Remove entries go to removeList, and
		/// Append, ChangeToNew and Merge entries go to saveList. LeaveOld entries appear only in
		/// the returned list. Example: LeaveOld A, Remove X, Append C give the result [A, C], with
		/// X added to removeList and C added to saveList.
		/// </summary>
		public static List<T> GetResultList<T>(List<CompareResults<T>> crList, List<T> removeList, List<T> saveList) where T: class
		{
			if (ReferenceEquals(null, crList) || ReferenceEquals(null, removeList) || ReferenceEquals(null, saveList))
				return null;

			List<T> resultList = new List<T>();
			for (int i = 0; i < crList.Count; i++)
			{
				if (crList[i].Decision != CompareDecisionType.Remove && crList[i].Decision != CompareDecisionType.NotAppend)
					resultList.Add(crList[i].GetResultObject());
				if (crList[i].Decision != CompareDecisionType.LeaveOld && crList[i].Decision != CompareDecisionType.NotAppend)
				{
					T obj = crList[i].GetResultObject();
					if (crList[i].Decision == CompareDecisionType.Remove)
						removeList.Add(obj);
					else if (crList[i].Decision == CompareDecisionType.Append || crList[i].Decision == CompareDecisionType.ChangeToNew || crList[i].Decision == CompareDecisionType.Merge)
						saveList.Add(obj);
				}
			}

			return resultList;
		}

		/// <summary>
		/// Gives the decisions that make sense for each comparison type. An equal pair, or any type
		/// not listed, gets an empty list.
		/// </summary>
		public static List<CompareDecisionType> GetSupportedDecisions(CompareResultsType type)
		{
			List<CompareDecisionType> l = new List<CompareDecisionType>();
			switch (type)
			{
				case CompareResultsType.NotExistInSecondList:
					l.Add(CompareDecisionType.Remove);
					l.Add(CompareDecisionType.LeaveOld);
					break;
				case CompareResultsType.NotExistInFirstList:
					l.Add(CompareDecisionType.Append);
					l.Add(CompareDecisionType.NotAppend);
					break;
				case CompareResultsType.ExistInBothListButNotEquals:
					l.Add(CompareDecisionType.ChangeToNew);
					l.Add(CompareDecisionType.LeaveOld);
					l.Add(CompareDecisionType.Merge);
					break;
				case CompareResultsType.ExistInBothListAndEquals:
					break;
			}
			return l;
		}

		/// <summary>
		/// Each difference gets cr as its owner and a display name. The name defaults to the
		/// property name and is replaced by the first DisplayNameAttribute found on that property
		/// of obj's runtime type, if there is one.
		/// </summary>
		public static void SetDisplayNamesInDifferences(ICompareResults cr, object obj)
		{
			for (int i = 0; i < cr.Differences.Count; i++)
			{
				CRDiff d = cr.Differences[i];
				d.Owner = cr;
				d.PropertyDisplayName = d.Property;
				PropertyInfo p = obj.GetType().GetProperty(d.Property);
				if (ReferenceEquals(null, p))
					continue;
				object[] attrs = p.GetCustomAttributes(typeof(DisplayNameAttribute), true);
				if (attrs.Length == 0)
					continue;
				d.PropertyDisplayName = (attrs[0] as DisplayNameAttribute).DisplayName;
			}
		}
	}
}
