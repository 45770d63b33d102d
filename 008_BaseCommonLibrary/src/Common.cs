/*
 * Declares the library's shared contracts and delegate types: a change-notification interface with
 * update batching, a decision enum for merging compared objects, and a family of general-purpose,
 * comparison and filtering delegates. The generic delegates mark parameters as in and results as
 * out, so they accept variant assignments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Joins standard property notifications with the Changed and AfterChanged events, and adds
	/// BeginUpdate and EndUpdate calls around groups of changes.
	/// </summary>
	public interface IBeginEndUpdate: INotifyPropertyChanged, INotifyChanged
	{		
		void BeginUpdate();

		void EndUpdate();

		void EndUpdate(bool? raiseEventsMode);
	}


	//Доступные методы объединения объектов
	[Serializable]
	[TypeConverter(typeof(EnumTypeConverter))]
	public enum CompareDecisionType
	{
		[Description("Удалить"), Attachment("Удалить")]
		Remove,

		[Description("Добавить"), Attachment("Добавить")]
		Append,

		[Description(""), Attachment("Не добавлять")]
		NotAppend,
				
		[Description(""), Attachment("Заменить")]
		ChangeToNew,				

		[Description(""), Attachment("Оставить")]
		LeaveOld,

		[Description(""), Attachment("Объединить")]
		Merge,
	}

	/// <summary>
	/// Because of the in modifiers, a VoidParamMethod&lt;object&gt; can be assigned to a
	/// VoidParamMethod&lt;string&gt; variable.
	/// </summary>
	public delegate void VoidMethod();
	/// <summary>
	/// This generic VoidMethod takes no arguments and returns a T; because T is out, a
	/// VoidMethod&lt;string&gt; can be assigned to a VoidMethod&lt;object&gt;.
	/// </summary>
	public delegate T VoidMethod<out T>();
	public delegate void VoidParamMethod(object parameter);
	public delegate void VoidParamMethod<in T>(T parameter);
	public delegate void VoidParamMethod<in T1, in T2>(T1 p1, T2 p2);
	public delegate void VoidParamMethod<in T1, in T2, in T3>(T1 p1, T2 p2, T3 p3);
	public delegate void VoidParamMethod<in T1, in T2, in T3, in T4>(T1 p1, T2 p2, T3 p3, T4 p4);
	public delegate void VoidParamMethod<in T1, in T2, in T3, in T4, in T5>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5);
	public delegate void VoidParamMethod<in T1, in T2, in T3, in T4, in T5, in T6, in T7>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6, T7 p7);
	public delegate void VoidParamMethod<in T1, in T2, in T3, in T4, in T5, in T6, in T7, in T8>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6, T7 p7, T8 p8);

	/// <summary>
	/// ParamMethod and ParamMethod&lt;T&gt; have the same shape as the matching VoidParamMethod
	/// types but are distinct delegate types, so one cannot be assigned to the other without
	/// wrapping.
	/// </summary>
	public delegate void ParamMethod(object parameter);
	public delegate void ParamMethod<in T>(T parameter);
	/// <summary>
	/// In the returning forms the result type comes first, followed by the parameter types.
	/// </summary>
	public delegate TRet ParamMethod<out TRet, in T>(T parameter);
	public delegate TRet ParamMethod<out TRet, in T1, in T2>(T1 p1, T2 p2);
	public delegate TRet ParamMethod<out TRet, in T1, in T2, in T3>(T1 p1, T2 p2, T3 p3);
	public delegate TRet ParamMethod<out TRet, in T1, in T2, in T3, in T4>(T1 p1, T2 p2, T3 p3, T4 p4);
	public delegate TRet ParamMethod<out TRet, in T1, in T2, in T3, in T4, in T5>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5);
	public delegate TRet ParamMethod<out TRet, in T1, in T2, in T3, in T4, in T5, in T6, in T7>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6, T7 p7);
	public delegate TRet ParamMethod<out TRet, in T1, in T2, in T3, in T4, in T5, in T6, in T7, in T8>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, T6 p6, T7 p7, T8 p8);

	public delegate void RaiseFunction(UserCommand Command);
	public delegate void SetObjectProperty(CRDiff diff, object obj, object value);

	public delegate ValidateResult ValidateMethod<in T>(T o);
	public delegate CompareResults<T> CompareMethod<T>(T firstObject, T secondObject);

	public delegate T FindEqualObject<T>(T searchObject, List<T> objectsList);
	public delegate bool IsLarger<T>(T firstObject, T secondObject);
	/// <summary>
	/// Inside BaseCommonLibrary the generic EqualityComparer&lt;T&gt; below hides
	/// System.Collections.Generic.EqualityComparer&lt;T&gt;, which is brought in by the using
	/// directive, so the framework class needs its full name here.
	/// </summary>
	public delegate bool EqualityComparer(object x, object y);
	public delegate bool EqualityComparer<T>(T x, T y);
	public delegate bool FilterMethod<T>(T item, Filter<T> filter);

	public delegate DateTime GetDateTimeMethod<T>(T item);
}
