namespace Flash.Controls
{
	/// <summary>
	/// A push button with a caption in its label text field, which lets the pointer through to
	/// the button.
	/// </summary>
	public class TextButton : Button
	{
		[Bind("label_txt")]
		private readonly TextField _textField = new TextField();

		public TextButton()
		{
			_textField.MouseEnabled = false;
		}

		public string Text
		{
			get { return _textField.Text; }
			set { _textField.Text = value; }
		}

		protected TextField TextField
		{
			get { return _textField; }
		}
	}
}
