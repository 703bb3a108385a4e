/*
 * Gives the config file path, ServeSticker/config.json under the user's application data folder,
 * and the push application code and token. The code and token are read from environment variables
 * once, when the instance is built, and are null if a variable is unset.
 */
using System;
using System.IO;

namespace Plugin.App.Services
{
    public class GeneralConstantsService
    {
        public string ConfigPath { get; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ServeSticker", "config.json");

        public string PushWooshApplication { get; } = Environment.GetEnvironmentVariable("PUSHWOOSH_APPLICATION");

        public string PushWooshToken { get; } = Environment.GetEnvironmentVariable("PUSHWOOSH_TOKEN");
    }
}
