/*
 * Displays one hero's skins as a carousel: an image, the skin name, left and right arrows and a
 * warning tooltip. Arrow clicks step through the visible skins, bought ones first, and either
 * dispatch a SelectHeroSkinEvent or preview the skin locally. SetHero gives the control its hero
 * and subscribes to that hero's HeroUpdated event, whose handler re-selects the hero's current
 * skin. Each selection refreshes the image, the child buttons control and the warning. An optional
 * animation slides the previous image out while the new one grows in.
 */
using System;
using System.Collections.Generic;
using FlashView.Animations;
using FlashView.Events;
using Flash;
using Flash.Controls;
using UnityEngine;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;
using Button = Flash.Controls.Button;
using System.Linq;

namespace FlashView.Controls.Heroes
{
    internal class HeroSkinControl: Control
    {
        /// <summary>
        /// Horizontal offset in pixels that the outgoing image slides; its sign picks the
        /// direction.
        /// </summary>
        private const int DISTANCE = 80;

        /// <summary>
        /// Reused buffer that GetSortedHeroSkins rebuilds on each call, so every caller gets this
        /// same list instance.
        /// </summary>
        private readonly List<HeroSkin> _heroSkins = new List<HeroSkin>(0);
        /// <summary>
        /// These contexts let UpdateSkinVisual stop running size animations before it measures the
        /// new image.
        /// </summary>
        private readonly AnimationContext _widthAnimationContext = new AnimationContext();
        private readonly AnimationContext _heightAnimationContext = new AnimationContext();

        [Bind("heroBtns_mc")]
        private readonly HeroSkinButtonsControl _buttons;

        [Bind("img1")]
        private readonly ImageBox _skinImage = new ImageBox();

        [Bind("img2")]
        private readonly ImageBox _animationImage = new ImageBox();

        [Bind("left")]
        private readonly Button _btnLeft = new Button();

        [Bind("right")]
        private readonly Button _btnRight = new Button();

        [Bind("heroName_txt")]
        private readonly TextField _txtHeroName = new TextField();

        [Bind("warning")]
        private readonly SystemTooltipControl _warning = new SystemTooltipControl();

        /// <summary>
        /// Full-size image dimensions. Animate grows the image from 80% of these back to 100%.
        /// </summary>
        private float _startWidth;
        private float _startHeight;

        private Hero _hero;
        /// <summary>
        /// The skin shown before the latest selection. It decides the slide direction and is the
        /// outgoing image in Animate.
        /// </summary>
        private HeroSkin _previousSkin;
        private HeroSkin _selectedSkin;
        /// <summary>
        /// When false, the arrows stay hidden and SetHero forces the hero's first skin.
        /// </summary>
        private bool _canUseSkins = true;

        public HeroSkinControl(LordViewModel lordViewModel, EventsViewModel events)
        {
            _buttons = new HeroSkinButtonsControl(lordViewModel, events);
        }

        /// <summary>
        /// The previous skin must be recorded before the selection is replaced, because
        /// UpdateSkinVisual compares the indices of both.
        /// </summary>
        private void SetSelectedSkin(HeroSkin skin, bool animate)
        {
            _previousSkin = _selectedSkin;
            _selectedSkin = skin;
            _buttons.SelectedSkin = _selectedSkin;
            UpdateSkinVisual(animate);
            UpdateWarningText();
        }
        
        /// <summary>
        /// Builds the navigation order: visible bought skins, then visible unbought ones, each in
        /// the hero's own order. Hidden skins are left out, so IndexOf on a hidden selected skin
        /// gives -1. The list is empty when no hero is set.
        /// </summary>
        private List<HeroSkin> GetSortedHeroSkins()
        {
            _heroSkins.Clear();
            if (_hero != null)
            {
                _heroSkins.AddRange(_hero.Skins.Where(s => s.IsBought && s.IsVisible));
                _heroSkins.AddRange(_hero.Skins.Where(s => !s.IsBought && s.IsVisible));
            }
            return _heroSkins;
        }
        
        public bool IsButtonsVisible
        {
            get { return _buttons.Visible; }
            set { _buttons.Visible = value; }
        }

        protected override void Init()
        {
            base.Init();

            _txtHeroName.Text = string.Empty;
            _startWidth = _skinImage.Width;
            _startHeight = _skinImage.Height;
            _animationImage.Alpha = 0f;
            _skinImage.SizeMode = ImageSizeMode.AutoSize;
            _animationImage.SizeMode = ImageSizeMode.AutoSize;

            _btnLeft.Click += OnBtnLeftClick;
            _btnRight.Click += OnBtnRightClick;
        }

        public void SetHero(Hero hero)
        {
            SetHero(hero, true);
        }

        public void SetHero(Hero hero, bool canUseSkins)
        {
            // Detaches from the old hero so that only the current hero can trigger OnHeroUpdated.
            if (_hero != null)
            {
                _hero.HeroUpdated -= OnHeroUpdated;
            }

            _canUseSkins = canUseSkins;
            _hero = hero;
            _buttons.SelectedHero = _hero;

            if (_hero != null)
            {
                _txtHeroName.TextColor = new Color(_hero.ForceColor[0], _hero.ForceColor[1], _hero.ForceColor[2]);
                // With skins disabled, a hero wearing another skin gets a request to switch back
                // to Skins[0]. The display shows Skins[0] at once, without animation.
                if (!canUseSkins && _hero.CurrentSkin != _hero.Skins[0])
                {
                    DispatchEvent(new SelectHeroSkinEvent(_hero, _hero.Skins[0]));
                }
                SetSelectedSkin(canUseSkins ? _hero.CurrentSkin : _hero.Skins[0], false);
                _heroSkins.Capacity = _hero.Skins.Count;
            }

            if (_hero != null)
            {
                _hero.HeroUpdated += OnHeroUpdated;
            }
        }

