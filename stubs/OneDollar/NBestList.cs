// Stand-in for the one-dollar gesture recognizer's ranked result list: type only.
namespace OneDollar
{
	public class NBestList
	{
	}
}
