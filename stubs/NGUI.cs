// Stand-in for NGUI, the UI widget plug-in: labels, sprites, sliders, buttons and event triggers
// hold their values; a button's OnClick and a trigger's OnPress run their EventDelegate lists.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = string.Empty;
	public float alpha = 1;
}

public class UISlider : MonoBehaviour
{
	private float mValue;

	/// <summary>Kept within 0 to 1, as NGUI does.</summary>
	public float value { get { return mValue; } set { mValue = Mathf.Clamp(value, 0, 1); } }
}

public class UIButton : MonoBehaviour
{
	public string normalSprite = string.Empty, hoverSprite = string.Empty, pressedSprite = string.Empty;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	void OnPress(bool isPressed)
	{
		EventDelegate.Execute(isPressed ? onPress : onRelease);
	}
}

/// <summary>A method of a target component, called by name.</summary>
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray())
			d.target.GetType().GetMethod(d.methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(d.target, null);
	}
}
