using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.IpcService.Interfaces;
using Mono.Addins;
using System;

namespace IxsaRio.IpcService
{
    [Extension(typeof(IJSBridgeService))]
    public class IpcMain : BaseJSBridgeService, IpcMainService
    {
        public IpcMain(){
        }

        public event EventHandler<IpcMessage> SendMessageEvent;

        public void Send(IpcMessage msg)
        {
            msg.sendTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            SendMessageEvent?.Invoke(this, msg);
        }


    }
}
