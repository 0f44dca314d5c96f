namespace QUAVOVO.RemoteLaserControl.Presentation
{
    /// <summary>
    /// Contract for the screen that connects to a remote address and port.
    /// </summary>
    public interface IFormRemoteConnection
    {
        /// <summary>
        /// To specify the state of connection
        /// </summary>
        bool ConnectionState { set; }
        string Address { get; set; }
        string Port { get; set; }
        string Status { set; }
        void ShowError(string caption, string errorText);
    }
}
