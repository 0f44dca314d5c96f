/*
 * Connects the local "Serial" device to a remote host at the view's address and port through a
 * ClientDeviceWrapper, and keeps the link up after faults. SwitchConnectionState toggles between
 * Connect and Disconnect, and each connect creates a fresh wrapper. A ConnectionFaulted event
 * starts a one-second timer that restarts itself; every 30 ticks it tries Connect without dialogs
 * and gives up after five failed attempts. The wrapper, timer, elapsed time and attempt count are
 * shared between UI calls and the timer's thread-pool callbacks.
 */
using System;
using QUAVOVO.LaserTest4.Devices;
using System.Timers;
using QUAVOVO.LaserTest4.Devices.Client;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    public class FormRemoteConnectionPresenter : IDisposable
    {
        private ClientDeviceWrapper wrappedDevice;
        private IFormRemoteConnection view;
        /// <summary>
        /// reconnectionTimeElapsed sums the tick intervals toward the 30-second wait.
        /// reconnectionAttempt counts failed reconnects and is reset to 0 when the loop ends.
        /// </summary>
        private System.Timers.Timer reconnectionTimer;
        private TimeSpan reconnectionTimeElapsed;
        private int reconnectionAttempt;
        private const int maxReconnectionAttempts = 5;

        public FormRemoteConnectionPresenter(IFormRemoteConnection view)
        {
            this.view = view;
        }

        /// <summary>
        /// The view's state is read from the wrapper afterwards, so a refused or failed connect
        /// shows as disconnected.
        /// </summary>
        public void SwitchConnectionState()
        {
            if (this.wrappedDevice != null && wrappedDevice.IsConnected)
            {
                this.Disconnect();
            }
            else
            {
                this.Connect(true);
            }

            view.ConnectionState = this.wrappedDevice.IsConnected;
        }

        /// <summary>
        /// Event handlers are attached only when the wrapper reports a connection. showUserMessages
        /// is false during automatic reconnection, so no dialog opens from the timer.
        /// </summary>
        private bool Connect(bool showUserMessages)
        {
            this.wrappedDevice = new ClientDeviceWrapper((IStringCommandDevice)DeviceHost.Instance.GetDeviceById("Serial"),
                view.Address + ":" + view.Port);

            try
            {
                this.wrappedDevice.Connect();

                if (this.wrappedDevice.IsConnected)
                {
                    view.Status = "Connected to " + view.Address + "!";
                    this.wrappedDevice.Disconnected += new EventHandler(wrappedDevice_Disconnected);
                    this.wrappedDevice.ConnectionFaulted +=
                        new EventHandler<EventArgs>(wrappedDevice_ConnectionFaulted);

                    return true;
                }
                else
                {
                    if (showUserMessages)
                        view.ShowError("Connection Refused.", "The remote connection was refused. The connection may already be in use!");

                    return false;
                }
            }
            catch (Exception ex)
            {
                if (showUserMessages)
                    view.ShowError("Unable to Connect!", ex.Message + Environment.NewLine + "Details: "
                        + (ex.InnerException != null ? ex.InnerException.Message : string.Empty));

                return false;
            }
        }

        /// <summary>
        /// Exceptions are swallowed. This also covers a call made before any wrapper exists, as
        /// when Dispose runs before any connect.
        /// </summary>
        private void Disconnect()
        {
            try
            {
                this.wrappedDevice.Disconnect();

                if (!wrappedDevice.IsConnected)
                    view.Status = "Not Connected!";
            }
            catch
            {
            }
        }

        private void wrappedDevice_ConnectionFaulted(object sender, EventArgs e)
        {
            this.AttemptReconnection();
        }

        private void wrappedDevice_Disconnected(object sender, EventArgs e)
        {
            view.Status = "Not Connected!";
            view.ConnectionState = false;
        }

        private void AttemptReconnection()
        {
            // A timer left from an earlier fault is released, so one loop runs at a time.
            if (this.reconnectionTimer != null)
                this.reconnectionTimer.Dispose();
            // With AutoReset false each tick fires once and the handler restarts the timer itself,
            // so ticks never overlap.
            this.reconnectionTimer = new System.Timers.Timer(1000);
            this.reconnectionTimer.Elapsed += new ElapsedEventHandler(reconnectionTimer_Elapsed);
            this.reconnectionTimer.AutoReset = false;
            this.reconnectionTimeElapsed = TimeSpan.Zero;
            this.reconnectionTimer.Start();
        }

        /// <summary>
        /// Each tick adds one second. Ticks 1 to 29 show a countdown, such as "29s" after the first
        /// tick and "05s" after the 25th, plus tries left (5 minus failures). At 30 seconds the
        /// count resets and Connect is tried; a failure adds one attempt and restarts the wait
        /// unless the count has reached 5. The loop ends, resetting the count and disposing the
        /// timer, once the wrapper is connected or the fifth attempt fails.
        /// </summary>
        private void reconnectionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!wrappedDevice.IsConnected)
            {
                TimeSpan currentDelay = TimeSpan.FromMilliseconds(this.reconnectionTimer.Interval);
                this.reconnectionTimeElapsed = this.reconnectionTimeElapsed.Add(currentDelay);

                if (this.reconnectionTimeElapsed.TotalSeconds >= 30)
                {
                    this.reconnectionTimeElapsed = TimeSpan.Zero;
                    // A successful Connect replaces wrappedDevice and attaches handlers to the new
                    // wrapper, so a later fault starts this loop again.
                    if (this.Connect(false))
                    {
                        this.view.ConnectionState = true;
                    }
                    else
                    {
                        this.reconnectionAttempt++;
                        if (this.reconnectionAttempt == maxReconnectionAttempts)
                        {
                            this.view.Status = "All Reconnection attempts failed!";
                        }
                        else
                        {
                            this.reconnectionTimer.Start();
                            return;
                        }
                    }
                }
                else
                {
                    this.view.Status = "Retrying connection in " + (30-this.reconnectionTimeElapsed.TotalSeconds).ToString("00s")
                        + ". Tries left: " + (maxReconnectionAttempts - this.reconnectionAttempt).ToString();
                    this.reconnectionTimer.Start();
                    return;
                }
            }

            this.reconnectionAttempt = 0;
            this.reconnectionTimer.Elapsed -= this.reconnectionTimer_Elapsed;
            this.reconnectionTimer.Dispose();
            this.reconnectionTimer = null;
        }

        public void Dispose()
        {
            // Taking the handler off ends the loop even if a running tick restarts the timer.
            if (this.reconnectionTimer != null)
            {
                this.reconnectionTimer.Stop();
                this.reconnectionTimer.Elapsed -= this.reconnectionTimer_Elapsed;
                this.reconnectionTimer.Dispose();
            }

            this.Disconnect();
            this.wrappedDevice = null;
        }
    }
}
