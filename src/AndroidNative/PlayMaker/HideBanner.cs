using HutongGames.PlayMaker;
#if UNITY_EDITOR || UNITY_ANDROID
using AndroidNative;
#endif
using RENTANIXCore;

namespace AndroidNative.PlayMaker {
	
	[ActionCategory("RENTANIX - Android Native - Google Ad")]
	public class HideBanner : FsmStateAction {
		
		[RequiredField]
		public FsmInt bannerId;
		
		
		// Code that runs on entering the state.
		public override void OnEnter() {

			if(SingletonMonoBehaviour<GoogleAdManager>.HasInstance) {
				GoogleAdBanner banner = SingletonMonoBehaviour<GoogleAdManager>.Instance.GetBanner(bannerId.Value);
				if(banner != null) {
					banner.Hide ();
				}
			}

			Finish();
			
		}
		
	}
}
