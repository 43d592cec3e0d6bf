// Stand-in for the Xamarin.InAppBilling component, the Google Play store: it lists the products asked
// for, answers every purchase unpaid and has no purchases. Only a test's own call (AddPurchaseForTest)
// may add one; no key is checked and none grants anything.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.OS;

namespace Xamarin.InAppBilling
{
	public static class ItemType
	{
		public const string Subscription = "subs";
	}

	public enum InAppBillingErrorType { BillingNotSupported, UnknownError }

	public class Product
	{
		public string ProductId { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string Price { get; set; }
		public string Type { get; set; }
	}

	public class Purchase
	{
		public string ProductId { get; set; }
		public string Type { get; set; }
	}

	public class InAppBillingHandler
	{
		static readonly List<Purchase> purchases = new List<Purchase>();

		/// <summary>For tests only: a purchase that the store then reports as made.</summary>
		public static void AddPurchaseForTest(string productId, string itemType) { lock (purchases) purchases.Add(new Purchase { ProductId = productId, Type = itemType }); }
		public static void ClearPurchasesForTest() { lock (purchases) purchases.Clear(); }

		public delegate void OnGetProductsErrorDelegate(int responseCode, Bundle ownedItems);
		public delegate void OnInvalidOwnedItemsBundleReturnedDelegate(Bundle ownedItems);
		public delegate void OnProductPurchasedErrorDelegate(int responseCode, string sku);
		public delegate void OnPurchaseConsumedErrorDelegate(int responseCode, string token);
		public delegate void InAppBillingProcessingErrorDelegate(string message);
		public delegate void BuyProductErrorDelegate(int responseCode, string sku);

		public event OnGetProductsErrorDelegate OnGetProductsError;
		public event OnInvalidOwnedItemsBundleReturnedDelegate OnInvalidOwnedItemsBundleReturned;
		public event OnProductPurchasedErrorDelegate OnProductPurchasedError;
		public event OnPurchaseConsumedErrorDelegate OnPurchaseConsumedError;
		public event InAppBillingProcessingErrorDelegate InAppBillingProcesingError;
		public event BuyProductErrorDelegate BuyProductError;

		public Task<IList<Product>> QueryInventoryAsync(IList<string> skuList, string itemType)
		{
			IList<Product> list = skuList.Select(s => new Product { ProductId = s, Title = s, Description = "", Price = "", Type = itemType }).ToList();
			return Task.FromResult(list);
		}

		public IList<Purchase> GetPurchases(string itemType)
		{
			lock (purchases) return purchases.Where(p => p.Type == itemType).ToList();
		}

		/// <summary>The purchase is not paid: the store answers 1 (the user did not complete it).</summary>
		public void BuyProduct(Product product)
		{
			Device.Log("Store: " + product.ProductId + " not paid");
			Device.Post(() => { if (BuyProductError != null) BuyProductError(1, product.ProductId); });
		}
	}

	public class InAppBillingServiceConnection
	{
		public delegate void OnConnectedDelegate();
		public delegate void OnInAppBillingErrorDelegate(InAppBillingErrorType error, string message);

		public InAppBillingServiceConnection(Activity activity, string publicKey) { }

		public event OnConnectedDelegate OnConnected;
		public event OnInAppBillingErrorDelegate OnInAppBillingError;

		public bool Connected { get; private set; }
		public InAppBillingHandler BillingHandler { get; private set; }

		public void Connect()
		{
			Device.Post(() =>
			{
				BillingHandler = new InAppBillingHandler();
				Connected = true;
				if (OnConnected != null) OnConnected();
			});
		}

		public void Disconnect() { Connected = false; }
	}

	/// <summary>The library's resource ids, which the app's Resource.UpdateIdValues sets.</summary>
	public partial class Resource
	{
		public partial class String
		{
			public static int library_name = 0;
		}
	}
}
