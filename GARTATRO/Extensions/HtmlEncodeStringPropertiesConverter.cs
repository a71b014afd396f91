/*
 * Newtonsoft.Json converter that HTML-encodes string values as they are written, so a < b is
 * output as a &lt; b. It applies only to the string type and throws if used for reading.
 */
using System;
using Newtonsoft.Json;
using System.Web;

namespace GARTATRO.Extensions
{
    public class HtmlEncodeStringPropertiesConverter : JsonConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException("Reading is not supported by this converter.");
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(HttpUtility.HtmlEncode(value.ToString()));
        }
    }
}
