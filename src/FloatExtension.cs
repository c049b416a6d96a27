/*
 * Float helpers that turn seconds into a TimeSpan clamped to its range, format a float as currency
 * or with a fixed number of decimals in a chosen or current culture, and compare signs.
 */
using System;
using UnityEngine;
using System.Threading;
using System.Globalization;

public static class FloatExtension{

	public static TimeSpan ToTimeSpan(this float seconds) {
		// Values beyond TimeSpan's range are clamped here, because TimeSpan.FromSeconds throws an
		// OverflowException for them.
		if (seconds <= TimeSpan.MinValue.TotalSeconds ) {
	        return TimeSpan.MinValue;
			}
	    if (seconds >= TimeSpan.MaxValue.TotalSeconds )
	        return TimeSpan.MaxValue;

	    return TimeSpan.FromSeconds(seconds);
	}

	public static string ToStringCultureCurrency( this float f,  string cultureInfo = null ) 	{
		var ci = Thread.CurrentThread.CurrentCulture;
		if ( !String.IsNullOrEmpty( cultureInfo ) ) {
			// Passing false for useUserOverride ignores the user's custom settings for that
			// culture.
			ci = new CultureInfo( cultureInfo , false );
			}
		
		return f.ToString("C", ci ) ;

	}
	public static string ToStringCulture( this float f, int digits = 0, string cultureInfo = null ) 	{
		var ci = Thread.CurrentThread.CurrentCulture;
		if ( !String.IsNullOrEmpty( cultureInfo ) ) {
			ci = new CultureInfo( cultureInfo , false );
		}

		var numberFormat = "0.";
		// For digits 2 the format is "0.00", so 3.14159 becomes "3.14".
		numberFormat = numberFormat.PadRight( digits + 2, '0' );

		return f.ToString(numberFormat , ci.NumberFormat ) ;	

	}

	public static bool HaveSameSign(this float first, float second) { 
		// Mathf.Sign returns 1 for zero, so zero counts as positive: (0, 5) gives true and (0, -5)
		// gives false.
		return Mathf.Sign(first) == Mathf.Sign(second); 
	}	

}
