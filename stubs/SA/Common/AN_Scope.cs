// Stand-in for the Android Native plug-in's Play services: an access scope a sign-in may ask for.
namespace SA.Android.GMS.Common
{
	public class AN_Scope
	{
		internal AN_Scope()
		{
		}
	}
}
