/*
 * Shows a login form centred on the screen, with login and password fields, a guest checkbox and a
 * login button. Init fills in the localized texts, masks the password field and wires the button
 * to raise LoginClicked. A listener then reads Login, Pass and IsGuest straight from the controls.
 * Enabled switches all four inputs together and leaves the labels untouched.
 */
using System;

using Flash;
using Flash.Controls;

using FlashView.Controls;

namespace FlashView.Widgets
{
    internal class LoginWidget : Widget
    {
        private bool _enabled;

        [Bind("login_label")]
        private readonly TextField _loginLabel = new TextField();

        [Bind("inputTextLogin_mc")]
        private readonly FocusTextField _txtLogin = new FocusTextField();

        [Bind("pass_label")]
        private readonly TextField _passLabel = new TextField();

        [Bind("inputTextPassword_mc")]
        private readonly FocusTextField _txtPass = new FocusTextField();

        [Bind("checkBox_mc")]
        private readonly CheckBox _tbGuest = new CheckBox();

        [Bind("enter_btn")]
        private readonly TextButton _btnLogin = new TextButton();

        #region Properties

        /// <summary>
        /// Reads the field's current text on each access, with nothing cached or trimmed.
        /// </summary>
        public string Login { get { return _txtLogin.Text; } }

        public string Pass { get { return _txtPass.Text; } }

        public bool IsGuest { get { return _tbGuest.Checked; } }

        /// <summary>
        /// Only the stored flag is returned; the controls' own Enabled states are changed solely by
        /// this setter.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;

                _txtPass.Enabled = _enabled;
                _txtLogin.Enabled = _enabled;
                _tbGuest.Enabled = _enabled;
                _btnLogin.Enabled = _enabled;
            }
        }

        #endregion

        public event Action LoginClicked;

        protected override void Init()
        {
            base.Init();

            _loginLabel.Text = UILocalization.TextResources.LoginScreen_LoginLabel;
            _passLabel.Text = UILocalization.TextResources.LoginScreen_PassLabel;
            _tbGuest.Text = UILocalization.TextResources.LoginScreen_GuestCheckbox;
            _btnLogin.Text = UILocalization.TextResources.LoginScreen_LoginButton;

            // The password field is masked, and Pass still returns its plain text.
            _txtPass.IsPassword = true;

            _btnLogin.Click += OnLoginClick;
        }
        
        private void OnLoginClick(object sender, MouseEvent e)
        {
            // The click arguments are dropped; listeners get no data and read the properties
            // instead.
            Flash.Utils.EventHelper.Invoke(LoginClicked);
        }

        protected override void OnLayout(int width, int height)
        {
            // Centres the widget, e.g. a width of 800 and a widget Width of 300 give X 150.
            X = (width - Width)/2f;
            Y = (height - Height)/2f;
        }
    }
}
