using System;

namespace IxsaRio.IpcService.Interfaces
{
    public interface IpcMainService
    {
        event EventHandler<IpcMessage> SendMessageEvent;

        void Send(IpcMessage msg);
    }
}
