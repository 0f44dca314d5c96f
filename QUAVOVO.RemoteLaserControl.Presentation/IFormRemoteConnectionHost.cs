/*
 * View contract for hosting remote clients: presenters push status and terminal text, and read the
 * listening port, formatter choice and blacklist.
 */
using System.Collections.Generic;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    public interface IFormRemoteConnectionHost
    {
        string Status { set;}

        bool RemoteClientConnected { set; }

        string SelectedCommandFormatter { get;}

        string ListeningPort { get;}

       void AddTerminalText(string text);

        void ShowControlPanelForm();

        List<string> BlacklistedClients { get; set; }
    }
}
