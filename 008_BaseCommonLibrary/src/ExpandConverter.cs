/*
 * Expandable converter that builds the child property list a property grid shows for a nested
 * object. GetProperties takes the object's browsable properties, optionally narrowed to the names
 * an ISelectProperties object returns. Before each property is shown, settings from its attributes
 * are pushed into that property's own converter or folder editor. The properties are then ordered
 * either by the object's own name list or by their OrderAttribute values, using
 * PropertyDescriptorCollection.Sort.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BaseCommonLibrary
{
        public class ExpandConverter : ExpandableObjectConverter
        {
                private static string _prefixString = "абвгдеёжзийклмнопрстуфхцчшщыъьэюяabcdefghijklmnopqrstuvwxyz";

                /// <summary>
                /// Позволяет редактировать свойства данного конкретного объекта как единого целого.
                /// </summary>
                /// <param name="context">Контекст используемого объекта.</param>
                /// <returns>True, если GetPropertiesSupported должен быть вызван для поиска свойств используемого объекта; иначе - false.</returns>
                public override bool GetPropertiesSupported(ITypeDescriptorContext context)
                {
                        return true;
                }


                public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
                {
                        // Properties come from the value's runtime type, filtered by the
                        // attributes the grid passes.
                        PropertyDescriptorCollection original = TypeDescriptor.GetProperties(value, attributes);
                        // The result starts empty and is not read-only (false), so Add works in
                        // the loop below.
                        PropertyDescriptorCollection New = new PropertyDescriptorCollection(new PropertyDescriptor[] { }, false);

                        List<string> selectedProperties = null;
                        // An ISelectProperties object may name which of its properties to show.
                        if (value is ISelectProperties)
                                selectedProperties = (value as ISelectProperties).GetProperties();

                        // An empty selection list is treated like no list at all, so an object
                        // returning zero names shows every browsable property rather than none.
                        if (!ReferenceEquals(null, selectedProperties) && selectedProperties.Count == 0)
                                selectedProperties = null;


                        List<OrderPair> orders = new List<OrderPair>();
                        foreach (PropertyDescriptor pd in original)
                        {
                                // Non-browsable properties are dropped even when the selection
                                // list names them.
                                if (pd.IsBrowsable)
                                {
                                        // With a selection of {"B", "A"}, a property C is skipped
                                        // while A and B go on.
                                        if (ReferenceEquals(null, selectedProperties) || selectedProperties.Contains(pd.Name))
                                        {

                                                Attribute attribute;
                                                // Each attribute check also requires the converter's
                                                // exact type, because GetType() is compared with ==
                                                // and a subclass does not match. The instance
                                                // returned by pd.Converter is changed in place.
                                                attribute = pd.Attributes[typeof(CollectionTypeAttribute)];
                                                if (!ReferenceEquals(null, attribute) && pd.Converter.GetType() == typeof(CollectionTypeConverter))
                                                        ((CollectionTypeConverter)pd.Converter).ShowText = ((CollectionTypeAttribute)attribute).ShowText;

                                                // The attribute's true and false texts replace the
                                                // converter's own.
                                                attribute = pd.Attributes[typeof(BooleanTypeAttribute)];
                                                if (!ReferenceEquals(null, attribute) && pd.Converter.GetType() == typeof(BooleanTypeConverter))
                                                {
                                                        BooleanTypeAttribute bta = (BooleanTypeAttribute)attribute;
                                                        ((BooleanTypeConverter)pd.Converter).True = bta.True;
                                                        ((BooleanTypeConverter)pd.Converter).False = bta.False;
                                                }

                                                // The format string is copied only for a
                                                // DoubleTypeConverter.
                                                attribute = pd.Attributes[typeof(FormatStringAttribute)];
                                                if (!ReferenceEquals(null, attribute) && pd.Converter.GetType() == typeof(DoubleTypeConverter))
                                                        ((DoubleTypeConverter)pd.Converter).FormatString = ((FormatStringAttribute)attribute).FormatString;

                                                // Standard values are stored as objects in the
                                                // attribute. For typed converters each element goes
                                                // through System.Convert, so
                                                // [StandardValuesType(true, 1, 2, 3)] on an Int32
                                                // property yields the int list {1, 2, 3}. An element
                                                // Convert cannot handle, such as "ab" for a char,
                                                // throws here.
                                                attribute = pd.Attributes[typeof(StandardValuesTypeAttribute)];
                                                if (!ReferenceEquals(null, attribute))
                                                {
                                                        StandardValuesTypeAttribute svta = (StandardValuesTypeAttribute)attribute;
                                                        if (pd.Converter.GetType() == typeof(StandardValuesTypeConverter))
                                                        {
                                                                ((StandardValuesTypeConverter)(pd.Converter)).Exclusive = svta.Exclusive;
                                                                ((StandardValuesTypeConverter)(pd.Converter)).StandardValues = svta.StandardValues;
                                                        }
                                                        else if (pd.Converter.GetType() == typeof(CharStandardValuesTypeConverter))
                                                        {
                                                                ((CharStandardValuesTypeConverter)(pd.Converter)).Exclusive = svta.Exclusive;
                                                                ((CharStandardValuesTypeConverter)(pd.Converter)).StandardValues = svta.StandardValues.ConvertAll(Convert.ToChar);
                                                        }
                                                        else if (pd.Converter.GetType() == typeof(Int16StandardValuesTypeConverter))
                                                        {
                                                                ((Int16StandardValuesTypeConverter)(pd.Converter)).Exclusive = svta.Exclusive;
                                                                ((Int16StandardValuesTypeConverter)(pd.Converter)).StandardValues = svta.StandardValues.ConvertAll(Convert.ToInt16);
                                                        }
                                                        else if (pd.Converter.GetType() == typeof(Int32StandardValuesTypeConverter))
                                                        {
                                                                ((Int32StandardValuesTypeConverter)(pd.Converter)).Exclusive = svta.Exclusive;
                                                                ((Int32StandardValuesTypeConverter)(pd.Converter)).StandardValues = svta.StandardValues.ConvertAll(Convert.ToInt32);
                                                        }
                                                        else if (pd.Converter.GetType() == typeof(Int64StandardValuesTypeConverter))
                                                        {
                                                                ((Int64StandardValuesTypeConverter)(pd.Converter)).Exclusive = svta.Exclusive;
                                                                ((Int64StandardValuesTypeConverter)(pd.Converter)).StandardValues = svta.StandardValues.ConvertAll(Convert.ToInt64);
                                                        }

                                                }

                                                attribute = pd.Attributes[typeof(ChooseFolderAttribute)];
                                                if (!ReferenceEquals(null, attribute))
                                                {
                                                        // The editor is fetched as a UITypeEditor and cast
                                                        // to ChooseFolderEditor. A property without an
                                                        // editor is skipped.
                                                        ChooseFolderEditor editor = (ChooseFolderEditor)pd.GetEditor(typeof(System.Drawing.Design.UITypeEditor));
                                                        if (!ReferenceEquals(null, editor))
                                                        {
                                                                ChooseFolderAttribute cfa = (ChooseFolderAttribute)attribute;
                                                                editor.Description = cfa.Description;
                                                                editor.StartLocation = cfa.StartLocation;
                                                                editor.Style = cfa.Style;
                                                        }
                                                }

                                                // Every property that passed the filters is added,
                                                // whether or not any attribute above matched.
                                                New.Add(pd);
                                                attribute = pd.Attributes[typeof(OrderAttribute)];
                                                // A property without OrderAttribute gets order 0, so
                                                // all unmarked properties share that value.
                                                orders.Add(new OrderPair(pd.Name, ReferenceEquals(null, attribute) ? 0 : ((OrderAttribute)attribute).Order));
                                        }
                                }
                        }

                        string[] orderArray;
                        // The selection list dictates the order only when it is non-null after the
                        // empty-list rule and the object's ListDetermineOrder is true.
                        if (value is ISelectProperties && !ReferenceEquals(null, selectedProperties) && (value as ISelectProperties).ListDetermineOrder)
                        {
                                orderArray = selectedProperties.ToArray();
                        }
                        else
                        {
                                // Otherwise the pairs are sorted by OrderPair's own comparison,
                                // and only their names are kept for the sort below.
                                orders.Sort();
                                orderArray = orders.ConvertAll(pop => pop.Name).ToArray();
                        }
                        // Sort returns a new collection, with names in orderArray first in that
                        // order and the rest after in the default order. For example, a selection
                        // {"B", "A"} with ListDetermineOrder gives B before A.
                        New = New.Sort(orderArray);
                        return New;
                }//public override PropertyDescriptorCollection GetProperties(
        }//public class ExpandConverter : ExpandableObjectConverter
}//namespace BaseCommonLibrary
