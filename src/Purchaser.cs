/*
 * Sets up in-app purchasing: Start registers each id in produkty as a non-consumable product and
 * starts store initialization with this component as the listener. OnInitialized keeps the
 * controller in a static field, so later Start calls skip setup and the static lookups work from
 * anywhere.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Connects to the store once, with the product ids below, and tells their local prices.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener {
	public string[] produkty;
	private static IStoreController m_StoreController;

	void Start () {
		if (m_StoreController == null) {
			ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
			foreach (string id in produkty) {
				builder.AddProduct (id, ProductType.NonConsumable);
			}
			UnityPurchasing.Initialize (this, builder);
		}
	}

	public static bool IsInitialized () {
		return m_StoreController != null;
	}

	public static string lok_cena_str (string id) {
		// Throws while the store is not initialized, because the controller is still null; check
		// IsInitialized first.
		return m_StoreController.products.WithID (id).metadata.localizedPriceString;
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		m_StoreController = controller;
	}

	public void OnInitializeFailed (InitializationFailureReason error) {
		print ("OnInitializeFailed InitializationFailureReason:" + error);
	}
}
