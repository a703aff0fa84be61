/*
 * Runs the app end to end on the host screen, checking the printed page, the current page type and
 * the stored values. Each test points the data folder at a fresh temporary directory, so stored
 * preferences start empty; on Linux, LocalApplicationData follows XDG_DATA_HOME. Each test then
 * types lines as a user would. Show draws before each input, so the screen has collected the
 * buttons and list it matches the input against, and draws once more for the result. Wait moves
 * the stored last session back in time instead of sleeping, so it needs a session stored first,
 * since subtracting from DateTime.MinValue throws.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using MasturbationCalculator.ViewModels;
using MasturbationCalculator.Views;
using Xamarin.Essentials;
using Xunit;

namespace MasturbationCalculator.Tests
{
    // Each test starts the app on the host's screen and uses it as a user does, with stored preferences of its own.
    public class AppTests
    {
        readonly Screen screen;

        public AppTests()
        {
            // Must be set before the Screen starts the app, because view models read preferences
            // as they are built.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
            screen = new Screen();
        }

        static TimeSpan Longest => TimeSpan.FromTicks(Preferences.Get("Longest", 0L));

        // As if the last session was that long ago.
        static void Wait(TimeSpan time) => Preferences.Set("LastTime", Preferences.Get("LastTime", DateTime.MinValue) - time);

        string Show(params string[] lines)
        {
            foreach (var line in lines)
            {
                // Drawing first also delivers queued timer ticks and Appearing events before the
                // input is matched.
                screen.Draw();
                screen.Input(line);
            }

            return screen.Draw();
        }

        [Fact]
        public void StartsOnTheThreeTabsEachWithSettingsAndHelp()
        {
            Assert.IsType<MainPage>(screen.Page);
            foreach (var (tab, page) in new[] { ("Statistics", typeof(StatisticsPage)), ("Achievements", typeof(AchievementsPage)), ("Calculator", typeof(MainPage)) })
            {
                Assert.Contains("Toolbar: [Settings] [Help]", Show(tab));
                Assert.IsType(page, screen.Page);
            }
        }

        [Fact]
        public void RecordsEachSessionAndCountsTheTimeSince()
        {
            var main = (MainViewModule)screen.Page.BindingContext;
            Show("I JUST PLAYED!");
            Assert.Equal(TimeSpan.Zero, Longest);
            Wait(TimeSpan.FromHours(2));
            // Waits over a second so the one-second timer has queued a refresh, which the next
            // Show delivers.
            System.Threading.Thread.Sleep(1100);
            Show();
            Assert.Equal((0, 2, 0), (main.Days, main.Hours, main.Minutes));

            var tapped = DateTime.Now;
            Show("I JUST PLAYED!");
            Assert.Equal(2, Preferences.Get("Total", 0));
            // The upper bound allows for the time the test takes between the two taps.
            Assert.InRange(Longest, TimeSpan.FromHours(2), TimeSpan.FromHours(2.01));
            Assert.InRange(Preferences.Get("LastTime", DateTime.MinValue), tapped, DateTime.Now);
            Assert.Equal((0, 0, 0), (main.Days, main.Hours, main.Minutes));
        }

        [Fact]
        public void AShorterTimeWithheldKeepsTheLonger()
        {
            Show("I JUST PLAYED!");
            // Overwrites the longest after the first session, so the next one-hour gap is shorter
            // than it.
            Preferences.Set("Longest", TimeSpan.FromHours(3).Ticks);
            Wait(TimeSpan.FromHours(1));
            Show("I JUST PLAYED!");
            Assert.Equal(TimeSpan.FromHours(3), Longest);
        }

        [Fact]
        public void StatisticsShowWhatIsStoredWhenTheTabShows()
        {
            Show("I JUST PLAYED!", "Statistics");
            Assert.Equal(1, ((StatisticsViewModule)screen.Page.BindingContext).Total);
            Wait(TimeSpan.FromHours(1));
            // Going back to Statistics makes that page appear again, and the test expects the new
            // total then.
            Show("Calculator", "I JUST PLAYED!", "Statistics");
            var statistics = (StatisticsViewModule)screen.Page.BindingContext;
            Assert.Equal(2, statistics.Total);
            Assert.Equal(1, statistics.Longest.Hours);
            Assert.Equal(Preferences.Get("LastTime", DateTime.MinValue), statistics.LastTime);
        }

        [Fact]
        public void HistoryListsEachSessionOrItsEmptyText()
        {
            Assert.Contains("Nothing here. You got some work to do.", Show("Statistics", "History"));
            // "back" leaves History, and two quick taps then store two moments.
            Show("back", "Calculator", "I JUST PLAYED!", "I JUST PLAYED!", "Statistics");
            var history = Show("History");
            Assert.IsType<HistoryPage>(screen.Page);
            var moments = ((HistoryViewModule)screen.Page.BindingContext).History.Select(item => item.Date.ToString()).ToList();
            Assert.Equal(2, moments.Count);
            Assert.All(moments, moment => Assert.Contains(moment, history));
            Show("back");
            Assert.IsType<StatisticsPage>(screen.Page);
        }

        [Fact]
        public void AchievementsCompleteWhenASessionReachesThem()
        {
            Assert.DoesNotContain("(x)", Show("Achievements"));
            // Typing 1 selects the first list item, the First time achievement.
            Assert.Contains("Incomplete", Show("1"));
            Show("Calculator", "I JUST PLAYED!", "Achievements");
            var achievements = ((AchievementsViewModule)screen.Page.BindingContext).Achievements;
            Assert.Equal(new[] { true, false, false, false }, achievements.Select(achievement => achievement.Completed));
            Assert.Contains($"Completed at {Preferences.Get("LastTime", DateTime.MinValue)}", Show("1"));
        }

        [Fact]
        public void ADayOrAWeekWithheldCompletesOnlyThatMark()
        {
            Show("I JUST PLAYED!");
            Wait(TimeSpan.FromDays(2));
            Show("I JUST PLAYED!");
            // Kept to show that a later session does not overwrite an achievement already
            // completed.
            var firstTime = AchievementsViewModule.Load()[0].CompletedDate;
            Wait(TimeSpan.FromDays(8));
            Show("I JUST PLAYED!");
            var achievements = AchievementsViewModule.Load();
            // Regular needs 10 sessions and only 3 were recorded. The 8-day gap reaches One week,
            // while the earlier 2-day gap had already reached One day.
            Assert.Equal(new[] { true, false, true, true }, achievements.Select(achievement => achievement.Completed));
            Assert.Equal(firstTime, achievements[0].CompletedDate);
            Assert.True(achievements[2].CompletedDate < achievements[3].CompletedDate);
        }

        [Fact]
        public void HelpStepsThroughItsSlidesAndSkipCloses()
        {
            Assert.Contains("[Next]", Show("Help"));
            Assert.IsType<HelpPage>(screen.Page);
            Assert.Contains("Statistics", Show("Next"));
            Assert.Contains("[Done]", Show("Next"));
            // Done on the last slide closes the modal page, returning to the tab underneath.
            Show("Done");
            Assert.IsType<MainPage>(screen.Page);
            Show("Achievements", "Help", "Skip");
            Assert.IsType<AchievementsPage>(screen.Page);
        }

        [Fact]
        public void SettingsOpenTheAppsSettings()
        {
            var console = new StringWriter();
            Console.SetOut(console);
            Show("Statistics", "Settings");
            // Console output is captured because opening settings on this host is checked through
            // what it prints.
            Assert.Contains("The app's settings opened.", console.ToString());
        }
    }
}
