/*
 * Supplies the client's version string, which the update-check request sends as VersionId.
 */
using System;

namespace ObleLin.Models
{
    public interface IVersionConfig
    {
        string Version { get; }
    }
}
