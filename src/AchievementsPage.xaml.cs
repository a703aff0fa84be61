/*
 * Lists achievements with a view model rebuilt each time the page appears, and shows a tapped
 * achievement's subtitle and completion state in an alert before clearing the selection.
 */
using MasturbationCalculator.Models;
using MasturbationCalculator.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MasturbationCalculator.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AchievementsPage : ContentPage
    {
        public AchievementsPage()
        {
            InitializeComponent();
        }

        // Shows the completions stored when the page shows, so they include the sessions recorded since.
        protected override void OnAppearing()
        {
            base.OnAppearing();
            BindingContext = new AchievementsViewModule();
        }

        private void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The as-cast gives null for an empty selection, and clearing the selection below
            // raises this handler again with nothing selected, which the null check then ignores.
            var selectedAchievement = e.CurrentSelection.FirstOrDefault() as Achievement;

            if (selectedAchievement is null)
                return;
            var completed = selectedAchievement.Completed ? $"Completed at {selectedAchievement.CompletedDate}" : "Incomplete";

            // The alert is queued and not awaited, so the selection is cleared at once and the
            // same item can be tapped again.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Application.Current.MainPage.DisplayAlert(selectedAchievement.Title,
                    selectedAchievement.Subtitle + Environment.NewLine + Environment.NewLine + completed, "OK");
            });

            ((CollectionView)sender).SelectedItem = null;
        }
    }
}
