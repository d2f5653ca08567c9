/*
 * Callback shapes for API success results and for app-installed checks.
 */
using System.Collections;

public delegate void OnApiSuccessCallback(Hashtable response);

public delegate void OnApiSuccessCallbackByString(string response);

public delegate void OnAppInstalledResult(bool is_installed);
