/*
 * Writes the given key/value pairs as appSettings into a temporary configuration file and opens an
 * AppDomain that uses it, so code running there reads them through ConfigurationManager. Create
 * builds an object inside that domain and returns a proxy to it, and Dispose unloads the domain
 * and deletes the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ObleLin.Tests.Helpers
{
    /// <summary>
    /// An AppDomain whose configuration file holds the given appSettings, so that code reading
    /// ConfigurationManager sees them as the program sees its own App.config.
    /// </summary>
    public sealed class ConfiguredDomain : IDisposable
    {
        readonly AppDomain domain;
        readonly string configFile = Path.GetTempFileName();

        /// <summary>
        /// Arguments alternate key and value: ("APIBaseUrl", "x") gives one add element, and a
        /// trailing key without a value is dropped by the integer division.
        /// </summary>
        public ConfiguredDomain(params string[] keyValues)
        {
            var settings = Enumerable.Range(0, keyValues.Length / 2)
                .Select(i => new XElement("add", new XAttribute("key", keyValues[2 * i]), new XAttribute("value", keyValues[2 * i + 1])));
            new XElement("configuration", new XElement("appSettings", settings)).Save(configFile);
            // The new domain shares the test directory as its base so it loads the same
            // assemblies; a GUID name keeps each domain's name distinct.
            domain = AppDomain.CreateDomain(Guid.NewGuid().ToString(), null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configFile
            });
        }

        public T Create<T>() where T : MarshalByRefObject
        {
            // Because T is a MarshalByRefObject, calls on the returned object cross into the other
            // domain instead of running on a copy here.
            return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
            File.Delete(configFile);
        }
    }
}
