/*
 * A modal dialog drawn with Unity's immediate-mode GUI. Show creates a GameObject carrying this
 * component and stores the text and button set. Start computes centred rectangles once from the
 * screen size, and OnGUI draws the box, the label and the buttons for the chosen MessageBoxButtons
 * value. A confirming button raises Confirm and a No or Cancel button raises Deny. Either click
 * clears _enabled, so the next OnGUI destroys the GameObject.
 */
using UnityEngine;

using UILocalization;



public class MessageBox : MonoBehaviour
{
	private string _message;
	private Rect _windowRect;
	private static int _idCounter = 0;
	
	private Rect _buttonCancelRect;
	private Rect _buttonOkRect;
	private Rect _buttonNoRect;
	private Rect _labelRect;

	private float _width = 400.0f;
	private float _height = 200.0f;

	private float _buttonWidth = 100.0f;
	private float _buttonHeight = 30.0f;
	private float _buttonsDistance = 10.0f;
	
	/// <summary>
	/// Cleared by any button click. The next OnGUI call then destroys the dialog instead of drawing
	/// it.
	/// </summary>
	private bool _enabled = true;

	private GUISkin _skin;	
	
	private MessageBoxButtons _buttons;

	public event System.Action<MessageBox> Confirm;
	public event System.Action<MessageBox> Deny;
	
    void Start()
    {
		_skin = Resources.Load("GUISkins/MessageBox") as GUISkin;
		
		// The rectangles are fixed at Start and do not follow later screen resizes. Example on
		// 1920x1080: the window is at 760,440 and is 400x200; the Yes/Ok button is at 850,595 and
		// the No/Cancel button at 970,595; the single centred button is at 910,595.
		_windowRect = new Rect(Screen.width / 2 - _width / 2.0f, Screen.height / 2 - _height / 2.0f, _width, _height);		
		// The label is inset 10 pixels on each side. On 1920x1080 it starts at 770,450 and is
		// 380x140.
		_labelRect = new Rect(Screen.width/2 - (_width-20)/2, _windowRect.y - _buttonHeight*2 + (_height - _buttonHeight*2)/2, _width-20, _height - _buttonHeight*2);
		_buttonCancelRect = new Rect(Screen.width / 2 - _buttonWidth / 2.0f, _windowRect.y + _height - _buttonHeight * 1.5f, _buttonWidth, _buttonHeight);
		_buttonOkRect = new Rect(Screen.width / 2 - _buttonWidth - _buttonsDistance, _windowRect.y + _height - _buttonHeight * 1.5f, _buttonWidth, _buttonHeight);
		_buttonNoRect = new Rect(Screen.width / 2 + _buttonsDistance, _windowRect.y + _height - _buttonHeight * 1.5f, _buttonWidth, _buttonHeight);
	}
	
	public void SetMessage(string message, int id, MessageBoxButtons buttons)
	{		
		_message = message;
		_buttons = buttons;
	}
	
	public void SetMessage(string message, int id)
	{		
		_message = message;
	}	
	
	public static MessageBox Show(string message, MessageBoxButtons buttons)
	{
		var obj = new GameObject("MessageBox");
		obj.transform.position = new Vector3(0.0f, 0.0f, 10000.0f);
		var messageBox = obj.AddComponent<MessageBox>();		
		// Counts dialogs shown across all instances, because the field is static.
		MessageBox._idCounter++;
		messageBox.SetMessage(message, MessageBox._idCounter, buttons);
		return messageBox;
	}
	
	/// <summary>
	/// Leaves _buttons at the enum's default value, so which buttons appear depends on that
	/// default.
	/// </summary>
	public static MessageBox Show(string message)
	{	
		var obj = new GameObject("MessageBox");
		obj.transform.position = new Vector3(0.0f, 0.0f, 10000.0f);
		var messageBox = obj.AddComponent<MessageBox>();		
		MessageBox._idCounter++;
		messageBox.SetMessage(message, MessageBox._idCounter);
		return messageBox;
	}
	
	void OnGUI()
	{
		if (!this._enabled)
		{
			if (this.gameObject != null)
			{
				GameObject.Destroy(this.gameObject);
			}
			return;
			
		}
		
		if(this._skin != null)
		{				
			GUI.skin = this._skin;
		}
			
		// A lower depth draws on top of GUI elements that use higher depth values.
		GUI.depth = -5;
		GUI.Box(this._windowRect, string.Empty);
		GUI.Label(this._labelRect, this._message);

		// Each button set is checked separately. A click fires its event first and then disables
		// the dialog, so each box reports at most the click that closes it.
		if (this._buttons == MessageBoxButtons.Ok)
		{
			if (GUI.Button(this._buttonCancelRect, TextResources.DialogWindowCancel))
			{
				if (this.Confirm != null)
				{
					this.Confirm(this);
				}
				
				this._enabled = false;
			}
		}
		
		if (this._buttons == MessageBoxButtons.Exit)
		{
			if (GUI.Button(this._buttonCancelRect, TextResources.AuthorizationExitBtnText))
			{
				if (this.Confirm != null)
				{
					this.Confirm(this);
				}
				
				this._enabled = false;
			}
		}
		
		if (this._buttons == MessageBoxButtons.YesNo)
		{
			if (GUI.Button(this._buttonOkRect, TextResources.DialogWindowYesBtn))
			{
				if (this.Confirm != null)
				{
					this.Confirm(this);
				}
				
				this._enabled = false;
			}

			if (GUI.Button(this._buttonNoRect, TextResources.DialogWindowNoBtn))
			{
				if (this.Deny != null)
				{
					this.Deny(this);
				}
				
				this._enabled = false;
			}
		}
		
		if (this._buttons == MessageBoxButtons.CancelOk)
		{
			if (GUI.Button(this._buttonOkRect, TextResources.DialogWindowOkBtn))
			{
				if (this.Confirm != null)
				{
					this.Confirm(this);
				}
				
				this._enabled = false;
			}

			if (GUI.Button(this._buttonNoRect, TextResources.DialogWindowCancel))
			{
				if (this.Deny != null)
				{
					this.Deny(this);
				}
				
				this._enabled = false;
			}
		}

		// Clears all input axes on every frame the dialog draws, so the rest of the game sees no
		// axis input while it is open.
		Input.ResetInputAxes();
	}
}
