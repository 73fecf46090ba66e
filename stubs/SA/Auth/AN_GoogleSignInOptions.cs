// Stand-in for the Android Native plug-in's Google sign-in: the options a client signs in with (this client reads none).
namespace SA.Android.GMS.Auth
{
	public class AN_GoogleSignInOptions
	{
		public static AN_GoogleSignInOptions DEFAULT_GAMES_SIGN_IN { get; } = new AN_GoogleSignInOptions();

		AN_GoogleSignInOptions()
		{
		}

		public class Builder
		{
			public Builder(AN_GoogleSignInOptions options)
			{
			}

			public Builder RequestId() { return this; }
			public Builder RequestEmail() { return this; }
			public Builder RequestProfile() { return this; }
			public Builder RequestScope(SA.Android.GMS.Common.AN_Scope scope) { return this; }

			public AN_GoogleSignInOptions Build()
			{
				return new AN_GoogleSignInOptions();
			}
		}
	}
}
