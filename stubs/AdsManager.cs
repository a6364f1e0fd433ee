// Stand-in for the ad service: each call writes one line naming itself; no ad is shown.
using System;
using System.Runtime.CompilerServices;

namespace UnityEngine.Advertisements
{
	public class AdsManager
	{
		public static AdsManager Instance = new AdsManager ();

		void Show ([CallerMemberName] string call = "")
		{
			Console.WriteLine ("ad: " + call);
		}

		public void Nativealargedestroy () { Show (); }
		public void NativeaSmalldestroy () { Show (); }
		public void LevelPauseddd () { Show (); }
		public void LevelFailleddd () { Show (); }
		public void LevelCompleteee () { Show (); }
		public void nativeaddLarge () { Show (); }
		public void nativeaddsmall () { Show (); }
	}
}
