using System.Collections;

namespace Api
{
    /// <summary>
    /// The title document that the window and its panels work on.
    /// </summary>
    public interface IDocument
    {
        event DocumentChangedEventHandler UndoRedoChangedEvent;

        IList UndoList { get; }
        IList RedoList { get; }
        Document.WorkSpace WorkSpace { get; }

        void UndoOne();
        void RedoOne();
    }
}
