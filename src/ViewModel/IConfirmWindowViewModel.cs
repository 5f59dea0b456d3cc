/*
 * Contract for a confirm dialog's view model: the message shown, plus apply, don't-save and cancel
 * commands.
 */
namespace _3DTitles.ViewModel
{
    using System.Windows.Input;

    interface IConfirmWindowViewModel
    {
        string ConfirmMessage { get; set; }
        ICommand ApplyCommand { get; }
        ICommand DontSaveCommand { get; }
        ICommand CancelCommand { get; }
    }
}
