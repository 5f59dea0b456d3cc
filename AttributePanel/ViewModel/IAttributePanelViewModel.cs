namespace Attributepanel.ViewModel
{
    public interface IAttributePanelViewModel
    {
    }
}
