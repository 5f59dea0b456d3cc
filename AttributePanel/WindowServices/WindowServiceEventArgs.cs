using System;
using System.Windows;

namespace Attributepanel.WindowServices
{
    /// <summary>
    /// The view model of a window to show, the window to show it over, and its result.
    /// </summary>
    public class WindowServiceEventArgs : EventArgs
    {
        private object _viewModel;
        private Window _owner;

        public WindowServiceEventArgs(object viewModel, Window owner)
        {
            _viewModel = viewModel;
            _owner = owner;
        }

        public object ViewModel
        {
            get { return _viewModel; }
        }

        public Window Owner
        {
            get { return _owner; }
        }

        public bool Result { get; set; }
    }
}
