/// <summary>
/// Outcome of a purchase; GE_Main's restore handler receives one.
/// </summary>
public enum IAP_GENERIC_STATE
{
	succeeded,
	failed,
	deferred
}
