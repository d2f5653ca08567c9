/*
 * Sets up Unity IAP with one consumable product and records in is_available whether the store came
 * up; InitializePurchasing must run first, and Unity then calls one of the two callbacks.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class CUnityInAppPurchasing : IStoreListener
{
	// The cash pack sold in the store.
	const string PRODUCT_CASH = "cash";

	/// <summary>
	/// False until OnInitialized runs, and set back to false by a failure.
	/// </summary>
	public bool is_available { get; private set; }

	public void InitializePurchasing()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(PRODUCT_CASH, ProductType.Consumable);
		UnityPurchasing.Initialize(this, builder);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		this.is_available = true;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		this.is_available = false;
		Debug.Log("purchasing unavailable : " + error);
	}
}
