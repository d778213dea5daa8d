/*
 * Wraps DataContractJsonSerializer to turn objects into JSON text or streams and back. Known types
 * registered through AddKnownType apply only to the Serialize overload that returns a string,
 * which also suppresses and strips type hints. The stream overload and all Deserialize overloads
 * create plain serializers without those settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace ALNEVEX.Core.Helpers
{
    public class JsonSerializer
    {
        /// <summary>
        /// Lazy creates the list on first access, whether that comes through AddKnownType or
        /// Serialize; a type must be added before Serialize runs to be included.
        /// </summary>
        private Lazy<List<Type>> types = new Lazy<List<Type>>();

        public void AddKnownType<T>()
        {
            types.Value.Add(typeof(T));
        }

        public string Serialize<T>(T obj)
        {
            string retVal;
            using (var ms = new MemoryStream())
            {
                using (var sr = new StreamReader(ms))
                {
                    var settings = new DataContractJsonSerializerSettings{
                            KnownTypes = types.Value,
                            EmitTypeInformation = EmitTypeInformation.Never,
                            MaxItemsInObjectGraph = int.MaxValue,
                            RootName = "root"
                        };

                    // The serializer is built for obj's runtime type rather than T, so a derived
                    // object is written with all its members; obj must not be null.
                    var ser = new DataContractJsonSerializer(obj.GetType(), settings);

                    ser.WriteObject(ms, obj);
                    // Rewinding is needed because WriteObject leaves the position at the end,
                    // where the reader would find nothing.
                    ms.Position = 0;
                    retVal = sr.ReadToEnd();
                    // Any __type pairs still present in the text are removed here.
                    retVal = retVal.StripTypeInformation();
                }
            }
            return retVal;
        }

        public void Serialize<T>(T obj, Stream stream)
        {
            var ser = new DataContractJsonSerializer(obj.GetType());
            ser.WriteObject(stream, obj);
        }

        public T Deserialize<T>(string data)
        {
            return (T)Deserialize(data, typeof(T));
        }

        public T Deserialize<T>(Stream stream) where T : class
        {
            var ser = new DataContractJsonSerializer(typeof(T));
            // The as cast yields null instead of throwing when the result is not a T.
            return ser.ReadObject(stream) as T;
        }

        public object Deserialize(string data, Type type)
        {
            object retVal;
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(data)))
            {
                var ser = new DataContractJsonSerializer(type);
                retVal = ser.ReadObject(ms);
            }


            return retVal;
        }
    }
}
