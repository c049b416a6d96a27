// Stand-in for the Google Mobile Ads plug-in's request and size types: types only.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
