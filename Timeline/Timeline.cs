using System.Windows.Controls;

namespace Timeline
{
    /// <summary>
    /// The timeline panel of the main window; its DataContext is the window's TimelineViewModel.
    /// </summary>
    public class Timeline : UserControl
    {
    }
}
