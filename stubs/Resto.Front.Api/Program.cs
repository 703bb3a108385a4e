// Stand-in for the host program. Arguments: PLUGIN_DLL ENTRY_CLASS GROUPS_FILE.
using System;

namespace Resto.Front.Api;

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
        Console.WriteLine("Plug-in started. Press Enter to stop it.");
        Console.ReadLine();
        plugin.Dispose();
    }
}
