// Stand-in for the host program, its plug-in API and context. Arguments: PLUGIN_DLL ENTRY_CLASS GROUPS_FILE.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Disposables;

namespace Resto.Front.Api;

public interface IFrontPlugin : IDisposable
{
}

public static class Program
{
    public static void Main(string[] args)
    {
        PushMessageApi.Start(
            Environment.GetEnvironmentVariable("PUSHWOOSH_URL"),
            Environment.GetEnvironmentVariable("PUSHWOOSH_APPLICATION"),
            Environment.GetEnvironmentVariable("PUSHWOOSH_TOKEN"));
        PluginContext.GroupsFile = args[2];
        var plugin = (IFrontPlugin)Activator.CreateInstanceFrom(args[0], args[1]).Unwrap();
        Console.WriteLine("Plugins menu: " + string.Join(", ", PluginContext.PluginsMenu.Keys));
        Console.ReadLine();
        plugin.Dispose();
    }
}

public static class PluginContext
{
    public static string GroupsFile { get; set; }

    public static Dictionary<string, Action> PluginsMenu { get; } = new();

    public static string[] GetProductGroups() => File.ReadAllLines(GroupsFile);

    public static void Print(string document) => Console.WriteLine(document);

    public static IDisposable AddButtonToPluginsMenu(string caption, Action callback)
    {
        PluginsMenu.Add(caption, callback);
        return Disposable.Create(() => PluginsMenu.Remove(caption));
    }
}
