/*
 * Shows a ConfirmWindow bound to the supplied view model and owner through the base service,
 * returning its boolean result.
 */
using _3DTitles.Controls;
using Attributepanel.WindowServices;
using System.Windows;

namespace _3DTitles.WindowServices
{
    class ConfirmWindowService : BaseWindowService, IWindowService
    {

        #region IWindowService 成员

        public bool ShowWindow(WindowServiceEventArgs e)
        {
            ConfirmWindow window = new ConfirmWindow();
            window.DataContext = e.ViewModel;

            return base.ShowWindow(window, e.Owner);
        }

        #endregion
    }
}
