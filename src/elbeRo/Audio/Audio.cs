/*
 * Enums for an audio category, a looping mode, and how the next clip is picked from a set.
 */
namespace elbeRo.Audio
{
	public enum CategoryType
	{
		Sfx,
		Music,
		Custom
	}

	public enum LoopType
	{
		None,
		Clip,
		Sequence,
		SequenceLoopLast,
		SequenceRandomOrder,
		SequenceOnce
	}

	public enum PickType
	{
		Disabled,
		Sequence,
		Random,
		RandomNotTwice,
		LoopStartingWithFirst
	}
}
