/*
 * JSON converter that builds a T by hand. It loads the object, creates T through its parameterless
 * constructor and copies in each writable public property whose name appears as a key, so no
 * Required settings are checked.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Melrotix.Carbonscape.Common
{
    public class IgnoreRequiredPropertiesConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var jsonObject = JObject.Load(reader);
            var instance = Activator.CreateInstance<T>();

            // Keys are matched by the C# property name, so JSON names set through attributes are
            // not used. Absent keys leave whatever T's constructor set.
            foreach (var property in typeof(T).GetProperties())
            {
                if (property.CanWrite && jsonObject[property.Name] != null)
                {
                    var value = jsonObject[property.Name].ToObject(property.PropertyType, serializer);
                    property.SetValue(instance, value);
                }
            }

            return instance;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException("Custom converter does not support writing JSON.");
        }
    }
}
