/*
 * Backs a three-choice save confirmation dialog. The owner sets RequestSaveEventHandler. Apply
 * calls it and closes with a true result unless it returns false, Don't Save closes with true
 * without saving, and Cancel closes with false. Each close is signalled through RequestCloseWindow
 * carrying that result, and the message combines a resource string with the title's file name.
 */
using System;
using System.Windows.Input;
using Api;
using Document;
using Attributepanel.WindowServices;
using System.Windows;
using System.IO;

namespace _3DTitles.ViewModel
{
    class ConfirmWindowViewModel : ObservableObject, IConfirmWindowViewModel ,IDialogResultRequest
    {
        Document.Document _document;
        private string _titlePath;
        private string _settingFile;
        /// <summary>
        /// The save callback returns false to keep the dialog open, as happens when a save-file
        /// prompt is cancelled.
        /// </summary>
        public delegate bool RequestSave( object param );
        public RequestSave RequestSaveEventHandler;
        #region ICommand
        ICommand _applyCommand;
        ICommand _cancelCommand;
        ICommand _dontSaveCommand;

        #endregion

        string _confirmMessage;

        #region IConfirmWindowViewModel 成员

        public ICommand ApplyCommand
        {
            get { return _applyCommand; }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        public ICommand DontSaveCommand
        {
            get { return _dontSaveCommand; }
        }

        public string ConfirmMessage
        {
            get { return _confirmMessage; }
            set
            {
                // Notify fires only on an actual change.
                if (_confirmMessage != value)
                {
                    _confirmMessage = value;
                    Notify("ConfirmMessage");
                }
            }
        }

        #endregion


        #region IDialogResultRequest 成员

        /// <summary>
        /// Raised with the dialog result, and nothing happens if no handler is attached.
        /// </summary>
        public event EventHandler<Attributepanel.WindowServices.RequestCloseWindowEventArgs> RequestCloseWindow;

        #endregion

        #region  constructor

        public ConfirmWindowViewModel(Document.Document document,  string titlePath, string settingFile)
        {
            _document = document;
            _titlePath = titlePath;
            _settingFile = settingFile;

            // All three commands can always execute.
            _applyCommand = new Api.ModelCommand(ExecuteApplyCommand, CanExecuteApplyCommand);
            _cancelCommand = new Api.ModelCommand(ExecuteCancelCommand, CanExecuteCancelCommand);
            _dontSaveCommand = new Api.ModelCommand(ExecuteDontSaveCommand, CanExecuteDontSaveCommand);

            string titleName = string.Empty;
            // With a path, the message ends in its file name, e.g. C:\out\intro.xml appends :
            // intro.xml? to the resource text. Without one, only the resource text is shown, and a
            // missing resource formats as empty.
            if (string.IsNullOrEmpty(titlePath) == false)
            {
                titleName = string.Format(": {0}?", Path.GetFileName(titlePath));
            }

            ConfirmMessage =string.Format("{0}{1}", 
              Application.Current.Resources["Skin_ConfirmSaveTitle_String"] as string,
              titleName);
        }

        #endregion
        #region command callback functions

        bool CanExecuteCancelCommand(object arg)
        {
            return true;
        }

        void ExecuteCancelCommand(object obj)
        {
            if (RequestCloseWindow != null)
            {
                RequestCloseWindow(this, new RequestCloseWindowEventArgs(false));
            }
        }

        bool CanExecuteApplyCommand(object arg)
        {
            return true;
        }

        /// <summary>
        /// With no save callback set, Apply behaves exactly like Don't Save.
        /// </summary>
        void ExecuteApplyCommand( object obj)
        {
            if (RequestSaveEventHandler != null )
            {
                if (RequestSaveEventHandler(null) == false)
                {
                    return;
                }
            }

            if (RequestCloseWindow != null)
            {
                RequestCloseWindow(this, new RequestCloseWindowEventArgs(true));
            }
        }

        void ExecuteDontSaveCommand(object obj)
        {
            if (RequestCloseWindow != null)
            {
                RequestCloseWindow(this, new RequestCloseWindowEventArgs(true));
            }
        }

        bool CanExecuteDontSaveCommand(object arg)
        {
            return true;
        }

        #endregion

    }
}
