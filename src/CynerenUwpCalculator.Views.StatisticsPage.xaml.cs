using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MasturbationCalculator.Views {
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class StatisticsPage : global::Xamarin.Forms.ContentPage {
        
        public global::MasturbationCalculator.ViewModels.StatisticsViewModule Model { get; set; }
        
        public StatisticsPage() {
            this.InitializeComponent();
        }
        
        // Loads the stored figures each time the page shows, so they include the sessions recorded since.
        protected override void OnAppearing() {
            base.OnAppearing();
            MasturbationCalculator.ViewModels.StatisticsViewModule model = new global::MasturbationCalculator.ViewModels.StatisticsViewModule {
                Total = global::Xamarin.Essentials.Preferences.Get("Total", 0),
                LastTime = global::Xamarin.Essentials.Preferences.Get("LastTime", System.DateTime.MinValue)
            };
            // Longest is stored as ticks, since Preferences holds no TimeSpan; a missing key gives
            // zero.
            model.Longest = System.TimeSpan.FromTicks(global::Xamarin.Essentials.Preferences.Get("Longest", System.TimeSpan.Zero.Ticks));
            this.Model = model;
            // Replaces the empty model the XAML set during InitializeComponent, so this must run
            // after it.
            this.BindingContext = this.Model;
        }
    }
}
