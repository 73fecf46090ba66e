// Stand-in for the Android Native plug-in's Play services: the status codes.
namespace SA.Android.GMS.Common
{
	public static class AN_ConnectionResult
	{
		public const int SUCCESS = 0;
	}
}
