// Stand-in for the framework's System.ServiceModel, carried over plain TCP. It is used because
// Mono's WCF can't carry these links (replies to value-returning callbacks never arrive and
// RemoteEndpointMessageProperty is never set). Only the members this project calls are here.
using System;

namespace System.ServiceModel
{
    public enum SessionMode { Allowed, Required, NotAllowed }

    /// <summary>
    /// Recorded only: the stand-in always dispatches each incoming call on its own thread, which is
    /// what Multiple asks for (the only mode this project uses).
    /// </summary>
    public enum ConcurrencyMode { Single, Reentrant, Multiple }

    public enum InstanceContextMode { PerSession, PerCall, Single }

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, Inherited = false)]
    public sealed class ServiceContractAttribute : Attribute
    {
        public SessionMode SessionMode { get; set; }

        /// <summary>The contract the other side of a session implements and can be called back on.</summary>
        public Type CallbackContract { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class OperationContractAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceBehaviorAttribute : Attribute
    {
        public ServiceBehaviorAttribute()
        {
            ConcurrencyMode = ConcurrencyMode.Single;
            InstanceContextMode = InstanceContextMode.PerSession;
        }

        public ConcurrencyMode ConcurrencyMode { get; set; }

        public InstanceContextMode InstanceContextMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CallbackBehaviorAttribute : Attribute
    {
        public ConcurrencyMode ConcurrencyMode { get; set; }
    }
}
