/*
 * Reads the program's settings from the appSettings section of the application configuration file
 * through one shared Config object. Each property reads its value again every time it is asked
 * for, so only the object itself is kept.
 */
using System.Configuration;

namespace ObleLin.Service
{
    public class Config : Models.IVersionConfig
    {
        private static Config config;
        /// <summary>
        /// Created on the first call and returned on every later one.
        /// </summary>
        public static Config GetInstance()
        {
            if (config == null)
            {
                config = new Config();
            }
            return config;
        }

        /// <summary>
        /// A missing, empty or non-integer value gives 0; for example "abc" gives 0 and "42" gives
        /// 42.
        /// </summary>
        private int GetConfigInt(string propertyName = null)
        {
            var value = ConfigurationManager.AppSettings[propertyName];
            // lets see if the value is int
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            int extractValue;
            if (int.TryParse(value, out extractValue))
            {
                return extractValue;
            }
            return 0;
        }

        public SDKKey SDKKey
        {
            get
            {
                return new SDKKey
                {
                    kSDKKey = ConfigurationManager.AppSettings["kSDKKey"],
                    kSDKSecret = ConfigurationManager.AppSettings["kSDKSecret"]
                };
            }
        }
        

        public string SupportUrl
        {
            get
            {
                return ConfigurationManager.AppSettings["SupportUrl"];
            }
        }

        /// <summary>
        /// Always 0; this value is not read from configuration.
        /// </summary>
        public int LanguageId
        {
            get
            {
                return 0;
            }
        }

        public string APIBaseUrl
        {
            get
            {
                var apiBaseUrl = ConfigurationManager.AppSettings["APIBaseUrl"];
                if (string.IsNullOrEmpty(apiBaseUrl))
                {
                    return "";
                }
                if (apiBaseUrl.StartsWith("http"))
                {
                    return apiBaseUrl;
                }
                return string.Format("http://{0}", apiBaseUrl);
            }
        }

        public string Version
        {
            get
            {
                return ConfigurationManager.AppSettings["Version"];
            }
        }
    }

    public struct SDKKey
    {
        public string kSDKKey { get; set; }
        public string kSDKSecret { get; set; }
    }

}
