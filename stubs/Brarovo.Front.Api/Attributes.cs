// Stand-in for the Brarovo Front host's plug-in attributes.
namespace Brarovo.Front.Api.Attributes;

using System;

/// <summary>
/// The licence module that the host checks before it lets the plug-in register.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class PluginLicenseModuleIdAttribute : Attribute {
    public PluginLicenseModuleIdAttribute(int moduleId) {
    }
}
