namespace PRIRORA.Ads
{
    /// <summary>
    /// One ID per registered ad network. Size counts the networks and doubles as "no platform" in
    /// AdManager; PrecacheAd walks the values 0 to 3, so every real ID must stay below 4.
    /// </summary>
    public enum AdPlatformID
    {
        Heyzap = 0,
        Tapjoy,

        Size
    }
}
