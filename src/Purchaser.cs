/*
 * Start sets up Unity IAP with the single remove_ads product and publishes the instance in the
 * static purchaser field. BuyRemoveAds can start a purchase only after OnInitialized has stored
 * the controller; before that it just logs. A completed purchase of that product sets
 * GameControl's removeAds flag to 1, saves locally and hides an active Button_RemoveAds.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the one non-consumable product, removing ads, through the store.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener {

	public static Purchaser purchaser;
	public static string productRemoveAds = "remove_ads";

	private IStoreController storeController;

	void Start () {
		purchaser = this;
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(productRemoveAds, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);
	}

	public void BuyRemoveAds()
	{
		if (storeController != null)
		{
			storeController.InitiatePurchase(productRemoveAds);
		}
		else
		{
			Debug.Log("BuyRemoveAds FAIL. Not initialized.");
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		if (String.Equals(args.purchasedProduct.definition.id, productRemoveAds, StringComparison.Ordinal))
		{
			GameControl.control.removeAds = 1;
			GameControl.control.LocalSave();
			// GameObject.Find only sees active objects, so a hidden button is left as it is.
			if (GameObject.Find("Button_RemoveAds"))
			{
				GameObject.Find("Button_RemoveAds").SetActive(false);
			}
		}
		// Complete is returned for every product id, so the store treats any purchase as finished.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log("OnPurchaseFailed: " + failureReason);
	}
}
