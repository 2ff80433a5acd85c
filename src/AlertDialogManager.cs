using UnityEngine;

public class AlertDialogManager : MonoBehaviour
{
	public delegate void OnClickEvent();
	/// <summary>
	/// Static, so one handler list is shared by every dialog. Close clears it; OK invokes it once and clears it.
	/// </summary>
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static string descriptionText;
	public static bool enableCloseButton;
	
	public UILabel descriptionLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	
	/// <summary>
	/// descriptionText and enableCloseButton are read here, so callers must set them before
	/// instantiating the prefab.
	/// </summary>
	void Awake ()
	{
		if(!enableCloseButton)
		{
			Destroy(closeButton);
		}
		descriptionLabel.text = descriptionText;
		iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0,"y", 0, "z", 0, "Time", 0.6f));
	}

	public void closeButtonClicked ()
	{
		// Drops all subscribers so a later dialog's OK cannot run handlers meant for this one.
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}

	public void okButtonClicked ()
	{
		Debug.Log("ok button taped on alertbox");
		// Cleared before running, so a handler that opens a new alert keeps its own.
		OnClickEvent handlers = AlertDialogConfirmButtonClicked;
		AlertDialogConfirmButtonClicked = null;
		if(handlers != null)
		{
			handlers();
		}
		Destroy(transform.root.gameObject);
	}
}
