/*
 * Car component: holds a car's id, names, sort order and child objects. It answers whether its
 * Data.Cars row is coin-purchasable but unowned, and it turns the wheels on each MenuSpinWheels
 * call while spinWheels is set.
 */
using System;
using UnityEngine;

public class GE_PlayerCar : MGBaseObject
{
	public string carDataID;
	public string carDisplayName;
	public string sponsorUnlockCode = string.Empty;
	public string specialUnlockID = string.Empty;
	public int sortOrder;
	public GameObject w_model_fl_parent;
	public GameObject w_model_rl;
	public GameObject colliderObj;
	public bool showSmokeInMainMenu;
	public Vector3 carMainMenuPosition;

	[HideInInspector]
	public int loadedIndex;
	[HideInInspector]
	public bool isInUI;
	[HideInInspector]
	public bool spinWheels;

	public bool IsFreeButLocked()
	{
		DataTypes.Cars row = Array.Find(Data.Cars, c => c.DataID == carDataID);
		// A car whose carDataID has no matching row counts as not locked.
		return row != null && row.IsFreeButLocked();
	}

	// Turns the rear wheel and the front wheels under their steering parent.
	public void MenuSpinWheels()
	{
		if(!spinWheels)
		{
			return;
		}
		// Turns at 720 degrees a second about x: a frame of 0.02 s turns each wheel 14.4 degrees.
		Quaternion turn = Quaternion.Euler(720f * Time.deltaTime, 0f, 0f);
		w_model_rl.transform.localRotation = w_model_rl.transform.localRotation * turn;
		foreach(Transform wheel in w_model_fl_parent.transform)
		{
			wheel.localRotation = wheel.localRotation * turn;
		}
	}
}
