using System;

namespace Api
{
    public interface IDelete3DTitleEvent
    {
        event EventHandler Delete3DTitleEvent;
    }
}
