using System;
using ViewModel.Entities;

namespace ViewModel
{
    /// <summary>
    /// The login screen where a new player picks his faction and nickname.
    /// </summary>
    public interface ISelectFractionDispatcher : IErrorHandler
    {
        /// <summary>
        /// Raised with the faction and nickname the player chose.
        /// </summary>
        event Action<FractionType, string> AccountActivationRequest;

        /// <summary>
        /// Raised with the nickname the player confirmed.
        /// </summary>
        event Action<string> OnNicknameAccepted;

        void SwitchToSelectFraction();

        void SwitchToSelectFraction(string nickname, Gender gender);

        void SwitchToNameConfirmation();

        void SetDefaultFraction(FractionType faction);

        void SwitchToLoading();

        void SwitchToDefaultState();
    }
}
