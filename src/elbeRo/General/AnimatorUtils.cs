/*
 * Holds the label "<None>", stored as a constant for use when no animator parameter is chosen.
 */
namespace elbeRo.General
{
	public static class AnimatorUtils
	{
		public const string noParameter = "<None>";
	}
}
