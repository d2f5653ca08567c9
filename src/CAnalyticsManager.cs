using System.Collections.Generic;

public static class CAnalyticsManager
{
	/// <summary>
	/// Sent only once the analytics service has been initialized.
	/// </summary>
	public static void stage_clear(int stage)
	{
		CUnityAnalytics analytics = CSingletonMonobehaviour<CUnityServiceManager>.Instance.analytics;
		if (analytics == null)
		{
			return;
		}

		analytics.send_event("stage_clear", new Dictionary<string, object> { { "stage", stage } });
	}
}
