namespace Flash
{
	/// <summary>
	/// One frame of a movie clip's timeline; a label names it for GetFrameByName.
	/// </summary>
	public class Frame
	{
		private string _label = string.Empty;

		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}
	}
}
