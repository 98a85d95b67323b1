using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Assets.Scripts.AutomationServer {
    public static class AutomationObjectParser {

        static bool IsJsonPrimitive(object fieldVal) {
            return fieldVal.GetType().IsPrimitive || fieldVal is string;
        }

        /// <summary>
        /// Nulls and primitives pass through as they are; strings are checked before IEnumerable so
        /// they are not split into chars.
        /// </summary>
        static object SerializeValue(object fieldVal) {
            if (fieldVal == null) {
                return null;
            }

            if (IsJsonPrimitive(fieldVal)) { // possible primitives
                return fieldVal;
            }

            if (fieldVal is IEnumerable) { // If it is an IEnumerable, serialize the inner value
                IEnumerable objArr = fieldVal as IEnumerable;
                var serializedArr = new List<object>();

                foreach (var val in objArr) {
                    serializedArr.Add(SerializeValue(val));
                }

                return serializedArr;
            }

            return ToDictionary(fieldVal); // Otherwise this is an object
        }

        static IDictionary<string, object> ToDictionary(object x) {
            // Only public fields and properties are read, and nested objects are turned into
            // dictionaries recursively.
            IEnumerable<KeyValuePair<string, object>> fieldDictionary = x.GetType().GetFields().ToDictionary(f => f.Name, f => SerializeValue(f.GetValue(x)));
            IEnumerable<KeyValuePair<string, object>> propDictionary = x.GetType().GetProperties().ToDictionary(f => f.Name, f => SerializeValue(f.GetValue(x, null)));
            // If a field and a property share a name, ToDictionary throws on the duplicate key.
            return fieldDictionary.Concat(propDictionary).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        public static IDictionary<string, object> ToJsonDictionary(object x) {
            return ToDictionary(x);
        }

        /// <summary>
        /// Makes one element for the list's first generic argument, which needs a parameterless
        /// constructor.
        /// </summary>
        static object CreateListObject(Type listType) {
            var generic = listType.GetGenericArguments().First();

            // Special case for string since Activator cannot create an empty string
            if (generic == typeof(string)) {
                return string.Empty;
            }

            return Activator.CreateInstance(generic);
        }

        static void ParseList(IList list, Type listType, object jsonVal) {
            IList jsonList = jsonVal as IList;

            if (jsonList != null) {
                foreach (var var in jsonList) {

                    var obj = CreateListObject(listType);

                    if (var is IDictionary<string, object>) {// Is Object
                        SetObjectFieldsFromJsonDictionary(obj, var as IDictionary<string, object>);
                    } else if (var is IList) { // Is Nested List
                        IList jsonNested = var as IList;
                        IList objNested = obj as IList;
                        ParseList(objNested, listType.GetGenericArguments().First(), jsonNested);
                    } else { // Is List of primitive values
                        // Primitive elements replace the placeholder element with a converted
                        // value.
                        obj = Convert.ChangeType(var, listType.GetGenericArguments().First());
                    }

                    list.Add(obj);

                }
            }
        }

        /// <summary>
        /// Public fields and settable properties are set; keys with no matching member are ignored.
        /// </summary>
        public static void SetObjectFieldsFromJsonDictionary(object obj, IDictionary<string, object> jsonDictionary) {
            var fields = obj.GetType().GetFields().Select(f => new { f.Name, FieldType = f.FieldType, GetValue = (Func<object, object>)f.GetValue, SetValue = (Action<object, object>)f.SetValue })
                .Concat(obj.GetType().GetProperties().Where(p => p.CanWrite).Select(p => new { p.Name, FieldType = p.PropertyType, GetValue = (Func<object, object>)p.GetValue, SetValue = (Action<object, object>)p.SetValue }));

            foreach (var field in fields) {
                if (jsonDictionary.ContainsKey(field.Name)) {
                    var jsonVal = jsonDictionary[field.Name];

                    if (jsonVal is IDictionary<string, object>) { // Is Object

                        // We need to make sure the field is not null, if it is, create a new instance of that field
                        if (field.GetValue(obj) == null) {
                            // Nested objects are filled in place, creating them first when they
                            // are null.
                            field.SetValue(obj, Activator.CreateInstance(field.FieldType));
                        }

                        SetObjectFieldsFromJsonDictionary(field.GetValue(obj), jsonVal as IDictionary<string, object>);

                    } else if (jsonVal is IList) { // Is List, create a list to hold our deserialized values
                        // The field type must be a list with a parameterless constructor; the
                        // whole list is replaced, not appended to.
                        IList validList = Activator.CreateInstance(field.FieldType) as IList;

                        ParseList(validList, field.FieldType, jsonVal);

                        // Since we are coming from a list, there is no FieldType that we could convert, so we set the value
                        field.SetValue(obj, validList);
                    } else { // Is variable
                        Type fieldType = field.FieldType;

                        // If the types differ, use Convert.ChangeType, otherwise just use setValue
                        // We have this in both places so we can check for List.First() in the List parsing as well
                        if (jsonVal == null || jsonVal.GetType() == fieldType) {
                            field.SetValue(obj, jsonVal);
                        } else {
                            // Numbers parsed from JSON may arrive as a different numeric type,
                            // such as long or double, so they are converted to the field type; an
                            // enum takes its name or number.
                            field.SetValue(obj, fieldType.IsEnum ? Enum.Parse(fieldType, jsonVal.ToString()) : Convert.ChangeType(jsonVal, fieldType));
                        }
                    }

                }
            }
        }
    }
}
