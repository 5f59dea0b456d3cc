using Api;

namespace Attributepanel.ViewModel
{
    public class AttributePanelViewModel : IAttributePanelViewModel
    {
        private IDocument _document;

        /// <summary>
        /// The window passes null for owner; only the document is kept.
        /// </summary>
        public AttributePanelViewModel(object owner, IDocument document)
        {
            _document = document;
        }
    }
}
