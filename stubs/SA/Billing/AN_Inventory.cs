// Stand-in for the Android Native plug-in's billing inventory: the store's products and the user's purchases.
using System.Collections.Generic;

namespace SA.Android.Vending.Billing
{
	public class AN_Inventory
	{
		internal AN_Inventory()
		{
		}

		public List<AN_ProductDetails> Products { get; } = new List<AN_ProductDetails>();
		public List<AN_Purchase> Purchases { get; } = new List<AN_Purchase>();

		public AN_ProductDetails GetProductById(string productId)
		{
			return Products.Find(p => p.ProductId == productId);
		}

		// The store's product list, as its console would set it.
		public void AddProduct(string productId, string price)
		{
			Products.Add(new AN_ProductDetails(productId, price));
		}

		// For tests only: the store takes no payment.
		internal void AddPurchase(string productId)
		{
			Purchases.Add(new AN_Purchase(productId));
		}
	}
}
