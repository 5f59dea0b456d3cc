using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Api;

namespace Document
{
    /// <summary>
    /// One title document: the titles of the title file, the settings the host gives for it, and
    /// the undo and redo steps of its edits.
    /// </summary>
    public class Document : IDocument
    {
        /// <summary>
        /// One deleted title and the index it stood at.
        /// </summary>
        private class TitleStep
        {
            public int Index;
            public XmlElement Title;
        }

        private WorkSpace _workSpace = new WorkSpace();
        private List<TitleStep> _undoList = new List<TitleStep>();
        private List<TitleStep> _redoList = new List<TitleStep>();

        public event DocumentChangedEventHandler UndoRedoChangedEvent;

        #region Settings from the host

        public double DocumentLength { get; set; }
        public double BackgroundOffset { get; set; }
        public AspectRatioEnum AspectRatio { get; set; }
        public bool QuerySaveFile { get; set; }
        public bool OriginalQuerySaveFile { get; set; }
        public string QuerySaveFilter { get; set; }
        public string QuerySaveInitialDirectory { get; set; }
        public string QuerySaveFileName { get; set; }
        public string OpenFile { get; set; }
        public string ParentApp { get; set; }
        public string BackgroundSource { get; set; }

        #endregion

        public IList UndoList
        {
            get { return _undoList; }
        }

        public IList RedoList
        {
            get { return _redoList; }
        }

        public WorkSpace WorkSpace
        {
            get { return _workSpace; }
        }

        /// <summary>
        /// Adds the Title elements under the root Document element to the workspace, in order.
        /// </summary>
        public void Load(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);
            foreach (XmlElement title in doc.DocumentElement.SelectNodes("Title"))
            {
                _workSpace.Titles.Add(title);
            }
        }

        public void Save(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Document");
            doc.AppendChild(root);
            foreach (XmlElement title in _workSpace.Titles)
            {
                root.AppendChild(doc.ImportNode(title, true));
            }
            doc.Save(fileName);
        }

        /// <summary>
        /// Removes the title at index as one step that UndoOne can take back; a new step clears
        /// the redo list.
        /// </summary>
        public void DeleteTitle(uint index)
        {
            TitleStep step = new TitleStep();
            step.Index = (int)index;
            step.Title = _workSpace.Titles[step.Index];
            _workSpace.Titles.RemoveAt(step.Index);
            _undoList.Add(step);
            _redoList.Clear();
            OnUndoRedoChanged();
        }

        public void UndoOne()
        {
            if (_undoList.Count == 0)
                return;
            TitleStep step = _undoList[_undoList.Count - 1];
            _undoList.RemoveAt(_undoList.Count - 1);
            _workSpace.Titles.Insert(step.Index, step.Title);
            _redoList.Add(step);
            OnUndoRedoChanged();
        }

        public void RedoOne()
        {
            if (_redoList.Count == 0)
                return;
            TitleStep step = _redoList[_redoList.Count - 1];
            _redoList.RemoveAt(_redoList.Count - 1);
            _workSpace.Titles.RemoveAt(step.Index);
            _undoList.Add(step);
            OnUndoRedoChanged();
        }

        public void ShutDown()
        {
            _workSpace.Titles.Clear();
            _undoList.Clear();
            _redoList.Clear();
            OnUndoRedoChanged();
        }

        private void OnUndoRedoChanged()
        {
            if (UndoRedoChangedEvent != null)
                UndoRedoChangedEvent();
        }
    }
}
