// Stand-in for the Android Native plug-in's Google sign-in: a sign-in's result and its account.
namespace SA.Android.GMS.Auth
{
	public class AN_GoogleSignInResult : AN_Result
	{
		internal AN_GoogleSignInResult(AN_GoogleSignInAccount account)
		{
			Account = account;
		}

		internal AN_GoogleSignInResult(AN_Error error) : base(error)
		{
		}

		public AN_GoogleSignInAccount Account { get; }
	}
}
