using System.Windows;

namespace Attributepanel.WindowServices
{
    public class BaseWindowService
    {
        /// <summary>
        /// Shows the window modal over its owner; true only when it closes with DialogResult true.
        /// </summary>
        public bool ShowWindow(Window window, Window owner)
        {
            window.Owner = owner;
            return window.ShowDialog() == true;
        }
    }
}
