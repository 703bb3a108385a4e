/*
 * Prints the given text through the host context, followed by a line with the current local date
 * and time in day.month.year hours:minutes form.
 */
using System;
using Plugin.App.Interfaces;
using Resto.Front.Api;

namespace Plugin.App.Services
{
    public class StickPrinterService : IStickPrinterService
    {
        public void Print(string text) => PluginContext.Print($"{text}\n{DateTime.Now:dd.MM.yyyy HH:mm}");
    }
}
