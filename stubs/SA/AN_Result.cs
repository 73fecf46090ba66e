// Stand-in for the Android Native plug-in: a callback's result, succeeded unless it carries an error.
namespace SA.Android
{
	public class AN_Result
	{
		internal AN_Result()
		{
		}

		internal AN_Result(AN_Error error)
		{
			Error = error;
		}

		public AN_Error Error { get; }

		public bool IsSucceeded
		{
			get { return Error == null; }
		}
	}
}
