/*
 * Attaches file log listeners to CLI channels, using the assembly's title, configuration and
 * revision. InitializeFL gives the default channel a FileLogListener whose file name also uses the
 * channel name and the given time. Debug builds add the same listener for the chat, net and game
 * channels, and only non-debug builds buffer. InitializeEFL adds an ExceptionFileLogListener to
 * the default channel for error levels.
 */
using System;
using Lobby.Tools;
using CydeRa;
using CydeRa.Listeners;
using CydeRa.Log;

namespace Unity.Components.CydeRa
{
    public static class FileListenerRegistrator
    {
        public static void InitializeFL(string folder, DateTime now)
        {
            // One array entry holding a single value that combines six level flags, not six
            // separate entries.
            Level[] levels = { Level.Debug | Level.Assert | Level.DataAssert | Level.Info | Level.Warning | Level.Error };
            RegisterFL(CLI.DefaultChannel, now, folder, levels, !CLI.IsDebugVersion());

            if (CLI.IsDebugVersion())
            {
                RegisterFL(CLI.ChatChannel, now, folder, levels, !CLI.IsDebugVersion());
                RegisterFL(CLI.NetChannel, now, folder, levels, !CLI.IsDebugVersion());
                RegisterFL(CLI.GameChannel, now, folder, levels, !CLI.IsDebugVersion());
            }
        }

        private static void RegisterFL(Channel channel, DateTime now, string folder, Level[] levels, bool useBuffer)
        {
            channel.AddListener(new FileLogListener(
                LogUtils.GetLogFileName(AssemblyInfoAccessor.ShortTitle,
                    channel.Name,
                    now,
                    AssemblyInfoAccessor.Configuration,
                    AssemblyInfoAccessor.Revision),
                folder,
                useBuffer,
                levels));
        }

        public static void InitializeEFL(string folder)
        {
            // Debug builds pass three separate levels; other builds pass Error alone.
            Level[] levels = CLI.IsDebugVersion() ? new[] { Level.Assert, Level.DataAssert, Level.Error } : new[] { Level.Error };
            RegisterEFL(CLI.DefaultChannel, folder, levels);
        }
        
        private static void RegisterEFL(Channel channel, string folder, Level[] levels)
        {
            channel.AddListener(new ExceptionFileLogListener(
                AssemblyInfoAccessor.ShortTitle,
                channel.Name,
                AssemblyInfoAccessor.Configuration,
                AssemblyInfoAccessor.Revision,
                folder,
                levels));
        }
    }
}
