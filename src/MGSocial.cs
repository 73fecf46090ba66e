/*
 * Sharing goes through ShareImageAndroid, which only raises ShareComplete at once. ShareComplete
 * starts with an empty handler, so raising it is always allowed.
 */
using UnityEngine;

public class MGSocial 
{
    public static event System.Action ShareComplete							= () => { };

	static System.Action<bool> OnLoginComplete;
	static System.Action<bool> OnCompleteResult;
	
	const string requestScreenName = "?cursor=-1&screen_name=";
	const string requestCount = "&count=";
	
	public static void Initialize()
	{
        InitializeAndroid();
	}

    // share image and text using the defaults
    public static void ShareImage(string msg, Texture2D img)
    {
        ShareImageAndroid(msg, img);
    }

    public static void InitializeAndroid() 
    {
    }

    // share image and text, androidically
    public static void ShareImageAndroid(string msg, Texture2D img) 
    {
        ShareComplete();
    }
		
	/// <summary>
	/// Passes GE_Main.instance.GETPOSTResults to the pending one-shot callback: true only for
	/// exactly "1". It then clears the callback so it fires once.
	/// </summary>
	public static void OnGetComplete()
	{
		Debug.Log ("TWTR: OnGetComplete: " + GE_Main.instance.GETPOSTResults);
		
		if(OnCompleteResult != null) {
			if(GE_Main.instance.GETPOSTResults == "1") {
				OnCompleteResult(true);
			} else {
				OnCompleteResult(false);
			}
            OnCompleteResult = null;
		}
	}
}
