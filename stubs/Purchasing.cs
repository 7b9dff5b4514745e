// Stand-in for Unity's in-app purchasing service (a billing service, not rebuilt here): only
// initialising and reading a product's local price. Nothing can be bought or reported bought.
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
	public enum ProductType { NonConsumable }
	public enum InitializationFailureReason { NoProductsAvailable }

	public interface IExtensionProvider {}

	public interface IStoreController {
		ProductCollection products { get; }
	}

	public interface IStoreListener {
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
	}

	public class StandardPurchasingModule {
		public static StandardPurchasingModule Instance () => new StandardPurchasingModule ();
	}

	public class ConfigurationBuilder {
		internal List<string> ids = new List<string> ();

		public static ConfigurationBuilder Instance (StandardPurchasingModule module) => new ConfigurationBuilder ();

		public ConfigurationBuilder AddProduct (string id, ProductType type) {
			ids.Add (id);
			return this;
		}
	}

	public class ProductMetadata {
		public string localizedPriceString { get; internal set; }
	}

	public class Product {
		public ProductMetadata metadata { get; } = new ProductMetadata ();
	}

	public class ProductCollection {
		internal Dictionary<string, Product> byId = new Dictionary<string, Product> ();
		public Product WithID (string id) => byId.GetValueOrDefault (id);
	}

	public static class UnityPurchasing {
		/// <summary>
		/// The stand-in's own: the store's catalogue, product id to local price, set by the
		/// engine's part. An id missing from it is not available.
		/// </summary>
		public static Dictionary<string, string> catalogue = new Dictionary<string, string> ();

		/// <summary>
		/// Answers at once: the products that the store has, or a failure when it has none of them.
		/// </summary>
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder) {
			Store store = new Store ();
			foreach (string id in builder.ids) {
				if (catalogue.TryGetValue (id, out string price)) {
					store.products.byId [id] = new Product ();
					store.products.byId [id].metadata.localizedPriceString = price;
				}
			}
			if (store.products.byId.Count == 0) {
				listener.OnInitializeFailed (InitializationFailureReason.NoProductsAvailable);
			} else {
				listener.OnInitialized (store, store);
			}
		}

		class Store : IStoreController, IExtensionProvider {
			public ProductCollection products { get; } = new ProductCollection ();
		}
	}
}
