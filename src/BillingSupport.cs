/// <summary>
/// Billing support status; Unknow is zero, so unset fields default to it.
/// </summary>
public enum BillingSupport
{
    Unknow = 0,
    Pending,
    Yes,
    No,
}
