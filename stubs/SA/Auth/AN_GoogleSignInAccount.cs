// Stand-in for the Android Native plug-in's Google sign-in: a signed-in account.
namespace SA.Android.GMS.Auth
{
	public class AN_GoogleSignInAccount
	{
		string _displayName;

		internal AN_GoogleSignInAccount(string displayName)
		{
			_displayName = displayName;
		}

		public string GetDisplayName()
		{
			return _displayName;
		}
	}
}
