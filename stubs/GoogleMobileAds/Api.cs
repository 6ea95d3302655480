// Stand-in for the Google Mobile Ads SDK's API: not the SDK. It serves no ad; a banner's LoadAd
// logs what was asked for. The SDK's own AdPosition and interfaces are in src/GoogleMobileAds.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdSize {
		private readonly string name;

		private AdSize(string name) {
			this.name = name;
		}

		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

		public override string ToString() {
			return name;
		}
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		private readonly string adUnitId;
		private readonly AdSize adSize;
		private readonly Enum position;

		/// <summary>
		/// position is the SDK's AdPosition, which lies in src/: this library can't name it.
		/// </summary>
		public BannerView(string adUnitId, AdSize adSize, Enum position) {
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request) {
			Debug.Log("Banner ad requested: unit " + adUnitId + ", " + adSize + ", " + position + "; the stand-in shows none");
		}
	}
}
