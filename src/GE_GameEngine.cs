/*
 * Holds one run's state: the chosen track and its Data.TrackData row, plus the coins and distance
 * that gameplay raises. restart closes the open screen and zeroes the coins and distance.
 * setGameoverUI needs level set first: it saves a distance record, submits the score and opens the
 * game over screen.
 */
using System;
using UnityEngine;

public class GE_GameEngine : MonoBehaviour
{
	public static GE_GameEngine instance { get; private set; }

	Data.Tracks _level;

	public DataTypes.Tracks currentLevel { get; private set; }
	public bool qualitySwitched;

	// Raised by the gameplay as the run goes on.
	public int coinsCollected;
	public int coinsFromMission;
	public float playerDist;

	public Data.Tracks level
	{
		get { return _level; }
		set
		{
			_level = value;
			// null when TrackData has no row for the track.
			currentLevel = Array.Find(Data.TrackData, t => t.track == value);
		}
	}

	public int coinMultiplier
	{
		// Example: with GO_PREMIUM recorded as bought this is 2, otherwise 1.
		get { return GE_GameSettings.hasPurchasediAP(MGIAP.GO_PREMIUM) ? 2 : 1; }
	}

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		// Destroy takes effect at frame end. So when startLevel makes a new engine in the same
		// frame, the old one's OnDestroy finds instance already pointing at the new engine and
		// leaves it set.
		if(instance == this)
		{
			instance = null;
		}
	}

	public int getNumCoinsCollected()
	{
		return coinsCollected;
	}

	public int getNumCoinsFromMission()
	{
		return coinsFromMission;
	}

	public int getNumCoinsTotal()
	{
		return coinsCollected + coinsFromMission;
	}

	public void resetCoinsToZero()
	{
		coinsCollected = 0;
		coinsFromMission = 0;
	}

	public float getPlayerDist()
	{
		return playerDist;
	}

	public void restart()
	{
		MGMenuSystem.instance.closeUIScreen();
		resetCoinsToZero();
		playerDist = 0f;
	}

	public void setGameoverUI()
	{
		if(playerDist > GE_GameSettings.getDistanceRecord(_level))
		{
			GE_GameSettings.setDistanceRecord(_level, playerDist);
		}
		// The track's leaderboard takes the distance as the game over shows it.
		MGGameServices.SubmitScore((int)Mathf.Round(playerDist / 10f), currentLevel.leaderboardID);
		if(_level == Data.Tracks.tutorial)
		{
			GE_GameSettings.hasPlayedTutorial = true;
		}
		MGMenuSystem.instance.openUIScreen<UI_Screen_Gameover>();
	}
}
