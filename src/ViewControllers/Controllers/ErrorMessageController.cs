using ModelData;
using ViewModel;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Shows the player why the game's rules refused an action, as the logic validator reports it.
    /// </summary>
    public class ErrorMessageController
    {
        private readonly IGameScreenDispatcher _dispatcher;

        public ErrorMessageController(IComponentsAccessor accessors, IGameScreenDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
            accessors.LogicValidator.LogicErrorEvent += OnLogicError;
        }

        /// <summary>
        /// No text table entry names these errors, so the error's own name is shown, as the text
        /// table shows a name it lacks. None of them ends the session.
        /// </summary>
        private void OnLogicError(LogicValidatorError error)
        {
            if (error == LogicValidatorError.OK)
                return;
            _dispatcher.ShowError(error.ToString(), false);
        }
    }
}
