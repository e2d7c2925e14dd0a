/*
 * Defines the client platform enum and the update-check request body, whose system and product
 * names are fixed and whose version is read from the injected IVersionConfig on each access.
 */
using System;

namespace ObleLin.Models.Request
{
    /// <summary>
    /// 客户端类型
    /// </summary>
    public enum Platform
    {
        Windows,
        Androiid
    }

    public class CheckUpdateModel
    {
        protected IVersionConfig _config = null;

        public CheckUpdateModel(IVersionConfig config)
        {
            _config = config;
        }

        public string SystemName { get { return "windows"; } }

        public string ProductName { get { return "ObleLin-windows-ZR"; } }

        public string VersionId { get { return _config.Version; } }
    }
}
