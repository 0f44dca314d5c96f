// Stand-in for the framework's System.ServiceModel, carried over plain TCP. It is used because
// Mono's WCF can't carry these links (replies to value-returning callbacks never arrive and
// RemoteEndpointMessageProperty is never set). Only the members this project calls are here.
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;

namespace System.ServiceModel
{
    public enum CommunicationState { Created, Opening, Opened, Closing, Closed, Faulted }

    public interface ICommunicationObject
    {
        CommunicationState State { get; }

        event EventHandler Closed;

        event EventHandler Faulted;

        void Open();

        void Close();

        void Abort();
    }

    /// <summary>The channel of one session (service side) or of one proxy (client side).</summary>
    public interface IContextChannel : ICommunicationObject
    {
        TimeSpan OperationTimeout { get; set; }
    }

    public interface IClientChannel : IContextChannel, IDisposable
    {
    }

    [Serializable]
    public class CommunicationException : Exception
    {
        public CommunicationException() { }

        public CommunicationException(string message) : base(message) { }

        public CommunicationException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>Nothing listens at the address, or the listener has no endpoint at its path.</summary>
    [Serializable]
    public class EndpointNotFoundException : CommunicationException
    {
        public EndpointNotFoundException(string message) : base(message) { }

        public EndpointNotFoundException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>The operation on the other side threw; Message carries its message.</summary>
    [Serializable]
    public class FaultException : CommunicationException
    {
        public FaultException(string message) : base(message) { }
    }

    /// <summary>Holds the object whose methods answer calls made through the callback contract.</summary>
    public sealed class InstanceContext
    {
        public InstanceContext(object implementation)
        {
            if (implementation == null) throw new ArgumentNullException("implementation");
            Implementation = implementation;
        }

        internal object Implementation { get; private set; }
    }

    public class EndpointAddress
    {
        public EndpointAddress(string uri)
        {
            Uri = new Uri(uri);
        }

        public Uri Uri { get; private set; }

        public override string ToString() { return Uri.ToString(); }
    }

    public enum SecurityMode { None, Transport, Message, TransportWithMessageCredential }

    /// <summary>Recorded only: the stand-in carries every link as SecurityMode.None.</summary>
    public sealed class NetTcpSecurity
    {
        public SecurityMode Mode { get; set; }
    }

    public class NetTcpBinding : Binding
    {
        public NetTcpBinding() : this(SecurityMode.Transport) { }

        public NetTcpBinding(SecurityMode securityMode)
        {
            Security = new NetTcpSecurity { Mode = securityMode };
        }

        public NetTcpSecurity Security { get; private set; }

        public override string Scheme { get { return "net.tcp"; } }
    }

    /// <summary>
    /// Set (thread-static) while a service constructor or operation, or a callback operation, runs
    /// on its dispatch thread.
    /// </summary>
    public sealed class OperationContext
    {
        [ThreadStatic]
        private static OperationContext current;

        private readonly Link link;

        internal OperationContext(Link link)
        {
            this.link = link;
            IncomingMessageProperties = new MessageProperties();
            IncomingMessageProperties[RemoteEndpointMessageProperty.Name] =
                new RemoteEndpointMessageProperty(link.RemoteAddress, link.RemotePort);
        }

        public static OperationContext Current
        {
            get { return current; }
            set { current = value; }
        }

        public MessageProperties IncomingMessageProperties { get; private set; }

        /// <summary>The session's channel: closing or aborting it ends the session.</summary>
        public IContextChannel Channel { get { return link; } }

        /// <summary>A proxy that calls the other side of this session through its callback contract.</summary>
        public T GetCallbackChannel<T>()
        {
            return link.GetProxy<T>();
        }
    }
}

namespace System.ServiceModel.Channels
{
    public abstract class Binding
    {
        protected Binding()
        {
            OpenTimeout = TimeSpan.FromMinutes(1);
            SendTimeout = TimeSpan.FromMinutes(1);
        }

        public abstract string Scheme { get; }

        /// <summary>Time allowed to connect and complete the session handshake.</summary>
        public TimeSpan OpenTimeout { get; set; }

        /// <summary>Time a call waits for its reply.</summary>
        public TimeSpan SendTimeout { get; set; }
    }

    public sealed class RemoteEndpointMessageProperty
    {
        public RemoteEndpointMessageProperty(string address, int port)
        {
            Address = address;
            Port = port;
        }

        public static string Name { get { return "System.ServiceModel.Channels.RemoteEndpointMessageProperty"; } }

        public string Address { get; private set; }

        public int Port { get; private set; }
    }

    public sealed class MessageProperties
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>Gets null for a name that is not present.</summary>
        public object this[string name]
        {
            get
            {
                object value;
                return values.TryGetValue(name, out value) ? value : null;
            }
            set { values[name] = value; }
        }
    }
}
