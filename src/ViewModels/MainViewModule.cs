/*
 * Backs the calculator tab: it shows the days, hours and minutes since the last stored session and
 * records a new session on command. The constructor shows the elapsed time at once and then
 * refreshes it every second through a device timer. Record refreshes it right after storing, so
 * the counter drops to zero on a tap.
 */
using System;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MasturbationCalculator.ViewModels
{
    public class MainViewModule : BaseViewModule
    {
        TimeSpan timeSince;

        public MainViewModule()
        {
            MasturbatedCommand = new Command(Record);
            ShowTimeSince();
            // Returning true keeps the timer running for as long as the app lives.
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                ShowTimeSince();
                return true;
            });
        }

        /// <summary>
        /// These are components of the span, not totals: 26 hours shows as 1 day and 2 hours.
        /// </summary>
        public int Days => timeSince.Days;

        public int Hours => timeSince.Hours;

        public int Minutes => timeSince.Minutes;

        public ICommand MasturbatedCommand { get; }

        // Records a session at this moment: one more in the total, the time since the last session kept when it
        // is the longest, the moment in the history, and each achievement it reaches completed at that moment.
        void Record()
        {
            var now = DateTime.Now;
            var lastTime = Preferences.Get("LastTime", DateTime.MinValue);
            var total = Preferences.Get("Total", 0) + 1;
            var longest = TimeSpan.FromTicks(Preferences.Get("Longest", TimeSpan.Zero.Ticks));
            // With no stored LastTime this is the first session, so no gap is measured. For
            // example, a 2-hour gap beats a stored 1 hour and becomes the longest.
            if (lastTime != DateTime.MinValue && now - lastTime > longest)
                longest = now - lastTime;

            Preferences.Set("Total", total);
            Preferences.Set("LastTime", now);
            Preferences.Set("Longest", longest.Ticks);
            Preferences.Set("History", Preferences.Get("History", string.Empty) + now.ToBinary() + ";");
            // Achievements are read back from storage, so one completed earlier keeps its first
            // moment.
            foreach (var achievement in AchievementsViewModule.Load())
            {
                if (!achievement.Completed && total >= achievement.Sessions && longest >= achievement.Withheld)
                    Preferences.Set(achievement.Key, now);
            }

            ShowTimeSince();
        }

        void ShowTimeSince()
        {
            var lastTime = Preferences.Get("LastTime", DateTime.MinValue);
            timeSince = lastTime == DateTime.MinValue ? TimeSpan.Zero : DateTime.Now - lastTime;
            OnPropertyChanged(nameof(Days));
            OnPropertyChanged(nameof(Hours));
            OnPropertyChanged(nameof(Minutes));
        }
    }
}
