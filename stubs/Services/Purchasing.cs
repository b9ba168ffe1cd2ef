// Stand-in for Unity IAP (UnityEngine.Purchasing). The store initialises at once with the products
// it is given, and every purchase fails as unpaid: only a test's own call to
// UnityPurchasing.PayForTest() makes the next purchase go through.
namespace UnityEngine.Purchasing
{
	public enum ProductType { NonConsumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public interface IExtensionProvider { }

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ProductDefinition
	{
		public string id;
	}

	public class Product
	{
		public ProductDefinition definition;
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public class ConfigurationBuilder
	{
		internal readonly System.Collections.Generic.List<Product> products = new System.Collections.Generic.List<Product>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new Product { definition = new ProductDefinition { id = id } });
			return this;
		}
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public static class UnityPurchasing
	{
		static bool paying;

		// For tests only: the next purchase is paid.
		public static void PayForTest() { paying = true; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			// The listener is told at once and gets null for extensions, whereas Unity IAP passes
			// an extension provider; initialisation never fails here.
			listener.OnInitialized(new Store { listener = listener, builder = builder }, null);
		}

		class Store : IStoreController
		{
			public IStoreListener listener;
			public ConfigurationBuilder builder;

			public void InitiatePurchase(string productId)
			{
				Product product = builder.products.Find(p => p.definition.id == productId);
				if (product != null && paying)
				{
					paying = false;
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				}
				else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}
