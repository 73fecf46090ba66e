// Stand-in for the ironSource ads SDK: the placement a rewarded video was shown for.
public class IronSourcePlacement
{
	string _name;

	public IronSourcePlacement(string name)
	{
		_name = name;
	}

	public string getPlacementName()
	{
		return _name;
	}
}
