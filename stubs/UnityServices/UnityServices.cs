// Stand-in for Unity Ads, Analytics and Purchasing: ads ready once initialized, analytics recorded, purchasing unavailable.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }
		public static string gameId { get; set; }

		public static void Initialize(string appId)
		{
			gameId = appId;
			isInitialized = true;
		}

		// Stand-in only: uninitialized again, as at a fresh start.
		public static void reset()
		{
			isInitialized = false;
		}

		public static bool IsReady(string zoneId)
		{
			return isInitialized;
		}

		// A shown ad plays to the end; one shown before initialization fails.
		public static void Show(string zoneId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null)
				options.resultCallback(isInitialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}

namespace UnityEngine.Analytics
{
	public enum Gender { Male, Female, Unknown }

	public static class Analytics
	{
		// Stand-in only: what was sent, e.g. "CustomEvent:key".
		public static List<string> events = new List<string>();

		public static void SetUserId(string userId)
		{
			events.Add("SetUserId:" + userId);
		}

		public static void SetUserGender(Gender gender)
		{
			events.Add("SetUserGender:" + gender);
		}

		public static void SetUserBirthYear(int birthYear)
		{
			events.Add("SetUserBirthYear:" + birthYear);
		}

		public static void Transaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature)
		{
			events.Add("Transaction:" + productId + ":" + amount + ":" + currency);
		}

		public static void CustomEvent(string customEventName)
		{
			events.Add("CustomEvent:" + customEventName);
		}

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			events.Add("CustomEvent:" + customEventName + ":" + JsonConvert.SerializeObject(eventData));
		}
	}
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public interface IStoreController
	{
	}

	public interface IExtensionProvider
	{
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		readonly List<string> products = new List<string>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			this.products.Add(id);
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// No store is reachable here: nothing is ever paid.
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
		}
	}
}