        private void UpdateSkinVisual(bool animate)
        {
            if (_hero == null)
            {
                return;
            }

            var skins = GetSortedHeroSkins();
            _txtHeroName.Text = _selectedSkin.Name;
            // Stopping the size animations first means the image's width and height are not read
            // in the middle of an animation.
            _widthAnimationContext.StopAnimation(true);
            _heightAnimationContext.StopAnimation(true);

            _skinImage.Image = _selectedSkin.Image;
            // Centers the new image. For example, a control 300 wide with a 200-wide image gives X
            // = 50.
            _skinImage.X = (Width - _skinImage.Width) / 2f;
            _skinImage.Y = (Height - _skinImage.Height) / 2f;
            _animationImage.X = _skinImage.X;
            _animationImage.Y = _skinImage.Y;
            // These become the target size for the grow effect in Animate.
            _startWidth = _skinImage.Width;
            _startHeight = _skinImage.Height;

            // The arrows appear only when there are at least two visible skins and skins may be
            // used.
            _btnRight.Visible = _btnLeft.Visible = skins.Count > 1 && _canUseSkins;

            // An index of -1 means the skin is not in the list. For the selected skin it disables
            // the left arrow. For the previous skin it makes the slide go left.
            var curSkin = skins.IndexOf(_selectedSkin);
            var prevSkin = skins.IndexOf(_previousSkin);
            _btnLeft.Enabled = curSkin > 0;
            _btnRight.Enabled = curSkin < skins.Count - 1;

            // Moving to a lower index slides the old image right (+80); any other move slides it
            // left (-80). Nothing animates when animate is false or the control is hidden
            // somewhere in its hierarchy.
            if (animate && IsVisibleThroughHierarchy())
            {
                if (curSkin < prevSkin)
                {
                    Animate(DISTANCE);
                }
                else
                {
                    Animate(-DISTANCE);
                }
            }
        }

        /// <summary>
        /// The arrows pass a step of -1 or +1. Indices outside the list are ignored, so the first
        /// and last skins stop the carousel. A selected skin missing from the list counts as index
        /// -1, so +1 lands on the first skin.
        /// </summary>
        private void ChooseSkin(int step)
        {
            if (_hero == null)
            {
                return;
            }
            var skins = GetSortedHeroSkins();
            int curSkind = skins.IndexOf(_selectedSkin);
            curSkind += step;
            if (curSkind >= 0 && curSkind < skins.Count)
            {
                var newSkin = skins[curSkind];
                // For a hired hero, a bought skin other than the current one is only requested
                // through the event; this method does not change the selection itself. Any other
                // target is previewed locally and animates only if it differs from the shown skin.
                if (_hero.IsHired && newSkin.IsBought && newSkin != _hero.CurrentSkin)
                {
                    DispatchEvent(new SelectHeroSkinEvent(_hero, newSkin));
                }
                else
                {
                   SetSelectedSkin(newSkin, newSkin != _selectedSkin); 
                }
            }
        }

        private void Animate(float distance)
        {
            // There is nothing to slide out before the first selection.
            if (_previousSkin == null) return;
            _animationImage.Image = _previousSkin.Image;
            // The X at which a full-size image is centered. For example, control width 300 and
            // start width 200 give 50.
            var startPos = (Width - _startWidth) / 2f;
            _animationImage.Y = (Height - _animationImage.Height) / 2f;
            _skinImage.Y = (Height - _skinImage.Height) / 2f;

            //анимационный имидж отправляем вытезать на позицию ушедшего
            GeneralAnimations.FadeOut(
                GeneralAnimations.SlideHorizontaly(_animationImage, 0.33333334f, startPos, startPos + distance,
                    item => item.X = startPos), 0.33333334f);
            //основная картинка выезжает из центра
            GeneralAnimations.FadeIn(
                GeneralAnimations.AnimateHeight(
                    GeneralAnimations.AnimateWidth(_skinImage, 0.5f, _startWidth * 0.8f, _startWidth, null, _widthAnimationContext),
                    0.5f, _startHeight * 0.8f, _startHeight, null, _heightAnimationContext), 0.5f);
            // On rightward steps the new image also slides in from 20% of its width to the right.
            // With the numbers above it moves from 90 to 50 over 0.5 s.
            if (distance < 0)
            {
                GeneralAnimations.SlideHorizontaly(_skinImage, 0.5f, startPos + _startWidth * 0.19999999f, startPos);
            }
        }
        
        /// <summary>
        /// An unhired hero takes priority over an unbought skin. The tooltip is shown only when one
        /// of these texts is set.
        /// </summary>
        private void UpdateWarningText()
        {
            if (_hero != null && !_hero.IsHired)
            {
                _warning.TooltipText = UILocalization.TextResources.HeroNotBought;
                
            }
            else if (_selectedSkin != null && !_selectedSkin.IsBought)
            {
                _warning.TooltipText = UILocalization.TextResources.SkinNotBought;
            }
            else
            {
                _warning.TooltipText = string.Empty;
            }
            _warning.Visible = !string.IsNullOrEmpty(_warning.TooltipText);
        }

        private void OnHeroUpdated(Hero hero)
        {
            // Animates only when the hero's current skin differs from the one shown.
            SetSelectedSkin(hero.CurrentSkin, hero.CurrentSkin != _selectedSkin);
        }

        private void OnBtnLeftClick(object sender, MouseEvent e)
        {
            ChooseSkin(-1);
        }

        private void OnBtnRightClick(object sender, MouseEvent e)
        {
            ChooseSkin(1);
        }
    }
}
