/*
 * Inner button of a hero portrait that shows one of several looks: a player avatar on a friend
 * background, a hero image, an unknown-hero image, or an empty or bot slot, next to a name field.
 * Each look-setting method calls ResetVisual first, so switching looks never leaves the previous
 * image visible. Init records the name field's starting width and color, which
 * SetInitialHeroNameWidth(true) and the one-argument SetPlayerName later fall back to, so those
 * calls rely on Init having run.
 */
namespace FlashView.Controls
{
    using System;
    using Flash;
    using Flash.Utils;
    using Flash.Controls;
    using ViewModel.Entities;

    internal class HeroPortraitButton : Button
    {
        // Consts.

        private const string UnknownAvatar = "UI/Textures/UnknownMain";
        private const string RandomHero = "UI/Styles/Icons/Heroes/RandomHero";

        // Fields.

        private UnityEngine.Color _initialTextColor;
        private float _initialNameWidth;

        [Bind("matchmakinglHeroIcon_icn")]
        private readonly ImageBox _imgHero = new ImageBox();
        [Bind("friendIcon")]
        private readonly ImageBox _imgAvatar = new ImageBox();
        [Bind("randomTeam")]
        private readonly MovieClip _botIcon = new MovieClip();
        [Bind("backFriend")]
        private readonly Control _friendBack = new Control();
        [Bind("noHeroIcon")]
        private readonly MovieClip _noHeroIcon = new MovieClip();
        [Bind("plus")]
        private readonly MovieClip _plus = new MovieClip();
        [Bind("heroName_mc")]
        private readonly MovieClip _nameBack = new MovieClip();
        [Bind("name_txt")]
        private readonly TrimmedTooltipText _heroName = new TrimmedTooltipText();
        [Bind("comboSign")]
        private readonly MovieClip _comboSign = new MovieClip();

        // Methods.

        protected override void Init()
        {
            base.Init();
            // Captured before any resizing, for SetInitialHeroNameWidth(true) to restore.
            _initialNameWidth = _heroName.Width;
            _botIcon.Visible = false;
            _noHeroIcon.Visible = false;
            _plus.Visible = false;

            _imgAvatar.SizeMode = ImageSizeMode.StretchToCurrent;
            _imgHero.SizeMode = ImageSizeMode.StretchToCurrent;
            // If an avatar fails to load, the avatar box falls back to UnknownAvatar.
            _imgAvatar.OnError += (s, a) =>
            {
                _imgAvatar.Image = UnknownAvatar;
            };

            ClickSound = string.Empty;

            _heroName.Align = TextAlignment.MiddleCenter;
            _heroName.AutoHeight = true;
            _heroName.AutoWidth = false;
            _initialTextColor = _heroName.TextColor;
        }

        public void LoadEmptySlot(bool isBot)
        {
            ResetVisual();
            // An empty player slot shows the plus sign and a bot slot the bot icon; both show the
            // friend background and the combo sign.
            _plus.Visible = !isBot;
            _botIcon.Visible = isBot;
            _friendBack.Visible = true;
            _comboSign.Visible = true;
        }

        public void SetPlayerAvatar(string avatar)
        {
            ResetVisual();
            _imgAvatar.Visible = true;
            _friendBack.Visible = true;

            _imgAvatar.Image = UnknownAvatar; // Это нужно чтобы при смене иконки на ту, которую выполняется медленно первая цеплялась на замену.
            
            // Если иконка не задана, загружаем стандартную.
            _imgAvatar.Image = String.IsNullOrEmpty(avatar) ? UnknownAvatar : avatar;
        }

        public void SetHeroImage(string heroImage)
        {
            ResetVisual();           
            _imgHero.Visible = true;
            _imgHero.Image = heroImage;
        }

        public void ShowUknownHero()
        {
            ResetVisual();
            // RandomHero is the image used when the hero is not known yet.
            _imgHero.Image = RandomHero;
            _imgHero.Visible = true;
        }

        /// <summary>
        /// The name text, its width and the name background are not touched here, so callers set
        /// the name separately.
        /// </summary>
        public void ResetVisual()
        {
            _plus.Visible = false;
            _botIcon.Visible = false;
            _imgHero.Visible = false;
            _friendBack.Visible = false;
            _imgAvatar.Visible = false;
            _comboSign.Visible = false;
            _noHeroIcon.Visible = false;
        }

        public void SetPlayerName(string userName)
        {
            // Uses the color read from the field in Init, which undoes any force color set
            // earlier.
            SetPlayerName(userName, _initialTextColor);
        }

        public void SetPlayerName(string userName, UnityEngine.Color color)
        {
            _heroName.Text = userName;
            _heroName.TextColor = color;
        }

        public void SetInitialHeroNameWidth(bool value)
        {
            if (value)
            {
                _heroName.Width = _initialNameWidth;
            }
            else
            {
                // The width fills the background with equal margins on both sides: a background at
                // X 10 with width 120 and a name at X 14 gives 120 - 2 * 4 = 112.
                _heroName.Width = _nameBack.Width - 2 *(_heroName.X - _nameBack.X);
            }
        }

        public void ShowHeroName(bool show)
        {
            _heroName.Visible = show;
        }
    }
}
