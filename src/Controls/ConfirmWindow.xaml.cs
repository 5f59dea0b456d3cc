/*
 * Confirmation window that closes itself with a dialog result requested by whatever object is its
 * data context. When the data context changes, the window moves its close-request subscription to
 * the new context. When that context raises the request, the window unsubscribes and sets
 * DialogResult from the event data. Pressing the left mouse button on the stack panel lets the
 * user drag the whole window.
 */
namespace _3DTitles.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Attributepanel.WindowServices;
    /// <summary>
    /// ConfirmWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ConfirmWindow : Window
    {
        public ConfirmWindow()
        {
            InitializeComponent();

            this.DataContextChanged += new DependencyPropertyChangedEventHandler(ConfirmWindowDataContextChanged);
        }

        private void ConfirmWindowDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Moves the close-request subscription from the old data context to the new one; a
            // context without the request interface is ignored.
            IDialogResultRequest oldRequest = e.OldValue as IDialogResultRequest;
            if (oldRequest != null)
                oldRequest.RequestCloseWindow -= new EventHandler<RequestCloseWindowEventArgs>(RequestCloseWindowEvent);
            IDialogResultRequest newRequest = e.NewValue as IDialogResultRequest;
            if (newRequest != null)
                newRequest.RequestCloseWindow += new EventHandler<RequestCloseWindowEventArgs>(RequestCloseWindowEvent);
        }

        private void RequestCloseWindowEvent(object sender, RequestCloseWindowEventArgs e)
        {
            IDialogResultRequest request = sender as IDialogResultRequest;

            // Unsubscribing before setting DialogResult means a later request from the same
            // context no longer reaches this window once it has closed.
            if (request != null)
                request.RequestCloseWindow -= RequestCloseWindowEvent;

            // For a window shown with ShowDialog, setting DialogResult closes it and returns the
            // value to the caller.
            this.DialogResult = e.DialogResult;
        }

        private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is down, which is why it is called from
            // the MouseLeftButtonDown handler.
            this.DragMove();
        }
    }
}
