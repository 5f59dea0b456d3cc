using System.Windows.Controls;

namespace Attributepanel
{
    /// <summary>
    /// The attribute panel of the main window; its DataContext is the window's
    /// AttributePanelViewModel.
    /// </summary>
    public class AttributePanel : UserControl
    {
    }
}
