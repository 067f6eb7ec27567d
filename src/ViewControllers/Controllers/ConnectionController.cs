using ViewModel;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Shows on the screen and in the lord's view model that the connection to the server was lost
    /// and when it came back.
    /// </summary>
    public class ConnectionController
    {
        private readonly IGameScreenDispatcher _dispatcher;

        public ConnectionController(IComponentsAccessor accessors, IGameScreenDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
            accessors.SceneEvents.ConnectionLostEvent += OnConnectionLost;
            accessors.SceneEvents.ConnectionRestoreEvent += OnConnectionRestore;
        }

        private void OnConnectionLost()
        {
            SetConnectionLost(true);
        }

        private void OnConnectionRestore()
        {
            SetConnectionLost(false);
        }

        private void SetConnectionLost(bool isConnectionLost)
        {
            _dispatcher.ViewModels.Lord.IsConnectionLost = isConnectionLost;
            _dispatcher.SetConnectionLost(isConnectionLost);
        }
    }
}
