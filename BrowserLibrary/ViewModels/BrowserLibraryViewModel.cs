using Api;

namespace BrowserLibrary.ViewModels
{
    public class BrowserLibraryViewModel : IBrowserLibraryViewModel
    {
        private IDocument _document;

        public BrowserLibraryViewModel(IDocument document)
        {
            _document = document;
        }
    }
}
