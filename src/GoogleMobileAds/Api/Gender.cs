/*
 * Gender for ad requests, with Unknown at 0 as the default. This is a separate type from
 * CatHotel.Gender.
 */
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}
}
