using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ObleLin.Service
{
    public static class Bootstrap
    {
        public static void Initialize()
        {
            // Run once at startup: later JsonConvert calls without explicit settings write
            // camelCase names and "$type" entries.
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings()
            {
                Formatting = Formatting.Indented,
                TypeNameHandling = TypeNameHandling.Objects,
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            };
        }
    }
}
