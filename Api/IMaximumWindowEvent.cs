using System;

namespace Api
{
    public interface IMaximumWindowEvent
    {
        event EventHandler MaximumWindowEvent;
    }
}
