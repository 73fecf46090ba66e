// Stand-in for the Android Native plug-in's billing: a product as the store lists it.
namespace SA.Android.Vending.Billing
{
	public class AN_ProductDetails
	{
		internal AN_ProductDetails(string productId, string price)
		{
			ProductId = productId;
			Price = price;
		}

		public string ProductId { get; }
		public bool IsValid { get { return true; } }
		public string Price { get; }
	}
}
