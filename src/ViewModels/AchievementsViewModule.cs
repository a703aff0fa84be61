/*
 * Builds the achievement list for the achievements tab and fills each entry's completion moment
 * from stored preferences. The calculator calls the same Load after each session to test which
 * achievements that session reaches.
 */
using System;
using System.Collections.Generic;
using MasturbationCalculator.Models;
using Xamarin.Essentials;

namespace MasturbationCalculator.ViewModels
{
    public class AchievementsViewModule : BaseViewModule
    {
        /// <summary>
        /// Filled once, when this view model is constructed, and this class never reloads it.
        /// </summary>
        public List<Achievement> Achievements { get; } = Load();

        // The four achievements, each with the moment stored for it when a session completed it.
        public static List<Achievement> Load()
        {
            var achievements = new List<Achievement>
            {
                new Achievement { Title = "First time", Subtitle = "Record your first session.", Sessions = 1 },
                new Achievement { Title = "Regular", Subtitle = "Record 10 sessions.", Sessions = 10 },
                new Achievement { Title = "One day", Subtitle = "Withhold for a day between two sessions.", Withheld = TimeSpan.FromDays(1) },
                new Achievement { Title = "One week", Subtitle = "Withhold for a week between two sessions.", Withheld = TimeSpan.FromDays(7) },
            };
            // An achievement never completed has nothing stored under its key, so it gets
            // DateTime.MinValue.
            achievements.ForEach(achievement => achievement.CompletedDate = Preferences.Get(achievement.Key, DateTime.MinValue));
            return achievements;
        }
    }
}
