/*
 * Base attribute for checks run against a MovieClip that report their last failure message.
 */
namespace Flash
{
	public abstract class ConstraintAttribute : System.Attribute
	{
		public abstract bool Validate(MovieClip target);
		public abstract string LastValidationError { get; }
	}
}
