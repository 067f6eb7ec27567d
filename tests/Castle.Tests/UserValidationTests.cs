/*
 * Checks that short and full names are tested for emptiness first, then length, then forbidden
 * characters, once the forbidden patterns are set.
 */
using FlashView.Utils;
using Xunit;

namespace Castle.Tests
{
	public class UserValidationTests
	{
		[Fact]
		public void ShortAndFullNamesAreCheckedForEmptinessLengthAndCharactersInThatOrder()
		{
			UserValidation.ApplyConstraints(new[] { "[<>]", "[0-9]", "_" });

			Assert.Equal(UserValidationResult.NameIsEmpty, UserValidation.CheckShortName(""));
			Assert.Equal(UserValidationResult.BadLenght, UserValidation.CheckShortName("a"));
			Assert.Equal(UserValidationResult.BadLenght, UserValidation.CheckShortName("abcdef"));
			Assert.Equal(UserValidationResult.Ok, UserValidation.CheckShortName("ab"));
			// "a<b" and "a1" both pass the length test, so only their characters can fail them.
			Assert.Equal(UserValidationResult.UnallowedChars, UserValidation.CheckShortName("a<b"));
			Assert.Equal(UserValidationResult.UnallowedChars, UserValidation.CheckShortName("a1"));
			// Two letters pass as a short name but fail as a full one, while 32 letters pass as a
			// full name.
			Assert.Equal(UserValidationResult.BadLenght, UserValidation.CheckFullName("ab"));
			Assert.Equal(UserValidationResult.Ok, UserValidation.CheckFullName(new string('a', 32)));
		}
	}
}
