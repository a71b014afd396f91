/*
 * Serializes objects to JSON two ways: ToJSON passes any object to Newtonsoft's JsonConvert, while
 * KeyValuePairJsonConverter plugs into System.Web's JavaScriptSerializer and maps objects to and
 * from string-keyed dictionaries through their public instance fields only. The two share no
 * state.
 */
using System.Web.Script.Serialization;
using System.Web;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using Newtonsoft.Json;

namespace GARTATRO
{
    /// <summary>
    /// Helper class for JSON serialization / deserialization
    /// </summary>
    public static class JSONHelper
    {
        /// <summary>
        /// No settings are passed, so the output follows JsonConvert's defaults.
        /// </summary>
        public static String ToJSON(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }

    /// <summary>
    /// JSON Converter for pair of values
    /// use as follows:
    /// JavaScriptSerializer serializer = new JavaScriptSerializer();
    /// serializer.RegisterConverters(new JavaScriptConverter[]{new KeyValuePairJsonConverter()});
    /// </summary>
    public class KeyValuePairJsonConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string,object> deserializedJSObjectDictionary, Type targetType, JavaScriptSerializer javaScriptSerializer)
        {
            // Needs a public parameterless constructor on targetType, or Activator throws.
            var instance = Activator.CreateInstance(targetType);
            var properties = targetType.GetFields(
                BindingFlags.Public | BindingFlags.Instance);

            foreach (var property in properties)
            {
                // Every public field needs a same-named key in the dictionary, or the indexer
                // throws KeyNotFoundException; a value of the wrong type makes SetValue throw
                // ArgumentException.
                property.SetValue(instance, deserializedJSObjectDictionary[property.Name]);
            }           
            
            return instance;
        }

        /// <summary>
        /// Emits the entries of a string-keyed dictionary; for other objects, emits only public
        /// instance fields and leaves properties out.
        /// </summary>
        public override IDictionary<string, object> Serialize(object objectToSerialize, JavaScriptSerializer javaScriptSerializer)
        {
            var sourceDictionary = objectToSerialize as IDictionary<string, object>;
            if (sourceDictionary != null)
            {
                // The new dictionary holds its own copy of the entries, so changing the result
                // leaves the source as it was.
                return new Dictionary<string, object>(sourceDictionary);
            }
            IDictionary<string,object> jsonDictionary = new Dictionary<string, object>();
            // A null objectToSerialize fails the cast above and throws NullReferenceException
            // here.
            var properties = objectToSerialize.GetType().GetFields(
                BindingFlags.Public | BindingFlags.Instance);
            foreach (var property in properties)
            {
                jsonDictionary.Add(
                    property.Name,
                    property.GetValue(objectToSerialize)
                );
            }
            return jsonDictionary;
        }

        public override IEnumerable<Type> SupportedTypes
        {
            get 
            {
                // Listing only Dictionary<string, object> means the serializer hands just that
                // type to this converter.
                return new ReadOnlyCollection<Type>(new Type[] { typeof(Dictionary<string, object>) });
            }
        }
    }
}
