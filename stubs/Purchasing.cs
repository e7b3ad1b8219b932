// Stand-in for Unity IAP (UnityEngine.Purchasing, .Security): plain, no store. It answers unpaid: a purchase
// fails unless a test sets StandInStore.Pays; then it issues a receipt that only its validator accepts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { NoProductsAvailable }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IAppleConfiguration
	{
		string appReceipt { get; }
		bool canMakePayments { get; }
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public ProductType type { get; private set; }
		public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public bool availableToPurchase { get; private set; }
		public string receipt { get; internal set; }
		public string transactionID { get; internal set; }
		public Product(string id, ProductType type) { definition = new ProductDefinition(id, type); availableToPurchase = true; }
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public static class GooglePlay { public const string Name = "GooglePlay"; }
	public static class MacAppStore { public const string Name = "MacAppStore"; }

	/// <summary>Store-specific ids, filled by a collection initializer; the stand-in store sells under the generic id.</summary>
	public class IDs : IEnumerable
	{
		readonly Dictionary<string, string> ids = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) { foreach (string s in stores) ids[s] = id; }
		public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }
	}

	public class StandardPurchasingModule
	{
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return instance; }
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
		public T Configure<T>() { return (T)(object)new StandInStore(products); }
		public ConfigurationBuilder AddProduct(string id, ProductType type) { return AddProduct(id, type, null); }
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			if (products.WithID(id) == null) products.all.Add(new Product(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// Calls the listener back before returning, within the same call, unlike Unity IAP, which
		/// reports the result of initialization later.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new StandInStore(builder.products) { listener = listener };
			if (builder.products.all.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
			else listener.OnInitialized(store, store);
		}
	}

	/// <summary>The store behind the stand-in: it takes no payment unless a test sets Pays.</summary>
	public sealed class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions, IAppleConfiguration
	{
		/// <summary>Set only by a test: purchases are then paid and get a receipt the validator accepts.</summary>
		public static bool Pays;
		// The receipts this store issued, by receipt text: what the validator accepts.
		internal static readonly Dictionary<string, Security.IPurchaseReceipt> issued = new Dictionary<string, Security.IPurchaseReceipt>();
		static int transactions;
		internal IStoreListener listener;
		readonly ProductCollection productList;

		internal StandInStore(ProductCollection products) { productList = products; }

		public ProductCollection products { get { return productList; } }
		public T GetExtension<T>() { return (T)(object)this; }
		/// <summary>
		/// This stub always gives null, whereas Unity IAP on Apple platforms gives the app's
		/// receipt.
		/// </summary>
		public string appReceipt { get { return null; } }
		public bool canMakePayments { get { return Pays; } }
		/// <summary>
		/// Reports success at once and replays no earlier purchases, unlike Unity IAP on Apple,
		/// which sends restored purchases through ProcessPurchase again.
		/// </summary>
		public void RestoreTransactions(Action<bool> callback) { callback(true); }

		/// <summary>
		/// The listener hears the outcome before this returns, unlike Unity IAP, which answers
		/// later; the result ProcessPurchase returns is ignored here.
		/// </summary>
		public void InitiatePurchase(Product product)
		{
			if (!Pays)
			{
				Debug.Log("Store: purchase of " + product.definition.id + " declined, unpaid");
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				return;
			}
			string id = "T" + ++transactions;
			product.transactionID = id;
			product.receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"" + id + "\",\"Payload\":\"" + product.definition.id + "\"}";
			issued[product.receipt] = new Security.StandInReceipt(product.definition.id, DateTime.UtcNow, id);
			listener.ProcessPurchase(new PurchaseEventArgs(product));
		}
	}
}

namespace UnityEngine.Purchasing.Security
{
	public interface IPurchaseReceipt
	{
		string productID { get; }
		DateTime purchaseDate { get; }
		string transactionID { get; }
	}

	internal sealed class StandInReceipt : IPurchaseReceipt
	{
		public string productID { get; private set; }
		public DateTime purchaseDate { get; private set; }
		public string transactionID { get; private set; }
		public StandInReceipt(string productID, DateTime purchaseDate, string transactionID) { this.productID = productID; this.purchaseDate = purchaseDate; this.transactionID = transactionID; }
	}

	public class IAPSecurityException : Exception
	{
		public IAPSecurityException(string message) : base(message) { }
	}

	/// <summary>Accepts only the receipts the stand-in store issued.</summary>
	public class CrossPlatformValidator
	{
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }

		/// <summary>
		/// Nothing is checked cryptographically, since the constructor ignores its keys, unlike
		/// Unity IAP, which checks the receipt's signature against them.
		/// </summary>
		public IPurchaseReceipt[] Validate(string unityIAPReceipt)
		{
			IPurchaseReceipt r;
			if (unityIAPReceipt == null || !StandInStore.issued.TryGetValue(unityIAPReceipt, out r))
				throw new IAPSecurityException("Receipt not issued by the store");
			return new[] { r };
		}
	}

	// The obfuscated store keys Unity generates: opaque bytes here, which nothing decodes.
	public static class GooglePlayTangle
	{
		static readonly byte[] data = { 0x5e, 0xc1, 0x07, 0x9a, 0x33, 0xf0, 0x6d, 0xb2 };
		public static byte[] Data() { return data; }
	}

	public static class AppleTangle
	{
		static readonly byte[] data = { 0xa4, 0x1b, 0xe9, 0x52, 0x0c, 0x87, 0xd6, 0x3f };
		public static byte[] Data() { return data; }
	}
}
