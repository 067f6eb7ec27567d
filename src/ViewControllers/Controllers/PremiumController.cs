using System;
using ModelData;
using ModelData.BasicTypes;
using ModelData.Influence2Logic;
using ViewModel;
using ViewModel.Models;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Keeps the lord's premium account view in step with the premium's end in the model, and
    /// sends the purchase of a premium period the screens ask for.
    /// </summary>
    public class PremiumController
    {
        private readonly PremiumInfo _premiumInfo;
        private readonly ModelData.ModelData _modelData;
        private readonly IAccountInfluence _accountInfluence;

        public PremiumController(PremiumInfo premiumInfo, ModelData.ModelData modelData, ConfigData configData,
            IGameScreenDispatcher dispatcher, IAccountInfluence accountInfluence)
        {
            _premiumInfo = premiumInfo;
            _modelData = modelData;
            _accountInfluence = accountInfluence;

            _modelData.LordInfo.OnPropertiesChangeEvent += OnLordInfoChanged;
            dispatcher.BuyPremiumAccount += OnBuyPremiumAccount;
            Fill();
        }

        private void OnLordInfoChanged(ModelDataObject lordInfo)
        {
            Fill();
        }

        /// <summary>
        /// The end is shown in the computer's local time; the seconds left count down to it.
        /// </summary>
        private void Fill()
        {
            long end = _modelData.LordInfo.PremiumAccountEnd;
            _premiumInfo.ActiveUntill = DateTimeOffset.FromUnixTimeSeconds(end).LocalDateTime;
            _premiumInfo.PremiumLeft = Math.Max(0, end - DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            _premiumInfo.IsActive = _modelData.IsPremiumAccount();
        }

        /// <summary>
        /// The period is the PremiumAccPeriodType the screen offered.
        /// </summary>
        private void OnBuyPremiumAccount(int period)
        {
            _accountInfluence.BuyPremium(period);
        }
    }
}
