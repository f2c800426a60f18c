/*
 * Builds and drives a PC camera rig: a root object, then a scaler, a rotator and a slider nested
 * under it in that order, with the camera placed under the slider. Init must run first. It finds
 * or creates that hierarchy, lets Create adopt Camera.main or build a camera, and then moves the
 * camera under the slider. The setters and getters work on each level separately: a root move
 * carries everything, a rotator turn swings the slider and camera around it, and a slider move
 * shifts the camera inside that turned frame. Destroy removes only the raycaster and camera that
 * Create itself added.
 */
using UnityEngine;
using SRInputDeviceLib;
using Autofac;

public class SRDevicePCCamera : ISRDeviceMainInput
{
	private ISRInputAssetLoader inputAssetLoader;
	/// <summary>
	/// Resolved from the dependency-injection container on first use, with the key SRVLInputManager
	/// currently reports, then cached. Create needs it only when it has to build its own camera.
	/// </summary>
	ISRInputAssetLoader InputAssetLoader
	{
		get
		{
			if (inputAssetLoader == null)
				inputAssetLoader = DependencyInjection.Container.ResolveKeyed<ISRInputAssetLoader>(SRVLInputManager.GetcurrentAssetLoaderKey());
			return inputAssetLoader;
		}
	}
	private const string ROOTNAME = "[SRCameraRoot]";
	private const string ROTATERNAME = "SRCameraRotator";
	private const string SLIDERNAME = "SRCameraSlider";
	private const string SCALERNAME = "SRCameraScaler";
	public bool YAxisMoveIgnore { get; set; }

	private GameObject m_root;
	private GameObject m_rotator;
	private GameObject m_Slider;
	private GameObject m_Scaler;
	private GameObject m_cameraRoot = null;
	private GameObject m_cameraObject = null;
	private Camera m_culCamera = null;
	private bool m_isInitFinish = false;
	/// <summary>
	/// True when Create built the camera rather than adopting Camera.main. Init and Destroy use it
	/// to decide whether the camera object belongs to this rig.
	/// </summary>
	private bool selfCreateCamera;

	/// <summary>
	/// Stays true unless Create had to add a PhysicsRaycaster to the camera. Destroy removes that
	/// raycaster only when this is false.
	/// </summary>
	public  bool selfBindRaycaster = true;

	public GameObject Root { get { return m_root; } }
	public GameObject Rotator { get { return m_rotator; } }
	public GameObject Slider { get { return m_Slider; } }
	public GameObject Scaler { get { return m_Scaler; } }
	/// <summary>
	/// The setter ignores its value; SetCamera is the way to replace the camera root.
	/// </summary>
	public GameObject CameraRoot { get { return m_cameraRoot; } set { } }
	public GameObject CameraGameObject { get { return m_cameraObject; } }
	public Camera CameraComponent { get { return m_culCamera; } }

	public bool IsInitFinish { get { return m_isInitFinish; } }
	public bool IsHMDMount { get { return true; } }
	/// <summary>
	/// Returns false and does nothing when no camera has been set up. isImmediate chooses
	/// DestroyImmediate over the deferred Destroy.
	/// </summary>
	public bool Destroy(bool isImmediate = false)
	{
		if (m_cameraObject == null)
			return false;
		
		//Important: not as generic sdk logic, PC may use the raycaster of UGUI 
		//*重要：该相机Ray若自己绑定了检测，需要删除， 防止UGUI自身的UIPointEventTrigger监听失效
		if (!selfBindRaycaster)
		{
			if (isImmediate)
				GameObject.DestroyImmediate(this.m_culCamera.gameObject?.GetComponent<UnityEngine.EventSystems.PhysicsRaycaster>());
			else GameObject.Destroy(this.m_culCamera.gameObject?.GetComponent<UnityEngine.EventSystems.PhysicsRaycaster>());
		}

		// A camera adopted from Camera.main is left alive; only a camera this rig created is
		// destroyed.
		if (selfCreateCamera)
		{
			if (isImmediate)
				GameObject.DestroyImmediate(m_cameraObject);
			else GameObject.Destroy(m_cameraObject);
		}

		m_root = null;
		m_rotator = null;
		m_Slider = null;
		m_cameraObject = null;
		return true;
	}

