// Stand-in for the Android Native plug-in's Google Play billing: it connects, but takes no payment.
using System;

namespace SA.Android.Vending.Billing
{
	public static class AN_Billing
	{
		public static AN_Inventory Inventory { get; private set; } = new AN_Inventory();

		public static void Connect(Action<AN_Result> callback)
		{
			callback(new AN_Result());
		}

		public static void Purchase(AN_Product product, Action<AN_Result> callback)
		{
			callback(new AN_Result(new AN_Error("Billing: purchase of " + product.ProductId + " failed: not paid (this store takes no payment)")));
		}

		// For tests: an empty inventory again.
		public static void Reset()
		{
			Inventory = new AN_Inventory();
		}
	}
}
