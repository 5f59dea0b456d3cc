using System.Windows.Controls;

namespace PreviewPlayer
{
    /// <summary>
    /// The preview panel of the main window; its DataContext is the window's
    /// PreviewPlayerViewModel.
    /// </summary>
    public class PreviewPlayerControl : UserControl
    {
    }
}
