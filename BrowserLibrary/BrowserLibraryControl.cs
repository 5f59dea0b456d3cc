using System.Windows.Controls;

namespace BrowserLibrary
{
    /// <summary>
    /// The library panel of the main window; its DataContext is the window's
    /// BrowserLibraryViewModel.
    /// </summary>
    public class BrowserLibraryControl : UserControl
    {
    }
}
