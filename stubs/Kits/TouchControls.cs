// Stand-in for the Control Freak touch controls kit (CFInput, TouchController): on-screen zones and
// sticks, each relaying a key or axis of UnityEngine.Input while it is enabled.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Input through the enabled touch controllers. A button or axis that no control claims is read
/// from UnityEngine.Input.
/// </summary>
public static class CFInput
{
	/// <summary>
	/// True in the frame the zone named buttonName is pressed; a zone whose enableGetButton is off
	/// never reports. Without such a zone, the key of that name (if any) is read.
	/// </summary>
	public static bool GetButtonDown(string buttonName)
	{
		bool claimed = false;
		foreach (TouchController ctrl in TouchController.Enabled())
			foreach (TouchZone zone in ctrl.touchZones)
				if (zone != null && zone.getButtonName == buttonName)
				{
					claimed = true;
					if (zone.enableGetButton && zone.JustPressed())
						return true;
				}
		KeyCode key;
		return !claimed && Enum.TryParse(buttonName, true, out key) && Input.GetKeyDown(key);
	}

	/// <summary>
	/// The value of the stick that feeds axisName (0 while its enableGetAxis is off); without such a
	/// stick, Input's axis.
	/// </summary>
	public static float GetAxis(string axisName)
	{
		foreach (TouchController ctrl in TouchController.Enabled())
			foreach (TouchStick stick in ctrl.sticks)
				if (stick != null && (stick.axisHorzName == axisName || stick.axisVertName == axisName))
					return stick.enableGetAxis ? Input.GetAxis(axisName) : 0f;
		return Input.GetAxis(axisName);
	}
}

/// <summary>
/// The on-screen controls: buttons (touchZones) and joysticks (sticks), set up in the scene.
/// </summary>
public class TouchController : MonoBehaviour
{
	static readonly List<TouchController> enabledControllers = new List<TouchController>();

	public TouchZone[] touchZones = new TouchZone[0];
	public TouchStick[] sticks = new TouchStick[0];

	void OnEnable()
	{
		enabledControllers.Add(this);
	}

	void OnDisable()
	{
		enabledControllers.Remove(this);
	}

	internal static List<TouchController> Enabled()
	{
		enabledControllers.RemoveAll(c => !c);
		return enabledControllers;
	}
}

/// <summary>
/// An on-screen button. It reports as the button getButtonName; emuKey is the key whose press
/// stands for a touch on it.
/// </summary>
[Serializable]
public class TouchZone
{
	public string getButtonName = "";
	public KeyCode emuKey = KeyCode.None;
	public bool enableGetButton = true;
	/// <summary>Hides the button's graphic.</summary>
	public bool disableGui;

	internal bool JustPressed()
	{
		return emuKey != KeyCode.None && Input.GetKeyDown(emuKey);
	}
}

/// <summary>
/// An on-screen joystick feeding two axes; the host's values of those axes stand for the thumb on
/// it.
/// </summary>
[Serializable]
public class TouchStick
{
	public string axisHorzName = "Horizontal";
	public string axisVertName = "Vertical";
	public bool enableGetAxis = true;
	/// <summary>Hides the stick's graphic.</summary>
	public bool disableGui;
}
