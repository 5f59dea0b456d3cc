using System;

namespace Attributepanel.WindowServices
{
    public class RequestCloseWindowEventArgs : EventArgs
    {
        private bool _dialogResult;

        public RequestCloseWindowEventArgs(bool dialogResult)
        {
            _dialogResult = dialogResult;
        }

        public bool DialogResult
        {
            get { return _dialogResult; }
        }
    }
}
