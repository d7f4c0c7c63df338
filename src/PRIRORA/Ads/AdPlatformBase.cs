/*
 * Defines what every ad provider implements for AdManager: per-platform IDs, whether an ad type is
 * supported and ready, precaching and showing. Banner state and hiding default to false and doing
 * nothing.
 */
namespace PRIRORA.Ads
{
    public abstract class AdPlatformBase : Manager
    {
        public string android_AdID
        {
            get;
            set;
        }

        public string ios_AdID
        {
            get;
            set;
        }

        public virtual bool IsBannerShowing
        {
            get
            {
                return false;
            }
        }

        public abstract bool IsAdSupported( AdType type );

        public abstract bool IsAdAvailable( AdType type );

        public abstract void PrecacheAd( AdType type );

        public virtual void HideBannerAd() { }

        public abstract void ShowAd( AdType type );
    }

}
