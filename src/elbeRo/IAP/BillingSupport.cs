/*
 * Billing availability: Unknow at 0 is the default, followed by Pending, Yes and No.
 */
namespace elbeRo.IAP
{
	public enum BillingSupport
	{
		Unknow,
		Pending,
		Yes,
		No
	}
}
