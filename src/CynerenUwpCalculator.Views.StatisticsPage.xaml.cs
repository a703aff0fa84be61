/*
 * Shows saved statistics: each time the page appears it reads the total, last time and longest
 * duration from Xamarin.Essentials Preferences into a new view model and binds the page to it.
 */
using System;
using MasturbationCalculator.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MasturbationCalculator.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatisticsPage : ContentPage {
        
        public StatisticsViewModule Model { get; set; }
        
        public StatisticsPage() {
            this.InitializeComponent();
        }
        
        // Loads the stored figures each time the page shows, so they include the sessions recorded since.
        protected override void OnAppearing() {
            base.OnAppearing();
            // With nothing saved yet, Total reads as 0 and LastTime as DateTime.MinValue.
            this.Model = new StatisticsViewModule {
                Total = Preferences.Get("Total", 0),
                LastTime = Preferences.Get("LastTime", DateTime.MinValue)
            };
            // Longest is saved as a tick count because Preferences has no TimeSpan overload, and a
            // missing key gives TimeSpan.Zero.
            this.Model.Longest = TimeSpan.FromTicks(Preferences.Get("Longest", TimeSpan.Zero.Ticks));
            this.BindingContext = this.Model;
        }
    }
}
