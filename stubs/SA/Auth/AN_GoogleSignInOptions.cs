// Stand-in for the Android Native plug-in's Google sign-in: the options a client signs in with.
using System.Collections.Generic;
using SA.Android.GMS.Common;

namespace SA.Android.GMS.Auth
{
	public class AN_GoogleSignInOptions
	{
		public static AN_GoogleSignInOptions DEFAULT_GAMES_SIGN_IN { get; } = new AN_GoogleSignInOptions();

		List<AN_Scope> _scopes = new List<AN_Scope>();

		AN_GoogleSignInOptions()
		{
		}

		public bool IdRequested { get; private set; }
		public bool EmailRequested { get; private set; }
		public bool ProfileRequested { get; private set; }
		public IReadOnlyList<AN_Scope> Scopes { get { return _scopes; } }

		public class Builder
		{
			AN_GoogleSignInOptions _options = new AN_GoogleSignInOptions();

			public Builder(AN_GoogleSignInOptions options)
			{
				_options.IdRequested = options.IdRequested;
				_options.EmailRequested = options.EmailRequested;
				_options.ProfileRequested = options.ProfileRequested;
				_options._scopes.AddRange(options._scopes);
			}

			public Builder RequestId() { _options.IdRequested = true; return this; }
			public Builder RequestEmail() { _options.EmailRequested = true; return this; }
			public Builder RequestProfile() { _options.ProfileRequested = true; return this; }
			public Builder RequestScope(AN_Scope scope) { _options._scopes.Add(scope); return this; }

			public AN_GoogleSignInOptions Build()
			{
				return new Builder(_options)._options;
			}
		}
	}
}
