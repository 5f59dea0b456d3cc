using System;

namespace Attributepanel.WindowServices
{
    /// <summary>
    /// A dialog's view model that asks its window to close with a result.
    /// </summary>
    public interface IDialogResultRequest
    {
        event EventHandler<RequestCloseWindowEventArgs> RequestCloseWindow;
    }
}
