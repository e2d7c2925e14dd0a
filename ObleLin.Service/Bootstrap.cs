using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ObleLin.Service
{
    public static class Bootstrap
    {
        public static void Initialize()
        {
            // Run once at startup: later JsonConvert calls without explicit settings write
            // camelCase names and "$type" entries. Read back, a "$type" may only name a model.
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings()
            {
                Formatting = Formatting.Indented,
                TypeNameHandling = TypeNameHandling.Objects,
                SerializationBinder = new ModelsOnlyBinder(),
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            };
        }

        /// <summary>
        /// Writes type names as the default binder does, but resolves only the non-generic types
        /// of ObleLin.Models, so JSON from outside cannot choose any other type to create.
        /// </summary>
        class ModelsOnlyBinder : DefaultSerializationBinder
        {
            static readonly string ModelsAssembly = typeof(Models.Response.SimpleResult).Assembly.GetName().Name;

            public override Type BindToType(string assemblyName, string typeName)
            {
                if (assemblyName != ModelsAssembly || typeName.Contains("["))
                    throw new JsonSerializationException(string.Format("Type '{0}, {1}' is not a model.", typeName, assemblyName));
                return base.BindToType(assemblyName, typeName);
            }
        }
    }
}
