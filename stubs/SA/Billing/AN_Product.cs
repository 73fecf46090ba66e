// Stand-in for the Android Native plug-in's billing: the product a purchase asks for.
namespace SA.Android.Vending.Billing
{
	public class AN_Product
	{
		public AN_Product(string productId, AN_ProductType type)
		{
			ProductId = productId;
		}

		public string ProductId { get; }
	}
}
