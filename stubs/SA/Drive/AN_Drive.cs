// Stand-in for the Android Native plug-in's Drive: the app-folder scope.
using SA.Android.GMS.Common;

namespace SA.Android.GMS.Drive
{
	public static class AN_Drive
	{
		public static AN_Scope SCOPE_APPFOLDER { get; } = new AN_Scope();
	}
}
