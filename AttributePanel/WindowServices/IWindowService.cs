namespace Attributepanel.WindowServices
{
    public interface IWindowService
    {
        bool ShowWindow(WindowServiceEventArgs e);
    }
}
