/// <summary>
/// States a gesture recognizer reports; one member, FailedOrEnded, covers both failing and ending.
/// </summary>
public enum TKGestureRecognizerState
{
	Possible,
	Began,
	FailedOrEnded,
	RecognizedAndStillRecognizing,
	Recognized
}
