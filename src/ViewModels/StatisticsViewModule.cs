using System;
using System.Windows.Input;
using MasturbationCalculator.Views;
using Xamarin.Forms;

namespace MasturbationCalculator.ViewModels
{
    public class StatisticsViewModule : BaseViewModule
    {
        public int Total { get; set; }

        public DateTime LastTime { get; set; }

        public TimeSpan Longest { get; set; }

        // Pushed onto the navigation of the tab on screen, the Statistics tab.
        public ICommand OpenHistoryCommand { get; } = new Command(() => ((TabbedPage)Application.Current.MainPage).CurrentPage.Navigation.PushAsync(new HistoryPage()));
    }
}
