/*
 * Switches the lobby between its normal and premium skin as the player's premium state changes,
 * and plays music cues for it. The constructor loads the skin config and subscribes one handler to
 * property changes on both the model and its lord info. It also applies the premium skin at once
 * if premium is already active. The handler compares the live premium flag and end time against
 * cached copies to tell activation, deactivation and prolongation apart. Skins go through
 * null-checked helpers that raise a data assert instead of acting on a missing skin.
 */
using Lobby.UI.Skins;
using ModelData;
using ModelData.BasicTypes;
using ModelData.Logic.Utils;
using CydeRa;
using Unity.Components;
using SoundsManager = Unity.Components.SoundsManager;
using UnityEngine;

namespace Lobby.UI.Skins
{
    public class SkinsSwitcher  
    {
        private const float PremiumSkinFadeLength = 2f;
        private SkinsConfig _config;
        private EffectsManager _effects;

        private ModelData.ModelData _model;
        private bool _isPremium;
        private long _cachedPremiumExpiration;

        public SkinsSwitcher(ModelData.ModelData model, EffectsManager effects)
        {
            _effects = effects;
            _model = model;
            _config = SkinsConfig.GetConfig();
            
            if(_config == null)
            {
                CLI.DataAssert("Can't find SkinsConfig. Check that object with tag '{0}' exist.", "SkinsConfig");
                // Returning here leaves no handlers subscribed, so this instance never switches
                // skins later.
                return;
            }

            _model.LordInfo.OnPropertiesChangeEvent += OnPremiumDataChanged;
            _model.OnPropertiesChangeEvent += OnPremiumDataChanged;

            // Premium only counts from expansion level 1 upward, matching the early return in the
            // handler.
            if(_model.IsPremiumAccount() && _model.LordInfo.LevelOfExpansion >= 1)
            {
                _isPremium = true;
                ApplySkin(_config.Premium);
            }

            // Cached so the handler can tell when the premium end time is later pushed forward.
            _cachedPremiumExpiration = _model.LordInfo.PremiumAccountEnd;

        }

        private void OnPremiumDataChanged(ModelDataObject obj)
        {
            // Below expansion level 1 every change is ignored, including losing premium, so
            // _isPremium keeps its old value.
            if(_model.LordInfo.LevelOfExpansion < 1)
                return;

            //switch skin
            if(_isPremium != _model.IsPremiumAccount())
            {
                _isPremium = _model.IsPremiumAccount();
                CLI.Debug("Updating [{0}] premium skin...", _isPremium ? "enabling" : "disabling");
                // Re-caching on a switch means only a later increase of the end time counts as a
                // prolongation.
                _cachedPremiumExpiration = _model.LordInfo.PremiumAccountEnd;

                if(_isPremium)
                    OnPremiumActivated();
                else
                    OnPremiumDeActivated();

                return;
            }

            // Only a strictly later end time counts: with 1000 cached, a new 1000 does nothing,
            // while 1500 plays the cue and caches 1500.
            if(_isPremium && _cachedPremiumExpiration < _model.LordInfo.PremiumAccountEnd)
            {
                _cachedPremiumExpiration = _model.LordInfo.PremiumAccountEnd;
                OnPremiumProlonged();
            }
        }

        //music
        private void OnPremiumProlonged()
        {
            // Music is faded out for the jingle and faded back in after 6 seconds.
            SoundsManager.Sound.FadeOutMusicVolume(0.5f,0);
            SoundsManager.Sound.PlayUI("GoldenAge");
            UnityTimer.WaitForSeconds(6,() =>  SoundsManager.Sound.FadeInMusicVolume(0.5f) );
        }

        private void OnPremiumActivated()
        {
            SoundsManager.Sound.FadeOutMusicVolume(0.5f,0);
            SoundsManager.Sound.PlayUI("GoldenAgeStart");
            // The skin is applied through the fade cycle's first callback, and the second plays
            // the follow-up cue and restores music after 6 seconds.
            _effects.PlayFadeInFadeOutCycle(PremiumSkinFadeLength,  ()=> ApplySkin(_config.Premium), () => 
            {
                SoundsManager.Sound.PlayUI("GoldenAge");
                UnityTimer.WaitForSeconds(6,() => SoundsManager.Sound.FadeInMusicVolume(0.5f) );
            });
        }

        private void OnPremiumDeActivated()
        {
            // Deactivation reverts immediately, with no fade or sound.
            RevertSkin(_config.Premium);
        }

        /// <summary>
        /// Picks Apply or Revert by the flag, and asserts on a null skin like the two helpers
        /// below.
        /// </summary>
        public void UpdateSkin(GameObjectPermutation skin, bool isApplying)
        {
            if(skin != null)
            {
                if(isApplying)
                {
                    skin.Apply();
                }
                else
                {
                    skin.Revert();
                }
            }
            else
            {
                ShowNullSkinMessage();
            }
        }
        
        public void ApplySkin(GameObjectPermutation skin)
        {
            if(skin != null)
            {
                skin.Apply();
            }
            else
            {
                ShowNullSkinMessage();
            }
        }
        
        public void RevertSkin(GameObjectPermutation skin)
        {
            if(skin != null)
                skin.Revert();
            else
                ShowNullSkinMessage();
        }

        private void ShowNullSkinMessage()
        {
            CLI.DataAssert("Trying to apply null skin.");
        }

    }
}
