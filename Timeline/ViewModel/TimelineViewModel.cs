using Api;

namespace Timeline.ViewModel
{
    public class TimelineViewModel : ITimelineViewModel
    {
        private IDocument _document;

        public TimelineViewModel(IDocument document)
        {
            _document = document;
        }
    }
}
