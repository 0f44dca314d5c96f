// Stand-in for the framework's System.ServiceModel, carried over plain TCP. It is used because
// Mono's WCF can't carry these links (replies to value-returning callbacks never arrive and
// RemoteEndpointMessageProperty is never set). Only the members this project calls are here.
//
// Wire format: every frame is an Int32 length (little endian, not counting itself) followed by
// that many bytes: a kind byte, an Int32 request id, then the body for that kind.
//   Hello   (client -> service, first frame): endpoint path, contract name.
//   Welcome (service -> client): the session is open.
//   Request: operation signature, then one value per parameter (out parameters go as null).
//   Reply:   the return value, then one value per ref/out parameter in order.
//   Fault:   exception type name, message. Answers a Request that threw, or a refused Hello.
//   Bye:     the sender is closing the session gracefully; no further frames follow.
// Values are a tag byte then the value: null, string, int or bool (all this project's operations use).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;

namespace System.ServiceModel
{
    internal enum FrameKind : byte { Hello = 1, Welcome, Request, Reply, Fault, Bye }

    internal static class Wire
    {
        private const int MaxFrame = 64 * 1024 * 1024;

        public static byte[] Frame(FrameKind kind, int id, Action<BinaryWriter> body)
        {
            MemoryStream buffer = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(buffer, Encoding.UTF8);
            writer.Write(0);
            writer.Write((byte)kind);
            writer.Write(id);
            if (body != null) body(writer);
            writer.Flush();
            byte[] frame = buffer.ToArray();
            BitConverter.GetBytes(frame.Length - 4).CopyTo(frame, 0);
            return frame;
        }

        /// <summary>Reads one frame; null when the other side has shut down its sending half.</summary>
        public static BinaryReader ReadFrame(Stream stream)
        {
            byte[] header = ReadExactly(stream, 4, true);
            if (header == null) return null;
            int length = BitConverter.ToInt32(header, 0);
            if (length < 5 || length > MaxFrame) throw new IOException("Malformed frame.");
            return new BinaryReader(new MemoryStream(ReadExactly(stream, length, false)), Encoding.UTF8);
        }

        private static byte[] ReadExactly(Stream stream, int count, bool endAllowed)
        {
            byte[] data = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(data, read, count - read);
                if (n <= 0)
                {
                    if (read == 0 && endAllowed) return null;
                    throw new IOException("Connection ended inside a frame.");
                }
                read += n;
            }
            return data;
        }

        public static void WriteValue(BinaryWriter w, object value)
        {
            if (value == null) { w.Write((byte)0); }
            else if (value is string) { w.Write((byte)1); w.Write((string)value); }
            else if (value is int) { w.Write((byte)2); w.Write((int)value); }
            else if (value is bool) { w.Write((byte)3); w.Write((bool)value); }
            else throw new NotSupportedException("The stand-in does not carry values of type " + value.GetType() + ".");
        }

        public static object ReadValue(BinaryReader r)
        {
            switch (r.ReadByte())
            {
                case 0: return null;
                case 1: return r.ReadString();
                case 2: return r.ReadInt32();
                case 3: return r.ReadBoolean();
                default: throw new IOException("Unknown value tag.");
            }
        }

        /// <summary>Names an operation so overloads stay apart: Name(Type1,Type2&amp;,...).</summary>
        public static string Signature(MethodInfo method)
        {
            return method.Name + "(" + string.Join(",", method.GetParameters().Select(p => p.ParameterType.FullName)) + ")";
        }

        /// <summary>The operations of a contract: its methods and those of the interfaces it extends.</summary>
        public static Dictionary<string, MethodInfo> Operations(Type contract)
        {
            Dictionary<string, MethodInfo> operations = new Dictionary<string, MethodInfo>();
            if (contract == null) return operations;
            foreach (Type type in new[] { contract }.Concat(contract.GetInterfaces()))
            {
                foreach (MethodInfo method in type.GetMethods())
                {
                    operations[Signature(method)] = method;
                }
            }
            return operations;
        }

