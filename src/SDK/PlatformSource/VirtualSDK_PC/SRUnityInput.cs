/*
 * Adapts Unity's legacy Input class to the project's input interface on PC. It adds a key lookup
 * by name, a ten-finger touch table, a cursor lock that pins the Windows cursor through user32,
 * one stub gamepad and the PC camera rig. Init must run before Update, because it allocates the
 * finger tables and builds the name-to-key dictionary. Once the camera object exists, each Update
 * ensures a PhysicsRaycaster on it, rebuilds the finger-to-touch map, advances the cursor lock and
 * refreshes every finger. The finger pass reads the map, so the map must be rebuilt first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Autofac;
using SRInputDeviceLib;
using SRPCLib;
using System.Runtime.InteropServices;


[Autofac.Register(typeof(ISRDeviceInputBase), "SRUnityInput")]
public class SRUnityInput : ISRDeviceInputBase, ISRCursor
{
	private int nTouchCount;
	private PhysicsRaycaster raycaster;

	/// <summary>
	/// Matches the Win32 POINT layout of two ints in order, so GetCursorPos can fill it in place.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	private struct POINT
	{
		public int x;
		public int y;
	}
	/// <summary>
	/// These imports bind to user32.dll, so they are available only on Windows.
	/// </summary>
	[DllImport("user32.dll")]
	private static extern bool GetCursorPos(ref POINT point);

	[DllImport("user32.dll")]
	private static extern int SetCursorPos(int x, int y);
	
	public virtual bool anyKey
	{
		get
		{
			return Input.anyKey;
		}
	}

	public virtual bool anyKeyDown
	{
		get
		{
			return Input.anyKeyDown;
		}
	}

	public virtual Vector2 compositionCursorPos
	{
		get
		{
			return Input.compositionCursorPos;
		}

		set
		{
			Input.compositionCursorPos = value;
		}
	}

	public virtual Vector3 ScreenPointPosition
	{
		get
		{
			Vector3 p = Input.mousePosition;
			// Once the lock is really active, the OS cursor position is used instead, with y
			// negated. Unity measures mouse y upward from the bottom, while Win32 screen y grows
			// downward.
			if (_reallyLockMode == CursorLockMode.Locked)
			{
				POINT point = new POINT { x = 0, y = 0 };
				GetCursorPos(ref point);
				p = new Vector3(point.x, -point.y, 0f);
			}
			return p;
		}
	}
	public virtual string compositionString
	{
		get
		{
			return Input.compositionString;
		}
	}

	public virtual Gyroscope gyro
	{
		get
		{
			return Input.gyro;
		}
	}
	public virtual bool mousePresent
	{
		get
		{
			return Input.mousePresent;
		}
	}

	/// <summary>
	/// Copied from Input.touchCount at the end of each finger pass, so it can exceed the ten
	/// fingers tracked.
	/// </summary>
	public int touchCount
	{
		get
		{
			return nTouchCount;
		}
	}

	public virtual SRTouch[] touches
	{
		get
		{
			return fingers;
		}
	}

	public virtual bool touchSupported
	{
		get
		{
			return Input.touchSupported; 
		}
	}

	public bool multiTouchEnabled
	{
		get
		{
			return Input.multiTouchEnabled;
		}
		set
		{
			Input.multiTouchEnabled = value;
		}
	}

	public bool IsVRDeviceCameraSupport
	{
		get
		{
			return false;
		}
	}

	public string VRSdkName
	{
		get
		{
			return "None";
		}
	}

	public ISRDeviceMainInput deviceMainInput
	{
		get
		{
			return m_PCCamera;
		}
	}

	public bool unityKeyCodeSurpport
	{
		set { }
	}

	/// <summary>
	/// keyCodes holds the VLKeyCode values from 0 to 509 in enum order. dicKeyCodes maps a key name
	/// to the key code at the same index.
	/// </summary>
	Dictionary<string, VLKeyCode> dicKeyCodes = new Dictionary<string, VLKeyCode>();
	List<VLKeyCode> keyCodes = new List<VLKeyCode>();

	Dictionary<int, ISRDeviceGamePad> _dicGamePads = new Dictionary<int, ISRDeviceGamePad>();

	public bool IsMouseSupport
	{
		get
		{
			return true;
		}
	}

	public bool IsGamePadSupport
	{
		get
		{
			return false;
		}
	}
	private ISRDeviceMainInput m_PCCamera = new SRDevicePCCamera();

	public Vector2 mouseScrollDelta
	{
		get
		{
			return Input.mouseScrollDelta;
		}
	}

	CursorLockMode _cursorLockMode;
	CursorLockMode _reallyLockMode;
	public Vector3 _cursorLockedPosition;
	bool _blLockPos = false;
	int POSX = 0, POSY = 0;
	public CursorLockMode CursorLockMode
	{
		get { return _reallyLockMode; }
		// Any mode other than Locked takes effect at once and cancels a pending pin. Locked only
		// records the current OS cursor position; CursorUpdate applies it later, and until then
		// the getter still returns the old mode.
		set
		{
			_cursorLockMode = value;
			if (value != CursorLockMode.Locked)
			{
				_reallyLockMode = _cursorLockMode;
				_blLockPos = false;
				return;
			}
			POINT point = new POINT { x = 0, y = 0 };
			GetCursorPos(ref point);
			POSX = point.x;
			POSY = point.y;
		}
	}

	public bool CursorVisible
	{
		get { return Cursor.visible; }
		set { Cursor.visible = value; }
	}

	public Vector3 LockedPosition
	{
		get { return _cursorLockedPosition; }
	}

	private SRTouch DefaultEmptyTouch = new SRTouch(-1);

	public void Init()
	{
		finger2touchMap = new int[MAX_FINGER_COUNT];

		dicKeyCodes.Clear();
		keyCodes.Clear();

		InitFingers(MAX_FINGER_COUNT);

		// Values outside 0 to 509 are dropped. This is the same bound that GetKey and GetKeyUp
		// check before casting to KeyCode.
		foreach (VLKeyCode keyCode in System.Enum.GetValues(typeof(VLKeyCode)))
		{
			if ((int)keyCode <= 509 && (int)keyCode >= 0)
				keyCodes.Add(keyCode);
		}


		int keyCodeCount = keyCodes.Count;
		// Names are paired by position: the i-th entry of SRVLKeyName.pcKeyName goes with
		// keyCodes[i], so that table needs at least keyCodes.Count entries. A repeated name keeps
		// its first key code.
		for (int i = 0; i < keyCodeCount; i++)
		{
			string key = SRVLKeyName.pcKeyName[i];
			if (!dicKeyCodes.ContainsKey(key))
				dicKeyCodes.Add(key, keyCodes[i]);
		}

		unityKeyCodeSurpport = true;
	}



	/// <summary>
	/// An unknown name yields default(VLKeyCode) rather than failing. The string overloads of
	/// GetKey, GetKeyDown and GetKeyUp then query that value.
	/// </summary>
	public VLKeyCode GetKeyCodeInfo(string skeycode)
	{
		if (dicKeyCodes.ContainsKey(skeycode))
			return dicKeyCodes[skeycode];

		return default(VLKeyCode);
	}


	public bool GetKey(string keyName)
	{
		KeyCode code = (KeyCode)GetKeyCodeInfo(keyName);
		// Any exception from Input.GetKey is swallowed and read as not pressed.
		try
		{
			return Input.GetKey(code);
		}
		catch
		{
		}
		return false;
	}

	public bool GetKey(VLKeyCode key)
	{
		if ((int)key > 509)
			return false;

		try
		{
			return Input.GetKey((KeyCode)key);
		}
		catch
		{
		}
		return false;
	}

	public bool GetKeyDown(string keyName)
	{
		KeyCode code = (KeyCode)GetKeyCodeInfo(keyName);
		try
		{
			return Input.GetKeyDown(code);
		}
		catch
		{
		}
		return false;
	}

	public bool GetKeyDown(VLKeyCode key)
	{
		try
		{
			return Input.GetKeyDown((KeyCode)key);
		}
		catch
		{
		}
		return false;
	}

	public bool GetKeyUp(string keyName)
	{
		KeyCode code = (KeyCode)GetKeyCodeInfo(keyName);
		try
		{
			return Input.GetKeyUp(code);
		}
		catch
		{
		}
		return false;
    }

    public bool GetKeyUp(VLKeyCode key)
    {
        if ((int)key > 509)
            return false;

        try
        {
            return Input.GetKeyUp((KeyCode)key);
        }
        catch
        {
        }
        return false;
    }

	/// <summary>
	/// index must be 0 to 9. A finger with no live touch this frame returns the shared
	/// DefaultEmptyTouch, whose index is -1.
	/// </summary>
	public SRTouch GetTouch(int index)
	{
		if (fingers != null && finger2touchMap[index] != -1)
		{
			return fingers[index];
		}
		return DefaultEmptyTouch;
    }

	
    #region "Multi-Finger Soulution" 
    const int MAX_FINGER_COUNT = 10;

	SRTouch[] fingers;

	/// <summary>
	/// finger to touch Map
	/// </summary>
	int[] finger2touchMap;

	void InitFingers(int count)
	{
		if (fingers == null)
		{
			fingers = new SRTouch[count];
			for (var i = 0; i < count; ++i)
			{
				fingers[i] = new SRTouch(i);
			}
		}
	}

	/// <summary>
	/// Finger i maps straight to touch i. With 3 touches, slots 0 to 2 get 0 to 2 and slots 3 to 9
	/// stay -1; touches past the tenth are not tracked.
	/// </summary>
	void UpdateFingerTouchMap()
	{
		for (var i = 0; i < finger2touchMap.Length; ++i)
		{
			finger2touchMap[i] = -1;
		}

		for (var i = 0; i < Input.touchCount; ++i)
		{
			var finger = i;
			if (finger < finger2touchMap.Length)
				finger2touchMap[finger] = i;
		}
	}
	#endregion

	public void Update()
	{
		// finger2touchMap is allocated in Init, so Update must not run before it.
		if (m_PCCamera != null && m_PCCamera.CameraGameObject != null)
		{
			if (raycaster == null)
			{
				// The raycaster is looked up once, added if missing, and then cached for later
				// frames.
				raycaster = m_PCCamera.CameraGameObject.GetComponent<PhysicsRaycaster>();
				if (raycaster == null)
					raycaster = m_PCCamera.CameraGameObject.AddComponent<PhysicsRaycaster>();
			}
			UpdateFingerTouchMap();
			CursorUpdate();
			UpdateFingers();
		}
	}

	bool HasValidTouch(SRTouch finger)
	{
		return finger2touchMap[finger.Index] != -1;
	}
	Touch nullTouch;
	Touch GetTouch(SRTouch finger)
	{
		int touchSlot = finger2touchMap[finger.Index];
		if (touchSlot == -1)
			return nullTouch;
		return Input.touches[touchSlot];
	}

	protected FingerPhase GetPhase(SRTouch finger)
	{
		// Ended and Canceled both fall through to FINGER_END. A finger with no touch this frame
		// reports FINGER_NONE.
		if (HasValidTouch(finger))
		{
			switch (GetTouch(finger).phase)
			{
				case TouchPhase.Began: return FingerPhase.FINGER_START;
				case TouchPhase.Moved: return FingerPhase.FINGER_MOVE;
				case TouchPhase.Stationary: return FingerPhase.FINGER_STATIONARY;
				default: return FingerPhase.FINGER_END;
			}
		}
		return FingerPhase.FINGER_NONE;
	}

	protected Vector2 GetPosition(SRTouch finger)
	{
		return GetTouch(finger).position;
	}

	/// <summary>
	/// A finger with a touch copies it through Touch2SRTouch; any other finger is updated with
	/// FINGER_NONE at Vector2.zero. PostUpdate runs only after every finger has been updated.
	/// </summary>
	void UpdateFingers()
	{
		foreach (SRTouch finger in fingers)
		{
			Vector2 position = Vector2.zero;
			var newPhase = GetPhase(finger);

			if (newPhase != FingerPhase.FINGER_NONE)
			{
				classTouchExtension.Touch2SRTouch(GetTouch(finger), finger);
				position = finger.position;
			}
			finger.Update(newPhase, position);
		}
		foreach (SRTouch finger in fingers)
		{
			finger.PostUpdate();
		}
		nTouchCount = Input.touchCount;
	}

	/// <summary>
	/// Always uses slot 0, so a second call replaces the earlier pad, and both callbacks receive 0.
	/// </summary>
	public void CreateGamePad(System.Action<int> OnPreCreateGamePadFinish, System.Action<int> OnAfterCreateGamePadFinish)
	{
		OnPreCreateGamePadFinish?.Invoke(0);
		PCGamePad pad = new PCGamePad();
		_dicGamePads[0] = pad;
		OnAfterCreateGamePadFinish?.Invoke(0);
	}

	public void UInit()
	{
	}

	public ISRDeviceGamePad GetGamePad(int index)
	{
		ISRDeviceGamePad gamePad;
		if (_dicGamePads.TryGetValue(index, out gamePad))
			return gamePad;
		return null;
	}

	public ISRDeviceCamera GetDeviceCamera()
	{
		return null;
	}

	public int GetControllerIndex(Transform target)
	{
		return -1;
	}

	public VLKeyCode[] GetVLKeyCode()
	{
		return keyCodes.ToArray();
	}

	/// <summary>
	/// Locking takes two frames. On the first Update after Locked is set, only _blLockPos is
	/// raised. On the next, the cursor is moved back to POSX, POSY, LockedPosition is captured and
	/// _reallyLockMode becomes Locked. While Locked stays set, the pin repeats every frame.
	/// </summary>
	private void CursorUpdate()
	{
		if (_blLockPos)
		{
			SetCursorPos(POSX, POSY);
			_cursorLockedPosition = ScreenPointPosition;
			_reallyLockMode = _cursorLockMode;
			_blLockPos = false;
		}

		if (_cursorLockMode == CursorLockMode.Locked)
			_blLockPos = true;
	}
}
