/*
 * Base for analytics providers: it holds the per-platform IDs and offers TrackEvent and EndEvent
 * as empty virtual methods, so a provider that overrides neither ignores every event.
 */
using System.Collections.Generic;

namespace PRIRORA.Analytics
{
    public abstract class AnalyticsPlatformBase : Manager {

        public string android_ID
        {
            get;
            set;
        }

        public string ios_ID
        {
            get;
            set;
        }

        public virtual void TrackEvent( string eventID, Dictionary<string, string> parameters = null )
        {
        }

        public virtual void EndEvent( string eventID )
        {
        }
    }
}
