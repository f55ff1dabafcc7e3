// Stand-in for the fastJSON library (no registry serves it): only the members the code calls,
// handing the work on to Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace fastJSON
{
    /// <summary>
    /// Turns objects into JSON text and back.
    /// </summary>
    public class JSON
    {
        #region members
        private static readonly JSON m_instance = new JSON();
        #endregion

        private JSON()
        {
        }

        /// <summary>
        /// The one converter of the process.
        /// </summary>
        public static JSON Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Writes an object as JSON; with <paramref name="writeTypes"/> each object also names its .NET type.
        /// </summary>
        public string ToJSON(object obj, bool writeTypes)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.TypeNameHandling = writeTypes ? TypeNameHandling.Objects : TypeNameHandling.None;
            return JsonConvert.SerializeObject(obj, settings);
        }

        /// <summary>
        /// Reads JSON text: an object gives a Dictionary&lt;string, object&gt;, an array an ArrayList, a value itself.
        /// Empty text gives null.
        /// </summary>
        public object Parse(string json)
        {
            JToken token = ReadToken(json);
            return token == null ? null : ToPlain(token);
        }

        /// <summary>
        /// Reads JSON text as <paramref name="type"/>: an object gives an instance, an array an ArrayList of instances.
        /// Empty text gives null.
        /// </summary>
        public object ToObject(string json, Type type)
        {
            JToken token = ReadToken(json);
            if (token == null)
            {
                return null;
            }
            if (token.Type == JTokenType.Array)
            {
                ArrayList list = new ArrayList();
                foreach (JToken item in (JArray)token)
                {
                    list.Add(item.ToObject(type));
                }
                return list;
            }
            return token.ToObject(type);
        }

        private static JToken ReadToken(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                return JToken.ReadFrom(reader);
            }
        }

        private static object ToPlain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    Dictionary<string, object> dictionary = new Dictionary<string, object>();
                    foreach (JProperty property in ((JObject)token).Properties())
                    {
                        dictionary[property.Name] = ToPlain(property.Value);
                    }
                    return dictionary;
                case JTokenType.Array:
                    ArrayList list = new ArrayList();
                    foreach (JToken item in (JArray)token)
                    {
                        list.Add(ToPlain(item));
                    }
                    return list;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
