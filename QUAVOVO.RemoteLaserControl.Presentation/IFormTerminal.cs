namespace QUAVOVO.RemoteLaserControl.Presentation
{
    /// <summary>
    /// Contract for a raw command terminal. The command is read out and the device response written
    /// back.
    /// </summary>
    public interface IFormTerminal
    {
        /// <summary>
        /// To specify the state of connection
        /// </summary>
        bool ConnectionState { set; }
        string CommandText { get;}
        string Response { set;}
    }
}