	/// <summary>
	/// The direction getters read the rotator, so they ignore any rotation of the slider or of the
	/// camera itself. Before Init they return Vector3.zero.
	/// </summary>
	public Vector3 GetForwardDir()
	{
		if (m_rotator != null)
			return m_rotator.transform.forward;
		return Vector3.zero;
	}

	/// <summary>
	/// name is null and the result is false until the root exists.
	/// </summary>
	public bool GetName(out string name)
	{
		name = null;
		if (m_root == null)
			return false;
		name = m_root.name;
		return true;
	}

	public Vector3 GetRightDir()
	{
		if (m_rotator != null)
			return m_rotator.transform.right;
		return Vector3.zero;
	}

	public Vector3 GetUpDir()
	{
		if (m_rotator != null)
			return m_rotator.transform.up;
		return Vector3.zero;
	}

	public bool Hide()
	{
		if (m_cameraObject == null)
			return false;
		m_cameraObject.SetActive(false);
		return true;
	}
	/// <summary>
	/// A camera tagged MainCamera is adopted as it is. Otherwise a new camera is built with its own
	/// AudioListener and tagged MainCamera, so later Camera.main lookups find it.
	/// </summary>
	public void Create(System.Action<ISRDeviceMainInput> OnCreate3DInputModelFinish)
	{
		var cameraGo = UnityEngine.Camera.main?.gameObject;
		if (cameraGo == null)
		{
			selfCreateCamera = true;
			cameraGo = new GameObject("Main Camera");
			m_culCamera = cameraGo.AddComponent<Camera>();
			cameraGo.AddComponent<GUILayer>();
			cameraGo.AddComponent<FlareLayer>();
			cameraGo.AddComponent<AudioListener>();
			cameraGo.tag = "MainCamera";
			SRHelper.Reset(m_culCamera.gameObject);
			// A non-null camera resource is attached under the new camera, keeping its local
			// position, rotation and scale.
			InputAssetLoader.LoadCameraResource((camreaRes) =>
			{
				if (camreaRes != null)
					camreaRes.transform.SetParent(cameraGo.transform, false);
			});
		}
		else
		{
			selfCreateCamera = false;
			m_culCamera = UnityEngine.Camera.main;
		}
		m_cameraObject = m_culCamera.gameObject;

		//Important: not as generic sdk logic, PC may use the raycaster of UGUI 
		//*重要：该相机Ray若自己没有绑定，需要添加，以便处理滑动对象碰撞
		if (m_culCamera != null && !m_culCamera.GetComponent<UnityEngine.EventSystems.PhysicsRaycaster>())
		{
			m_culCamera.gameObject?.AddComponent<UnityEngine.EventSystems.PhysicsRaycaster>();
			this.selfBindRaycaster = false;
		}

		// The callback runs before Init moves the camera under the slider, so at that point the
		// camera still has its old parent.
		OnCreate3DInputModelFinish?.Invoke(this);
	}
	public bool Init(System.Action<ISRDeviceMainInput> OnCreate3DInputModelFinish)
	{
		// InitTreeStructure returns false when the root is already set. A second Init therefore
		// reports false and leaves IsInitFinish false, while still running Create again.
		m_isInitFinish = InitTreeStructure();
		Create(OnCreate3DInputModelFinish);
		if (Slider != null)
		{
			// SetParent keeps the world position, so an adopted camera does not jump; only a
			// self-created camera is then reset.
			m_cameraObject.transform.SetParent(Slider.transform, true);
			if (selfCreateCamera)
				SRHelper.Reset(m_cameraObject);
		}
			
		return m_isInitFinish;
	}
	/// <summary>
	/// No SDK setup is done on PC, so the callback fires at once with this instance.
	/// </summary>
	public void InitSDK(System.Action<ISRDeviceMainInput> OnDeviceInitFinish)
	{
		OnDeviceInitFinish?.Invoke(this);
	}

