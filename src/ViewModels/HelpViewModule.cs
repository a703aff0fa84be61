/*
 * Drives the help carousel. PositionIndex tracks the shown slide, Next advances it or closes the
 * modal help page on the last slide, and Skip closes at once. Changing the position also refreshes
 * the Next button's caption, which reads Done on the last slide.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MasturbationCalculator.Models;
using Xamarin.Forms;

namespace MasturbationCalculator.ViewModels
{
    public class HelpViewModule : BaseViewModule
    {
        int positionIndex;

        public HelpViewModule()
        {
            NextCommand = new Command(() =>
            {
                // With three slides the last index is 2, so a tap at 2 closes the page instead of
                // moving past the list.
                if (PositionIndex == Boardings.Count - 1)
                    Close();
                else
                    PositionIndex++;
            });
        }

        // A slide for each tab.
        public List<Boarding> Boardings { get; } = new List<Boarding>
        {
            Slide("Calculator", "Tap I JUST PLAYED! each time you play. The page counts the days, hours and minutes since."),
            Slide("Statistics", "See how often you played, the longest time you withheld and when you last played. History lists every session."),
            Slide("Achievements", "Reach the marks by playing and withholding. Tap one to see what it asks and when you completed it."),
        };

        public int PositionIndex
        {
            get => positionIndex;
            set
            {
                positionIndex = value;
                OnPropertyChanged();
                // NextButtonText is computed from PositionIndex, so its change must be announced
                // too, or the button keeps its old caption.
                OnPropertyChanged(nameof(NextButtonText));
            }
        }

        public string NextButtonText => PositionIndex == Boardings.Count - 1 ? "Done" : "Next";

        public ICommand NextCommand { get; }

        public ICommand SkipCommand { get; } = new Command(Close);

        /// <summary>
        /// Pops the root page's modal stack, which is where the Help command pushed this page.
        /// </summary>
        static void Close() => Application.Current.MainPage.Navigation.PopModalAsync();

        static Boarding Slide(string title, string text) => new Boarding
        {
            CarouselItem = new StackLayout
            {
                Children =
                {
                    new Label { Text = title, FontAttributes = FontAttributes.Bold },
                    new Label { Text = text },
                },
            },
        };
    }
}
