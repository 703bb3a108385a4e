/*
 * Extension that turns an int count into a TimeSpan of that many minutes.
 */
using System;

namespace Plugin.App.Extensions
{
    public static class IntExtensions
    {
        public static TimeSpan ToMinutes(this int minutes) => TimeSpan.FromMinutes(minutes);
    }
}
