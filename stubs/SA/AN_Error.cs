// Stand-in for the Android Native plug-in: why a call failed.
namespace SA.Android
{
	public class AN_Error
	{
		internal AN_Error(string fullMessage)
		{
			FullMessage = fullMessage;
		}

		public string FullMessage { get; }
	}
}
