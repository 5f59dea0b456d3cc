/*
 * Contract for a service that raises confirm-window events carrying WindowServiceEventArgs to its
 * subscribers.
 */
namespace _3DTitles.WindowServices
{
    using System;
    using Attributepanel.WindowServices;
    using Api;

    interface IConfirmWindowService
    {
        event EventHandler<WindowServiceEventArgs> ConfirmWindowServiceEvent;
    }
}
