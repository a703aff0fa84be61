// Stand-in for Xamarin.Essentials' AppInfo: there is no phone settings screen here, so it says on the console that it opened.
using System;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static void ShowSettingsUI() => Console.WriteLine("The app's settings opened.");
    }
}
