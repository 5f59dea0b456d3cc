namespace BrowserLibrary.ViewModels
{
    public interface IBrowserLibraryViewModel
    {
    }
}
