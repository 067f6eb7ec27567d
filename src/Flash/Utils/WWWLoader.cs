using System;

namespace Flash.Utils
{
	/// <summary>
	/// A download of one URL; the finishing action gets the loader once the download ends, with
	/// Error set when it failed.
	/// </summary>
	public class WWWLoader
	{
		private readonly string _url;
		private readonly Action<WWWLoader> _actionFinished;
		private string _error;
		private bool _isDone;

		public WWWLoader(string url, Action<WWWLoader> actionFinished)
		{
			_url = url;
			_actionFinished = actionFinished;
		}

		public string Url
		{
			get { return _url; }
		}

		/// <summary>
		/// Null while the download goes well.
		/// </summary>
		public string Error
		{
			get { return _error; }
		}

		public bool IsDone
		{
			get { return _isDone; }
		}

		public override string ToString()
		{
			return "Url :" + _url + "; Error :" + _error;
		}

		internal void Finish(string error)
		{
			_error = error;
			_isDone = true;
			if (_actionFinished != null)
			{
				_actionFinished(this);
			}
		}
	}
}
