/*
 * Defines a Xamarin.Forms page whose content comes entirely from its XAML, compiled at build time.
 */
namespace MasturbationCalculator.Views
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpPage : ContentPage
    {
        public HelpPage()
        {
            // Builds the page's XAML-defined elements, so it must run before any of them are used.
            this.InitializeComponent();
        }
    }
}