        /// <summary>The path that names an endpoint on its port, e.g. "ClientDevice".</summary>
        public static string EndpointPath(Uri address)
        {
            return address.AbsolutePath.Trim('/');
        }

        public static int Port(Uri address)
        {
            return address.Port > 0 ? address.Port : 808;
        }

        public static Type CallbackContract(Type contract)
        {
            ServiceContractAttribute attribute = (ServiceContractAttribute)Attribute.GetCustomAttribute(
                contract, typeof(ServiceContractAttribute), false);
            return attribute == null ? null : attribute.CallbackContract;
        }
    }

    /// <summary>
    /// One end of a session's TCP connection: sends requests and waits for their replies (matched
    /// by request id), and runs each incoming request on its own thread against a target object.
    /// </summary>
    internal abstract class Link : IContextChannel
    {
        protected readonly object sync = new object();
        private readonly ManualResetEventSlim runEnded = new ManualResetEventSlim();
        private Thread reader;
        private readonly object writeLock = new object();
        private readonly Dictionary<int, Pending> pending = new Dictionary<int, Pending>();
        private readonly Dictionary<Type, object> proxies = new Dictionary<Type, object>();
        private Dictionary<string, MethodInfo> incoming;
        private Socket socket;
        private NetworkStream stream;
        private int lastId;
        private CommunicationState state = CommunicationState.Created;

        protected Link(Type incomingContract, TimeSpan operationTimeout)
        {
            incoming = Wire.Operations(incomingContract);
            OperationTimeout = operationTimeout;
        }

        public event EventHandler Closed;

        public event EventHandler Faulted;

        public TimeSpan OperationTimeout { get; set; }

        public CommunicationState State { get { lock (sync) { return state; } } }

        internal string RemoteAddress { get; private set; }

        internal int RemotePort { get; private set; }

        /// <summary>Takes over a connected socket whose handshake is done; reading starts with Run.</summary>
        protected void Attach(Socket connected)
        {
            connected.ReceiveTimeout = 0;
            IPEndPoint remote = (IPEndPoint)connected.RemoteEndPoint;
            RemoteAddress = (remote.Address.IsIPv4MappedToIPv6 ? remote.Address.MapToIPv4() : remote.Address).ToString();
            RemotePort = remote.Port;
            lock (sync)
            {
                socket = connected;
                stream = new NetworkStream(connected, true);
                state = CommunicationState.Opened;
            }
        }

        /// <summary>Marks a link whose connection could never be opened; no event is raised.</summary>
        protected void FailOpen()
        {
            lock (sync) state = CommunicationState.Faulted;
        }

        /// <summary>The object that answers incoming requests; called on the dispatch thread.</summary>
        protected abstract object GetTarget(out bool disposeAfterCall);

        /// <summary>The state after the other side ended the session (Bye when graceful).</summary>
        protected abstract CommunicationState StateAfterRemoteEnd(bool graceful);

        /// <summary>Called once, after the session has ended for whatever reason.</summary>
        protected virtual void OnEnded() { }

        /// <summary>Makes sure the link is connected before a call; clients connect lazily.</summary>
        protected virtual void EnsureOpen() { }

        public virtual void Open()
        {
            EnsureOpen();
        }

        internal T GetProxy<T>()
        {
            lock (proxies)
            {
                object proxy;
                if (!proxies.TryGetValue(typeof(T), out proxy))
                {
                    proxy = new ChannelProxy(typeof(T), this).GetTransparentProxy();
                    proxies[typeof(T)] = proxy;
                }
                return (T)proxy;
            }
        }

        /// <summary>Calls an operation on the other side and waits for its reply; ref/out values go back into args.</summary>
        internal object Call(MethodInfo method, object[] args)
        {
            EnsureOpen();
            Pending call = new Pending();
            int id;
            lock (sync)
            {
                if (state != CommunicationState.Opened) throw Unusable();
                id = ++lastId;
                pending[id] = call;
            }
            try
            {
                ParameterInfo[] parameters = method.GetParameters();
                Send(Wire.Frame(FrameKind.Request, id, w =>
                {
                    w.Write(Wire.Signature(method));
                    for (int i = 0; i < parameters.Length; i++) Wire.WriteValue(w, parameters[i].IsOut ? null : args[i]);
                }));
                if (!call.Done.Wait(OperationTimeout))
                {
                    throw new TimeoutException("No reply to " + method.Name + " within " + OperationTimeout + ".");
                }
                if (call.Error != null) throw call.Error;
                int next = 1;
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (parameters[i].ParameterType.IsByRef) args[i] = call.Values[next++];
                }
                return call.Values[0];
            }
            finally
            {
                lock (sync) pending.Remove(id);
            }
        }

        private CommunicationException Unusable()
        {
            return new CommunicationException("The communication channel is " + state + " and cannot be used.");
        }

        private void Send(byte[] frame)
        {
            NetworkStream target;
            lock (sync) target = stream;
            try
            {
                lock (writeLock) target.Write(frame, 0, frame.Length);
            }
            catch (Exception e)
            {
                ThreadPool.QueueUserWorkItem(delegate { End(StateAfterRemoteEnd(false), false); });
                throw new CommunicationException("The connection was lost while sending.", e);
            }
        }

        /// <summary>Reads frames until the connection ends; runs on the connection's own thread.</summary>
        protected void Run()
        {
            reader = Thread.CurrentThread;
            bool graceful = false;
            try
            {
                BinaryReader frame;
                while ((frame = Wire.ReadFrame(stream)) != null)
                {
                    FrameKind kind = (FrameKind)frame.ReadByte();
                    int id = frame.ReadInt32();
                    if (kind == FrameKind.Bye) { graceful = true; break; }
                    if (kind == FrameKind.Request)
                    {
                        if (State != CommunicationState.Opened) continue;
                        string signature = frame.ReadString();
                        List<object> args = new List<object>();
                        while (frame.BaseStream.Position < frame.BaseStream.Length) args.Add(Wire.ReadValue(frame));
                        Thread worker = new Thread(() => Dispatch(id, signature, args.ToArray()));
                        worker.IsBackground = true;
                        worker.Name = "ServiceModel dispatch";
                        worker.Start();
                        continue;
                    }
                    Pending call;
                    lock (sync) pending.TryGetValue(id, out call);
                    if (call == null) continue;
                    if (kind == FrameKind.Reply)
                    {
                        List<object> values = new List<object>();
                        while (frame.BaseStream.Position < frame.BaseStream.Length) values.Add(Wire.ReadValue(frame));
                        call.Values = values.ToArray();
                    }
                    else
                    {
                        frame.ReadString();
                        call.Error = new FaultException(frame.ReadString());
                    }
                    call.Done.Set();
                }
            }
            catch (Exception)
            {
                // A broken connection ends the session below.
            }
            End(StateAfterRemoteEnd(graceful), false);
            lock (sync) stream.Dispose();
            runEnded.Set();
        }

        private void Dispatch(int id, string signature, object[] args)
        {
            byte[] answer;
            OperationContext.Current = new OperationContext(this);
            try
            {
                MethodInfo method;
                if (!incoming.TryGetValue(signature, out method))
                {
                    throw new InvalidOperationException("The contract has no operation " + signature + ".");
                }
                ParameterInfo[] parameters = method.GetParameters();
                for (int i = 0; i < parameters.Length; i++)
                {
                    Type type = parameters[i].ParameterType.IsByRef ? parameters[i].ParameterType.GetElementType() : parameters[i].ParameterType;
                    if (args[i] == null && type.IsValueType) args[i] = Activator.CreateInstance(type);
                }
                bool disposeAfterCall;
                object target = GetTarget(out disposeAfterCall);
                object result;
                try
                {
                    result = method.Invoke(target, args);
                }
                finally
                {
                    if (disposeAfterCall && target is IDisposable) ((IDisposable)target).Dispose();
                }
                answer = Wire.Frame(FrameKind.Reply, id, w =>
                {
                    Wire.WriteValue(w, result);
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        if (parameters[i].ParameterType.IsByRef) Wire.WriteValue(w, args[i]);
                    }
                });
            }
            catch (Exception e)
            {
                Exception error = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                answer = Wire.Frame(FrameKind.Fault, id, w => { w.Write(error.GetType().FullName); w.Write(error.Message); });
            }
            finally
            {
                OperationContext.Current = null;
            }
            try
            {
                if (State == CommunicationState.Opened) Send(answer);
            }
            catch (CommunicationException)
            {
                // The session has ended; nobody is waiting for this answer any more.
            }
        }

        /// <summary>
        /// Moves to a final state once: fails waiting calls, optionally says Bye, stops the socket
        /// and raises Closed or Faulted.
        /// </summary>
        protected void End(CommunicationState final, bool sayBye)
        {
            List<Pending> failed;
            bool wasOpen;
            lock (sync)
            {
                if (state == CommunicationState.Closed || state == CommunicationState.Faulted) return;
                wasOpen = state == CommunicationState.Opened;
                state = final;
                failed = pending.Values.ToList();
            }
            bool saidBye = wasOpen && sayBye && TrySayBye();
            foreach (Pending call in failed.Where(c => !c.Done.IsSet))
            {
                call.Error = new CommunicationException("The session ended (" + final + ") before a reply arrived.");
                call.Done.Set();
            }
            EventHandler handler = final == CommunicationState.Faulted ? Faulted : Closed;
            try
            {
                if (handler != null) handler(this, EventArgs.Empty);
            }
            finally
            {
                OnEnded();
                // Closed after the session's own clean-up, so a closing peer waiting for the end of
                // the connection sees that clean-up done.
                if (wasOpen && !saidBye) socket.Close();
            }
        }

        /// <summary>Sends Bye and shuts the sending half; the reader then drains until the other side closes.</summary>
        private bool TrySayBye()
        {
            try
            {
                byte[] bye = Wire.Frame(FrameKind.Bye, 0, null);
                lock (writeLock) stream.Write(bye, 0, bye.Length);
                socket.Shutdown(SocketShutdown.Send);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Ends the session gracefully; on a faulted channel it aborts and throws, as WCF does.</summary>
        public void Close()
        {
            if (State == CommunicationState.Faulted)
            {
                Abort();
                throw new CommunicationException("The communication channel is Faulted and cannot be closed.");
            }
            bool wasOpen = State == CommunicationState.Opened;
            End(CommunicationState.Closed, true);
            // Like WCF's close handshake: wait until the other side has ended the session too.
            if (wasOpen && Thread.CurrentThread != reader) runEnded.Wait(TimeSpan.FromSeconds(30));
        }

        public void Abort()
        {
            End(CommunicationState.Closed, false);
            lock (sync)
            {
                // Abort on a Faulted channel still moves it to Closed and raises Closed.
                if (state != CommunicationState.Faulted) return;
                state = CommunicationState.Closed;
            }
            EventHandler handler = Closed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Close();
        }

        private sealed class Pending
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim(false);
            public object[] Values;
            public Exception Error;
        }
    }

    /// <summary>A transparent proxy for a contract interface (public or internal) that forwards calls to a link.</summary>
    internal sealed class ChannelProxy : RealProxy
    {
        private readonly Link link;

        public ChannelProxy(Type contract, Link link) : base(contract)
        {
            this.link = link;
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            MethodInfo method = (MethodInfo)call.MethodBase;
            object[] args = (object[])call.Args.Clone();
            try
            {
                object result = method.DeclaringType.IsInterface ? link.Call(method, args) : method.Invoke(this, args);
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }
    }
}
