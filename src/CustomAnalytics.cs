/*
 * Forwards a design event name to GameAnalytics through one static call.
 */
using GameAnalyticsSDK;

public static class CustomAnalytics
{
    public static void logDesignEvent(string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
    }
}