	/// <summary>
	/// Each level is looked up by name first, so a rig already in the scene is reused.
	/// GameObject.Find sees only active objects, and a found object keeps the parent it already
	/// has. The scaler, rotator and slider are reset on every call; the root is not.
	/// </summary>
	private bool InitTreeStructure()
	{
		if (m_root != null)
			return false;

		// A newly created root is detached from any parent, since DontDestroyOnLoad needs a root
		// object. The rig then survives scene changes.
		m_root = GameObject.Find(ROOTNAME);
		if (m_root == null)
		{
			m_root = new GameObject(ROOTNAME);
			m_root.transform.SetParent(null, false);
			GameObject.DontDestroyOnLoad(m_root);
		}

		m_Scaler = GameObject.Find(SCALERNAME);
		if (m_Scaler == null)
		{
			m_Scaler = new GameObject(SCALERNAME);
			m_Scaler.transform.SetParent(m_root.transform, false);
		}
		SRHelper.Reset(m_Scaler);

		m_rotator = GameObject.Find(ROTATERNAME);
		if (m_rotator == null)
		{
			m_rotator = new GameObject(ROTATERNAME);
			m_rotator.transform.SetParent(m_Scaler.transform, false);
		}
		SRHelper.Reset(m_rotator);

		m_Slider = GameObject.Find(SLIDERNAME);
		if (m_Slider == null)
		{
			m_Slider = new GameObject(SLIDERNAME);
			m_Slider.transform.SetParent(m_rotator.transform, false);
		}
		SRHelper.Reset(m_Slider);
		return true;
	}

	/// <summary>
	/// Turns the camera object itself, not the rotator, so GetForwardDir and the other direction
	/// getters do not follow it.
	/// </summary>
	public bool LookAt(Vector3 target)
	{
		if (m_cameraObject == null)
			return false;
		m_cameraObject.transform.LookAt(target);
		return true;
	}

	public bool LookAt(GameObject obj)
	{
		if (obj == null || m_cameraObject == null)
			return false;
		m_cameraObject.transform.LookAt(obj.transform.position);
		return true;
	}

	/// <summary>
	/// The previous camera root is destroyed at once and replaced before the new object is
	/// inspected for a Camera.
	/// </summary>
	public bool SetCamera(GameObject cameraObject, System.Action<bool> callback = null)
	{
		if (cameraObject == null)
		{
			callback?.Invoke(false);
			return false;
		}

		GameObject.DestroyImmediate(m_cameraRoot);
		m_cameraRoot = cameraObject;

		// The Camera may be on the passed object or on any child. The first match found becomes
		// the camera.
		m_culCamera = cameraObject.GetComponent<Camera>();
		if (m_culCamera == null)
			m_culCamera = cameraObject.GetComponentInChildren<Camera>();
		if(m_culCamera == null)
		{
			callback?.Invoke(false);
			return false;
		}
		m_cameraObject = m_culCamera.gameObject;
		// The new root goes under the scaler, not the slider. It is a sibling of the rotator, so
		// rotator and slider changes do not move it.
		if(m_Scaler != null)
		{
			m_cameraRoot.transform.SetParent(m_Scaler.transform);
			SRHelper.Reset(m_cameraRoot);
		}
		SRHelper.Reset(m_culCamera.gameObject);

		callback?.Invoke(true);
		return true;
	}


	/// <summary>
	/// Sets the rotator in world space, or relative to its parent when isLocal is true. The
	/// Quaternion overload below does the same with a rotation.
	/// </summary>
	public bool SetRotator(Vector3 angle, bool isLocal = false)
	{
		if (m_rotator == null)
			return false;
		if (isLocal)
			m_rotator.transform.localEulerAngles = angle;
		else
			m_rotator.transform.eulerAngles = angle;
		return true;
	}

	/// <summary>
	/// A local slider position is expressed in the rotator's frame. For example, with the rotator
	/// yawed 90 degrees, local (0,0,1) moves the slider along world +x.
	/// </summary>
	public bool SetSlider(Vector3 pos, bool isLocal = false)
	{
		if (m_Slider == null)
			return false;
		
		if (isLocal)
			m_Slider.transform.localPosition = pos;
		else
			m_Slider.transform.position = pos;

		return true;
	}

