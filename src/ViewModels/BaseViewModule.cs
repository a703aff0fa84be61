/*
 * Base for every view model: it raises property-change notifications for bindings and supplies the
 * Settings and Help toolbar commands that each tab shares.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using MasturbationCalculator.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MasturbationCalculator.ViewModels
{
    public class BaseViewModule : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        // The toolbar items of every tab.
        public ICommand OpenSettingsCommand { get; } = new Command(AppInfo.ShowSettingsUI);

        public ICommand OpenHelpCommand { get; } = new Command(() => Application.Current.MainPage.Navigation.PushModalAsync(new HelpPage()));

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a setter can call this with no
        /// argument; other properties must be named explicitly.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
