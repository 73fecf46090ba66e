// Stand-in for the Android Native plug-in's Play services check: they are always there.
using System;

namespace SA.Android.GMS.Common
{
	public static class AN_GoogleApiAvailability
	{
		public static int IsGooglePlayServicesAvailable()
		{
			return AN_ConnectionResult.SUCCESS;
		}

		public static void MakeGooglePlayServicesAvailable(Action<AN_Result> callback)
		{
			callback(new AN_Result());
		}
	}
}
