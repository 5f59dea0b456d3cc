/*
 * View model for the 3D titles window. It builds the browser library, preview player, timeline and
 * attribute panel view models, all sharing the one document passed in. The maximize and delete
 * commands only raise events for listeners to act on, while undo and redo call the document
 * directly. The document's undo/redo change event is turned into property notifications so that
 * bound controls re-read IsUndoEnabled and IsRedoEnabled.
 */
namespace _3DTitles.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using Api;
    using BrowserLibrary.ViewModels;
    using Attributepanel.ViewModel;
    using PreviewPlayer.ViewModel;
    using Timeline.ViewModel;
    public class Title3DTitlesWindowViewModel : ObservableObject, IDesktopWindowViewModel, IMaximumWindowEvent, IDelete3DTitleEvent 
    {
        IAttributePanelViewModel _attributePanelViewModel;
        List<IAttributePanelViewModel> _attributePanelViewModelList;
        ICommand _maximumWindowCommand;
        ICommand _delete3DTitleCommand;
        ICommand _undoCommand;
        ICommand _redoCommand;

        public event EventHandler MaximumWindowEvent;
        public event EventHandler Delete3DTitleEvent;

        public Title3DTitlesWindowViewModel(IDocument doc)
        {
            this.Document = doc;
            // The subscription and the child view models use the document given here; assigning
            // Document later does not rewire them.
            this.Document.UndoRedoChangedEvent += new DocumentChangedEventHandler(Document_UndoRedoChangedEvent);
            BrowserLibraryViewModel = new BrowserLibraryViewModel(this.Document);
            PreviewPlayerViewModel = new PreviewPlayerViewModel(this.Document);
            TimelineViewModel = new TimelineViewModel(this.Document);
            _attributePanelViewModel = new AttributePanelViewModel(null, this.Document);
            _attributePanelViewModelList = new List<IAttributePanelViewModel>();
            _maximumWindowCommand = new ModelCommand(new Action<object>(ExecuteMaximumWindowCommand), new Func<object, bool>(CanExecuteMaximumWindowCommand));
            _delete3DTitleCommand = new ModelCommand(new Action<object>(ExecuteDelete3DTitleCommand), new Func<object,bool>(CanExecuteDelete3DTitleCommand));
            // Undo and redo get no can-execute function; their enabled state is exposed separately
            // through IsUndoEnabled and IsRedoEnabled.
            _undoCommand = new ModelCommand(new Action<object>(ExecuteUndoCommand));
            _redoCommand = new ModelCommand(new Action<object>(ExecuteRedoCommand));
        }

        /// <summary>
        /// Both names are raised together, so bound controls re-read both counts whichever list
        /// changed.
        /// </summary>
        void Document_UndoRedoChangedEvent()
        {
            this.Notify("IsUndoEnabled");
            this.Notify("IsRedoEnabled");
        }

        public bool IsUndoEnabled
        {
            get
            {
                // True as soon as one entry exists; an empty list disables undo.
                return this.Document.UndoList.Count > 0;
            }
        }

        public bool IsRedoEnabled
        {
            get
            {
                return this.Document.RedoList.Count > 0;
            }
        }

        public IDocument Document { get; set; }

        public IBrowserLibraryViewModel BrowserLibraryViewModel { get; private set; }

        public IAttributePanelViewModel AttributePanelViewModel
        {
            get
            {
                return _attributePanelViewModel;
            }
        }

        public IPreviewPlayerViewModel PreviewPlayerViewModel { get; private set; }

        public ITimelineViewModel TimelineViewModel{ get; private set; }

        public uint TitleIndex { get; set; }

        public ICommand MaximumWindowCommand 
        {
            get
            {
                return _maximumWindowCommand;
            }
        }

        public ICommand Delete3DTitleCommand
        {
            get
            {
                return _delete3DTitleCommand;
            }
        }

        public ICommand UndoCommand
        {
            get
            {
                return _undoCommand;
            }
        }

        public ICommand RedoCommand
        {
            get
            {
                return _redoCommand;
            }
        }

        public void AddTitles()
        {
            
        }

        void ExecuteMaximumWindowCommand(object obj)
        {
            // The null check covers the case of no subscribers; the event carries no data, so
            // listeners act on the sender.
            if (MaximumWindowEvent != null)
                MaximumWindowEvent(this, new EventArgs());
        }

        bool CanExecuteMaximumWindowCommand(object arg)
        {
            return true;
        }

        bool CanExecuteDelete3DTitleCommand(object arg)
        {
            // Delete stays disabled while the workspace reports zero titles; any count above zero
            // enables it.
            return this.Document.WorkSpace.GetTitleCount() != 0;
        }

        void ExecuteDelete3DTitleCommand(object obj)
        {
            // Only the event is raised; removing the title is left to whoever subscribes.
            if (Delete3DTitleEvent != null)
                Delete3DTitleEvent(this, new EventArgs());
        }

        void ExecuteUndoCommand(object obj)
        {
            // Document has a public setter and may be replaced with null, so it is checked before
            // each call.
            if (Document != null)
            {
                Document.UndoOne();
            }
        }

        void ExecuteRedoCommand(object obj)
        {
            if (Document != null)
            {
                Document.RedoOne();
            }
        }
    }
}
