namespace PreviewPlayer.ViewModel
{
    public interface IPreviewPlayerViewModel
    {
    }
}
