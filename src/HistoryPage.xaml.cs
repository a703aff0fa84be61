/*
 * A Xamarin.Forms content page with no code-behind logic; its layout comes from its XAML, compiled
 * at build time.
 */
namespace MasturbationCalculator.Views
{
    using MasturbationCalculator.Models;
    using MasturbationCalculator.ViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryPage : ContentPage
    {
        public HistoryPage()
        {
            // Builds the controls declared in the XAML.
            this.InitializeComponent();
        }
    }
}
