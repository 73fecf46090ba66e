// Stand-in for the Android Native plug-in's Google sign-in: gives clients and keeps the signed-in account.
namespace SA.Android.GMS.Auth
{
	public static class AN_GoogleSignIn
	{
		internal static AN_GoogleSignInAccount SignedInAccount { get; set; }

		public static AN_GoogleSignInClient GetClient(AN_GoogleSignInOptions options)
		{
			return new AN_GoogleSignInClient();
		}

		// For tests: nobody signed in.
		public static void Reset()
		{
			SignedInAccount = null;
		}
	}
}
