namespace Api
{
    public delegate void DocumentChangedEventHandler();
}
