namespace Timeline.ViewModel
{
    public interface ITimelineViewModel
    {
    }
}
