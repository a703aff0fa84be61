// Stand-in for Xamarin.Essentials' Preferences, whose served package throws off the phone: keeps each value as a line
// "key=value" in a file in the user's local application data, so values outlive a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "MasturbationCalculator.preferences");

        public static string Get(string key, string defaultValue) => Read().TryGetValue(key, out var value) ? value : defaultValue;

        public static int Get(string key, int defaultValue) => (int)Get(key, (long)defaultValue);

        public static long Get(string key, long defaultValue) => long.Parse(Get(key, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);

        public static DateTime Get(string key, DateTime defaultValue) => DateTime.FromBinary(Get(key, defaultValue.ToBinary()));

        /// <summary>
        /// A null value is written as an empty entry and then read back as an empty string, whereas
        /// Xamarin.Essentials removes the key when the value is null.
        /// </summary>
        public static void Set(string key, string value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void Set(string key, int value) => Set(key, (long)value);

        public static void Set(string key, long value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void Set(string key, DateTime value) => Set(key, value.ToBinary());

        static Dictionary<string, string> Read() => File.Exists(FilePath)
            ? File.ReadLines(FilePath).Select(line => line.Split(new[] { '=' }, 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();
    }
}
