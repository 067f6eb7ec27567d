/*
 * Fills the binds view model with one Bind per command whose mapped description is visible, and
 * remembers each bind's command. A write stores the bind's desired keys for its command, and a
 * reset restores every command in the handler. In both cases the shown keys are read back from the
 * handler rather than copied from the request, so the view shows what the handler actually holds.
 */
using System.Collections.Generic;
using CastleTypes;
using ViewControllers.Binds;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Shows the key bindings of the commands that have a description, writes the keys the player
    /// chose and resets them to the defaults.
    /// </summary>
    public class BindsController
    {
        private readonly BindsHandler _bindsHandler;
        private readonly BindsViewModel _binds;
        /// <summary>
        /// Holds only the shown binds. A write for a bind missing from it is ignored.
        /// </summary>
        private readonly Dictionary<Bind, string> _commands = new Dictionary<Bind, string>();

        public BindsController(IGameScreenDispatcher dispatcher, BindsHandler bindsHandler, ObjectMapper<BindDescription, Bind> bindMapper)
        {
            _bindsHandler = bindsHandler;
            _binds = dispatcher.ViewModels.Binds;
            foreach (string command in bindsHandler.Commands)
            {
                Bind bind = bindMapper.Create(new BindDescription { command = command });
                if (!bind.Visible)
                    continue;
                bind.Keys = bindsHandler.GetKeys(command);
                _commands[bind] = command;
                _binds.Add(bind);
            }
            dispatcher.WriteBind += OnWriteBind;
            dispatcher.ResetBinds += OnResetBinds;
        }

        private void OnWriteBind(Bind bind)
        {
            string command;
            if (!_commands.TryGetValue(bind, out command))
                return;
            _bindsHandler.SetKeys(command, bind.DesiredKeys);
            bind.Keys = _bindsHandler.GetKeys(command);
        }

        private void OnResetBinds()
        {
            _bindsHandler.Reset();
            foreach (KeyValuePair<Bind, string> bind in _commands)
            {
                // A reset touches every command at once, so every shown bind is read again.
                bind.Key.Keys = _bindsHandler.GetKeys(bind.Value);
            }
        }
    }
}
