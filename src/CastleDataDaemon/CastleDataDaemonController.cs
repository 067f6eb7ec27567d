using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using CydeRa;
using Lobby.Tools;

namespace CastleDataDaemon
{
    /// <summary>
    /// Runs the castle data daemon, the program beside the client's own, in the background while
    /// the castle is shown. The daemon ends when its input says "stop" or closes.
    /// </summary>
    public class CastleDataDaemonController
    {
        private const string DAEMON_NAME = "CastleDataDaemon";

        private Process _daemon;

        public void Start()
        {
            if (IsRunning())
                return;
            var info = new ProcessStartInfo(Path.Combine(EnvironmentUtils.CastleExecutableDirectory, DAEMON_NAME));
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.CreateNoWindow = true;
            try
            {
                _daemon = Process.Start(info);
                CLI.Debug("Castle data daemon started, pid {0}", _daemon.Id);
            }
            catch (Win32Exception e)
            {
                _daemon = null;
                CLI.Warning("Castle data daemon not started: {0}", e.Message);
            }
        }

        public bool IsRunning()
        {
            return _daemon != null && !_daemon.HasExited;
        }

        /// <summary>
        /// Asks the daemon to stop and waits up to timeout seconds; then it is killed if still
        /// running, and the callback is called either way.
        /// </summary>
        public void Stop(float timeout, Action callback)
        {
            if (_daemon != null)
            {
                try
                {
                    _daemon.StandardInput.WriteLine("stop");
                    _daemon.StandardInput.Close();
                }
                catch (IOException)
                {
                }
                if (!_daemon.WaitForExit((int)(timeout * 1000)))
                {
                    CLI.Warning("Castle data daemon did not stop within {0} s, killed.", timeout);
                    _daemon.Kill();
                }
                _daemon.Dispose();
                _daemon = null;
            }
            if (callback != null)
                callback();
        }
    }
}
