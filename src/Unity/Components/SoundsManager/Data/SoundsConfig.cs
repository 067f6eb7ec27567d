namespace Unity.Components.SoundsManager.Data
{
	/// <summary>
	/// Where the sounds lie under Resources and how the main music flow runs.
	/// </summary>
	public class SoundsConfig
	{
		private string _soundsFolder = "Sounds";
		private string _musicFlowFolderA = "Sounds/MusicFlowA";
		private string _musicFlowFolderB = "Sounds/MusicFlowB";
		private float _tracksCrossLength = 3.0f;
		private float _tracksPauseLength = 0.0f;

		/// <summary>
		/// The folder a sound named by itself is loaded from.
		/// </summary>
		public string SoundsFolder
		{
			get { return _soundsFolder; }
		}

		/// <summary>
		/// The folder whose tracks make fraction A's music flow.
		/// </summary>
		public string MusicFlowFolderA
		{
			get { return _musicFlowFolderA; }
		}

		/// <summary>
		/// The folder whose tracks make fraction B's music flow.
		/// </summary>
		public string MusicFlowFolderB
		{
			get { return _musicFlowFolderB; }
		}

		/// <summary>
		/// Seconds one track of the flow fades into the next.
		/// </summary>
		public float TracksCrossLength
		{
			get { return _tracksCrossLength; }
		}

		/// <summary>
		/// Seconds of silence between tracks of the flow.
		/// </summary>
		public float TracksPauseLength
		{
			get { return _tracksPauseLength; }
		}
	}
}
