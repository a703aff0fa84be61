/*
 * Builds the app's root page: a tabbed page with three tabs, each wrapping its page in a
 * navigation page so that page can push further pages and show its own toolbar.
 */
using MasturbationCalculator.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MasturbationCalculator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            MainPage = new TabbedPage
            {
                Children =
                {
                    new NavigationPage(new MainPage()) { Title = "Calculator" },
                    new NavigationPage(new StatisticsPage()) { Title = "Statistics" },
                    new NavigationPage(new AchievementsPage()) { Title = "Achievements" },
                },
            };
        }
    }
}
