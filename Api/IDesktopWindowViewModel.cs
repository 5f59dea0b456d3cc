namespace Api
{
    public interface IDesktopWindowViewModel
    {
    }
}
