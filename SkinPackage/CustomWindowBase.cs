using System.Windows;

namespace SkinPackage
{
    /// <summary>
    /// Base of the skinned windows: they draw their own title bar and buttons, so the window has
    /// no system frame.
    /// </summary>
    public class CustomWindowBase : Window
    {
        public CustomWindowBase()
        {
            this.WindowStyle = WindowStyle.None;
        }
    }
}
