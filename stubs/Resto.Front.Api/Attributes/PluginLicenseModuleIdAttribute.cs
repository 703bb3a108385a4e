// Stand-in for the host's licence module attribute; the host stand-in checks no licence.
using System;

namespace Resto.Front.Api.Attributes;

public sealed class PluginLicenseModuleIdAttribute : Attribute
{
    public PluginLicenseModuleIdAttribute(int moduleId)
    {
    }
}
