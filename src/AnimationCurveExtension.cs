using UnityEngine;

public static class AnimationCurveExtension
{
	// define a wrapper for calculating a linear intermediate point of inflection
	// on all points of a curve, making it linear
	public static void MakeLinear( this AnimationCurve curve )
	{
		Keyframe[] gatheredKeys = curve.keys;
		
		for (var i = 0; i < gatheredKeys.Length; i++) {
			
			// --------------------------------------
			// If bordering to another key then there is an inSlope equal to keyframe slope
			// --------------------------------------
			if (i > 0) {
				// Slope to the previous key, e.g. keys (0,0) and (2,4) give tangent 2; equal times
				// divide by zero.
				gatheredKeys[i].inTangent = ((gatheredKeys[i].value - gatheredKeys[i-1].value) / (gatheredKeys[i].time - gatheredKeys[i-1].time));
			}
			// --------------------------------------
			// If bordering to another key then there is an outSlope equal to keyframe slope
			// --------------------------------------
			if (i < gatheredKeys.Length-1) {
				// Matching out-slope to the next key makes each segment a straight line between
				// keys.
				gatheredKeys[i].outTangent = ((gatheredKeys[i+1].value - gatheredKeys[i].value) / (gatheredKeys[i+1].time - gatheredKeys[i].time));
			}
		}
		
		// Keys is returned as a copy, so edits apply only once assigned back.
		curve.keys = gatheredKeys;
    }
}
