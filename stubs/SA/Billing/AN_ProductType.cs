// Stand-in for the Android Native plug-in's billing: the kinds of product.
namespace SA.Android.Vending.Billing
{
	public enum AN_ProductType
	{
		MANAGED_BY_GOOGLE
	}
}
