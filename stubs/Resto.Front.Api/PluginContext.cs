// Stand-in for the host's plug-in context: groups from a text file, the console as printer.
using System;
using System.IO;

namespace Resto.Front.Api;

public static class PluginContext
{
    public static string GroupsFile { get; set; }

    public static string[] GetProductGroups() => File.ReadAllLines(GroupsFile);

    public static void Print(string document) => Console.WriteLine(document);
}
