// Stand-in for the ironSource ads SDK: the entry point that holds the agent.
public static class IronSource
{
	public static IronSourceAgent Agent { get; private set; } = new IronSourceAgent();

	// For tests: a fresh agent (not started, no interstitial ready) and no event listeners.
	public static void reset()
	{
		Agent = new IronSourceAgent();
		IronSourceEvents.clear();
	}
}
