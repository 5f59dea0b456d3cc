using Api;

namespace PreviewPlayer.ViewModel
{
    public class PreviewPlayerViewModel : IPreviewPlayerViewModel
    {
        private IDocument _document;

        public PreviewPlayerViewModel(IDocument document)
        {
            _document = document;
        }
    }
}
