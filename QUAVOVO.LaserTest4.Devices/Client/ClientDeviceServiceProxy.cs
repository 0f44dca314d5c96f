using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace QUAVOVO.LaserTest4.Devices.Client
{
    /// <summary>
    /// Client side of a ClientDeviceHost link. Calls go to the host through the channel, and the
    /// host's commands come back through the IClientDeviceCallback held by the instance context.
    /// </summary>
    public class ClientDeviceServiceProxy : DuplexClientBase<IClientDeviceService>, IClientDeviceService
    {
        /// <summary>
        /// Raised when the link faults: the host went away, closed the session, or the connection broke.
        /// </summary>
        public event EventHandler<EventArgs> ConnectionFaulted;

        /// <summary>
        /// Raised when the link is closed or aborted from this side.
        /// </summary>
        public event EventHandler<EventArgs> ConnectionClosed;

        public ClientDeviceServiceProxy(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress)
            : base(callbackInstance, binding, remoteAddress)
        {
            InnerChannel.Faulted += new EventHandler(InnerChannel_Faulted);
            InnerChannel.Closed += new EventHandler(InnerChannel_Closed);
        }

        /// <summary>
        /// Attaches this client to the host; false when another client is already attached.
        /// </summary>
        public bool Subscribe()
        {
            return Channel.Subscribe();
        }

        public bool Unsubscribe()
        {
            return Channel.Unsubscribe();
        }

        private void InnerChannel_Faulted(object sender, EventArgs e)
        {
            EventHandler<EventArgs> handler = ConnectionFaulted;
            if (handler != null) { handler(this, new EventArgs()); }
        }

        private void InnerChannel_Closed(object sender, EventArgs e)
        {
            EventHandler<EventArgs> handler = ConnectionClosed;
            if (handler != null) { handler(this, new EventArgs()); }
        }
    }
}
