// Stand-in for the maker's SDK: the entry point that builds, runs and stops the plug-in.
using System.Reactive.Disposables;
using System.Reflection;
using Autofac;
using Plugin.Sdk.Interfaces;
using Serilog;

namespace Plugin.Sdk;

public abstract class EntryPointWpfV8<TPlugin, TConstants> : Resto.Front.Api.IFrontPlugin
    where TPlugin : IFrontPlugin, new()
{
    private readonly TPlugin plugin = new();
    private readonly CompositeDisposable subscription = new();
    private readonly IContainer container;

    protected EntryPointWpfV8()
    {
        var builder = PreBuild(new ContainerBuilder(), GetType().Assembly);
        plugin.Configuration(builder);
        container = builder.Build();
        var configuration = GetLoggerConfiguration();
        foreach (var tag in plugin.GetTags(container))
        {
            configuration.Enrich.WithProperty(tag.Key, tag.Value);
        }

        Log.Logger = configuration.CreateLogger();
        plugin.Run(container, subscription);
    }

    protected abstract LoggerConfiguration GetLoggerConfiguration();

    public virtual ContainerBuilder PreBuild(ContainerBuilder builder, Assembly assembly)
    {
        builder.RegisterType<TConstants>().SingleInstance();
        return builder;
    }

    public void Dispose()
    {
        plugin.Stop(container);
        subscription.Dispose();
        container.Dispose();
    }
}
