using System;

namespace Flash
{
	/// <summary>
	/// The number of frames a clip's timeline has; on a field it overrides the one on the field's class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
	public sealed class FramesCountConstraintAttribute : ConstraintAttribute
	{
		private readonly int _framesCount;
		private string _lastValidationError = string.Empty;

		public FramesCountConstraintAttribute(int framesCount)
		{
			_framesCount = framesCount;
		}

		public int FramesCount
		{
			get { return _framesCount; }
		}

		public override bool Validate(MovieClip target)
		{
			if (target.TotalFrames == _framesCount)
			{
				_lastValidationError = string.Empty;
				return true;
			}
			_lastValidationError = string.Format("'{0}' has {1} frames, {2} expected", target.Name, target.TotalFrames, _framesCount);
			return false;
		}

		public override string LastValidationError
		{
			get { return _lastValidationError; }
		}
	}
}
