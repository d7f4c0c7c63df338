namespace PRIRORA.Analytics
{
    /// <summary>
    /// One ID per analytics service that AnalyticsManager registers. Its TrackEvent and EndEvent
    /// loops walk the values 0 to 3, so every ID must stay below 4.
    /// </summary>
    public enum AnalyticsPlatformID
    {
        Flurry = 0,
        AppsFlyer,
        Mobileapptracking
    }
}
