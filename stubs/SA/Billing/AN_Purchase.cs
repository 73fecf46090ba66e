// Stand-in for the Android Native plug-in's billing: a product the user owns.
namespace SA.Android.Vending.Billing
{
	public class AN_Purchase
	{
		internal AN_Purchase(string productId)
		{
			ProductId = productId;
		}

		public string ProductId { get; }
	}
}