	public bool SetRotator(Quaternion rotation, bool isLocal = false)
	{
		if (m_rotator == null)
			return false;
		if (isLocal)
			m_rotator.transform.localRotation = rotation;
		else
			m_rotator.transform.rotation = rotation;
		return true;
	}

	/// <summary>
	/// The scale is always local. Scaling the scaler also scales the offsets of the rotator, slider
	/// and camera beneath it.
	/// </summary>
	public bool SetScaler(Vector3 scale)
	{
		if (m_Scaler == null)
			return false;
		m_Scaler.transform.localScale = scale;
		return true;
	}

	/// <summary>
	/// Root setters move the whole rig, including a camera root attached under the scaler.
	/// </summary>
	public bool SetRootPosition(Vector3 pos, bool isLocal = false)
	{
		if (m_root == null)
			return false;
		if (isLocal)
			m_root.transform.localPosition = pos;
		else
			m_root.transform.position = pos;
		return true;

	}

	public bool SetRootRotation(Quaternion rotation, bool isLocal = false)
	{
		if (m_root == null)
			return false;
		if (isLocal)
			m_root.transform.localRotation = rotation;
		else
			m_root.transform.rotation = rotation;
		return true;

	}

	public bool SetRootEulerAngles(Vector3 angle, bool isLocal = false)
	{
		if (m_root == null)
			return false;
		if (isLocal)
			m_root.transform.localEulerAngles = angle;
		else
			m_root.transform.eulerAngles = angle;

		return true;
	}

	public bool SetRootScale(Vector3 scale)
	{
		if (m_root == null)
			return false;
		m_root.transform.localScale = scale;
		return true;
	}




	/// <summary>
	/// The root getters return zero vectors before the hierarchy exists.
	/// </summary>
	public Vector3 GetRootEulerAngles(bool isLocal = false)
	{
		if (m_root != null)
		{
			if (!isLocal)
				return m_root.transform.eulerAngles;
			return m_root.transform.localEulerAngles;
		}
		return Vector3.zero;
	}

	public Vector3 GetRootPosition(bool isLocal = false)
	{
		if (m_root != null)
		{
			if (!isLocal)
				return m_root.transform.position;
			return m_root.transform.localPosition;
		}
		return Vector3.zero;
	}
	public Quaternion GetRootRotation(bool isLocal = false)
	{
		if (m_root != null)
		{
			if (!isLocal)
				return m_root.transform.rotation;
			return m_root.transform.localRotation;
		}
		// The fallback new Quaternion() is all zeros, not the identity rotation.
		return new Quaternion();
	}

	public Vector3 GetRootScale()
	{
		if (m_root != null)
			return m_root.transform.localScale;
		return Vector3.zero;
	}








	public Vector3 GetVector3Rotator(bool isLocal = false)
	{
		if (m_Slider != null)
		{
			if (!isLocal)
				return m_rotator.transform.eulerAngles;
			return m_rotator.transform.localEulerAngles;
		}
		return Vector3.zero;
	}
	public Vector3 GetSlider(bool isLocal = false)
	{
		if (m_Slider != null)
		{
			if (!isLocal)
				return m_Slider.transform.position;
			return m_Slider.transform.localPosition;
		}
		return Vector3.zero;
	}
	public Quaternion GetQuaternionRotator(bool isLocal = false)
	{
		if (m_rotator != null)
		{
			if (!isLocal)
				return m_rotator.transform.rotation;
			return m_rotator.transform.localRotation;
		}
		return new Quaternion();
	}
	
	
	public Vector3 GetScaler()
	{
		if (m_Scaler != null)
			return m_Scaler.transform.localScale;
		return Vector3.zero;
	}

	/// <summary>
	/// Show and Hide toggle only the camera object's active state, not the rest of the rig.
	/// </summary>
	public bool Show()
	{
		if (m_cameraObject == null)
			return false;
		m_cameraObject.SetActive(true);
		return true;
	}
}
