// Stand-in for Android Native's ads (AndroidNative.GoogleAdManager and GoogleAdBanner), an ad
// service that is not here: banners show nothing, they only keep whether they are visible.
using System.Collections.Generic;
using RENTANIXCore;

namespace AndroidNative {
    public class GoogleAdManager : SingletonMonoBehaviour<GoogleAdManager> {
        public readonly List<GoogleAdBanner> banners = new List<GoogleAdBanner>();

        /// <summary>
        /// null when no banner has that id.
        /// </summary>
        public GoogleAdBanner GetBanner(int id) {
            return banners.Find(banner => banner.id == id);
        }
    }

    public class GoogleAdBanner {
        public int id;
        public bool visible = true;

        public void Hide() {
            visible = false;
        }
    }
}
