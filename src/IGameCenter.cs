/*
 * Platform service contract: sign-in check, setup, general or specific leaderboards, app install
 * checks answered through OnAppInstalledResult, store navigation, and analytics events carrying
 * dictionary data.
 */
using System.Collections.Generic;

public interface IGameCenter
{
    bool is_signed_in();
    void initialize();
    void show_leaderboard();        // pop up leadboard
    void show_leaderboard(string id);   // pop up specific leadboard
    void check_app_installed(string app_string, OnAppInstalledResult callback);
    void goto_market(string app_string);
    void send_analytics_event(string key, Dictionary<string, object> data);
}
