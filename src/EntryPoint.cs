/*
 * Defines the plugin entry class on EntryPointWpfV8, typed with FrontPlugin and
 * GeneralConstantsService and tagged with a license module id. Container pre-building is left to
 * the base class.
 */
using Autofac;
using Plugin.App.Extensions;
using Plugin.App.Services;
using Plugin.Sdk;
using Resto.Front.Api.Attributes;
using Serilog;

namespace Plugin
{
    [PluginLicenseModuleId(21016318)]
    public sealed class EntryPoint : EntryPointWpfV8<FrontPlugin, GeneralConstantsService>
    {
        /// <inheritdoc />
        protected override LoggerConfiguration GetLoggerConfiguration()
        {
            // No sinks or minimum level are set on this logger configuration.
            return new LoggerConfiguration();
        }
        
        public override ContainerBuilder PreBuild(ContainerBuilder builder, System.Reflection.Assembly assembly)
        {
            return base.PreBuild(builder, assembly);
        }
    }
}
