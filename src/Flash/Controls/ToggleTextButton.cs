namespace Flash.Controls
{
	/// <summary>
	/// A toggle button with a caption in its label text field, which lets the pointer through to
	/// the button.
	/// </summary>
	public class ToggleTextButton : ToggleButton
	{
		[Bind("label_txt")]
		private readonly TextField _textField = new TextField();

		public ToggleTextButton()
		{
			_textField.MouseEnabled = false;
		}

		public virtual string Text
		{
			get { return _textField.Text; }
			set { _textField.Text = value; }
		}

		/// <summary>
		/// The caption is centred vertically on the button.
		/// </summary>
		public bool AutopositionTextVertically { get; set; }

		protected TextField TextField
		{
			get { return _textField; }
		}

		internal override void CopyStateFrom(DisplayObject source)
		{
			base.CopyStateFrom(source);
			ToggleTextButton button = source as ToggleTextButton;
			if (button != null)
			{
				AutopositionTextVertically = button.AutopositionTextVertically;
			}
		}
	}
}
