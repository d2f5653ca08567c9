// Stand-in for Unity Ads, Analytics and Purchasing: ads ready once initialized, analytics recorded, purchasing unavailable.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UnityEngine.Advertisements
{
	/// <summary>
	/// Unlike Unity Ads, whose ShowResult also has Skipped, this stub's ShowResult has only Failed
	/// and Finished.
	/// </summary>
	public enum ShowResult { Failed, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }
		public static string gameId { get; private set; }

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
			// The zone is ignored: every placement counts as ready once initialized, whereas Unity
			// Ads reports readiness per placement after its ad has loaded.
			return isInitialized;
		}

		// A shown ad plays to the end; one shown before initialization fails.
		public static void Show(string zoneId, ShowOptions options)
		{
			// The callback runs at once inside Show, while Unity Ads calls it only after the ad
			// has closed.
			options.resultCallback(isInitialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}

namespace UnityEngine.Analytics
{
	public enum Gender { Female }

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
	public enum ProductType { Consumable }
	public enum InitializationFailureReason { PurchasingUnavailable }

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
		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		// Nothing reads the products: purchasing is unavailable here.
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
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
