// Stand-in for the Android Native plug-in's Google sign-in client: the user always agrees to sign in.
using System;

namespace SA.Android.GMS.Auth
{
	public class AN_GoogleSignInClient
	{
		internal AN_GoogleSignInClient()
		{
		}

		public void SignIn(Action<AN_GoogleSignInResult> callback)
		{
			AN_GoogleSignIn.SignedInAccount = new AN_GoogleSignInAccount("Player");
			callback(new AN_GoogleSignInResult(AN_GoogleSignIn.SignedInAccount));
		}

		public void SilentSignIn(Action<AN_GoogleSignInResult> callback)
		{
			if (AN_GoogleSignIn.SignedInAccount != null) callback(new AN_GoogleSignInResult(AN_GoogleSignIn.SignedInAccount));
			else callback(new AN_GoogleSignInResult(new AN_Error("Sign-in: no account signed in")));
		}

		public void SignOut(Action callback)
		{
			AN_GoogleSignIn.SignedInAccount = null;
			callback();
		}
	}
}
