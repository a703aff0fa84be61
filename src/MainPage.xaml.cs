/*
 * Code-behind for a Xamarin.Forms page with XAML compiled at build time; it only loads that
 * layout.
 */
using MasturbationCalculator.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MasturbationCalculator.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            // Builds the XAML-declared content; any other constructor code must follow this call.
            InitializeComponent();
        }
    }
}
