// Stand-in for Google Mobile Ads: there is no ad network. Loading raises AdLoaded, Show and Hide
// print, and an interstitial that is shown is opened and closed at once and is no longer loaded
// until the next LoadAd.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		readonly List<string> m_targeting;

		AdRequest(List<string> targeting) {
			m_targeting = targeting;
		}

		public override string ToString() {
			return string.Join(", ", m_targeting);
		}

		public class Builder {
			readonly List<string> m_targeting = new List<string>();

			public Builder AddTestDevice(string deviceId) {
				m_targeting.Add("test device " + deviceId);
				return this;
			}

			public Builder AddKeyword(string keyword) {
				m_targeting.Add("keyword " + keyword);
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) {
				m_targeting.Add("child directed " + tagForChildDirectedTreatment);
				return this;
			}

			public AdRequest Build() {
				return new AdRequest(m_targeting);
			}
		}
	}

	/// <summary>
	/// What a banner and an interstitial share: the unit, the loaded state and the events.
	/// </summary>
	public abstract class Ad {
		protected readonly string m_adUnitId;
		protected bool m_loaded;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		protected Ad(string adUnitId) {
			m_adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			Debug.Log("ad " + m_adUnitId + " loaded for " + request);
			m_loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		protected void OpenAndClose() {
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			m_loaded = false;
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad {
		readonly Enum m_position;

		// The position is the game's own AdPosition.
		public BannerView(string adUnitId, AdSize adSize, Enum position) : base(adUnitId) {
			m_position = position;
		}

		public void Show() {
			Debug.Log("banner " + m_adUnitId + " shown at " + m_position);
		}

		public void Hide() {
			Debug.Log("banner " + m_adUnitId + " hidden");
		}
	}

	public class InterstitialAd : Ad {
		public InterstitialAd(string adUnitId) : base(adUnitId) {
		}

		public bool IsLoaded() {
			return m_loaded;
		}

		public void Show() {
			Debug.Log("interstitial " + m_adUnitId + " shown");
			OpenAndClose();
		}
	}
}
