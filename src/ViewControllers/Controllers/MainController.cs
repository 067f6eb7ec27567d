using ModelData.Influence2Logic;
using ViewModel;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// The main panel's zoom and full-screen buttons: a zoom button steps the castle camera
    /// (1 towards the close-up, -1 towards the overhead view), and the buttons follow the camera's
    /// mode and the end of its chain.
    /// </summary>
    public class MainController
    {
        private readonly IGameScreenDispatcher _dispatcher;
        private readonly ICameraInfluence _cameraInfluence;

        public MainController(IComponentsAccessor accessors, IGameScreenDispatcher dispatcher, ICameraInfluence cameraInfluence)
        {
            _dispatcher = dispatcher;
            _cameraInfluence = cameraInfluence;

            _dispatcher.ZoomIn += OnZoomIn;
            _dispatcher.ZoomOut += OnZoomOut;
            _dispatcher.FullScreen += OnFullScreen;

            accessors.SceneEvents.CameraModeChanged += OnCameraModeChanged;
            accessors.SceneEvents.CameraModeLimitReached += OnCameraModeLimitReached;
        }

        private void OnZoomIn()
        {
            _cameraInfluence.SwitchCameraMode(1);
        }

        private void OnZoomOut()
        {
            _cameraInfluence.SwitchCameraMode(-1);
        }

        private void OnFullScreen(bool fullScreen)
        {
            _cameraInfluence.SwitchFullscreen(fullScreen);
        }

        /// <summary>
        /// The three views around the castle are the beautiful ones; a mode with no interface
        /// counterpart (the shaking camera) leaves the screen as it is.
        /// </summary>
        private void OnCameraModeChanged(CameraMode mode)
        {
            if (mode == CameraMode.None || mode == CameraMode.NonMatching)
                return;
            _dispatcher.SetBeutifulCameraMode(mode == CameraMode.Broken360 || mode == CameraMode.Near360 || mode == CameraMode.Far360);
        }

        /// <summary>
        /// 1 when the camera reached the close-up end, -1 at the overhead end, 0 in between.
        /// </summary>
        private void OnCameraModeLimitReached(int limit)
        {
            _dispatcher.EnableZoomIn(limit != 1);
            _dispatcher.EnableZoomOut(limit != -1);
        }
    }
}
