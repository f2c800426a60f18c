/*
 * Stands in for a gamepad on PC. Almost every member returns a fixed empty value, and anyKeyDown
 * forwards to Unity's key state. SetModel turns an image file into the hardware mouse cursor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using SRInputDeviceLib;


namespace SRPCLib
{
	class PCGamePad : ISRDeviceGamePad
	{
		public GameObject gameobject
		{
			get
			{
				return null;
			}
		}

		public int ID
		{
			get
			{
				return 0;
			}
		}

		public bool ShowLine
		{
			get
			{
				return false;
			}

			set
			{
				
			}
		}

		public bool anyKeyDown
		{
			get
			{
				return Input.anyKeyDown;
			}
		}

		public GameObject cursor
		{
			get
			{
				return null;
			}
		}

		public LineRenderer GetLine()
		{
			return null;
		}

		public bool Is3DDevice()
		{
			return false;
		}

		public int GetControlIndex(Transform target)
		{
			return -1;
		}

		public void PlayAnimation(string strAni)
		{
		}

		public void Process()
		{
		}

		/// <summary>
		/// Only offset.x and offset.y are used, as the cursor hotspot in pixels. The load runs as a
		/// coroutine on EventSystem.current, so an EventSystem must exist, and the result is false
		/// whatever the load does.
		/// </summary>
		public bool SetModel(string resPath, Vector3 offset)
		{
			Vector2 hotSpot = new Vector2( offset.x , offset.y);
			EventSystem.current.StartCoroutine(Load(resPath, hotSpot));
			return false;
		}

		IEnumerator Load(string path,Vector2 hotspot)
		{
			if(path!=null )
			{
				// The path is read as a file URL under SRVLInputManager.ResdicPath and waited on
				// before the coroutine yields. A load error leaves the current cursor unchanged.
				WWW www = new WWW("file://"+ SRVLInputManager.ResdicPath + "/" +path);
				while (!www.isDone) ;

				if (string.IsNullOrEmpty(www.error))
				{
					Texture2D _tex = www.texture;
					// The texture is copied into a new ARGB32 texture with clamp wrapping and
					// point filtering before it becomes the cursor.
					Texture2D _tex2 = new Texture2D(_tex.width, _tex.height , TextureFormat.ARGB32, false);
					_tex2.SetPixels(_tex.GetPixels());
					_tex2.Apply(false);
					_tex2.wrapMode = TextureWrapMode.Clamp;
					_tex2.filterMode = FilterMode.Point;
					Cursor.SetCursor(_tex2, hotspot, GetCursorMode());
				}
			}else
			{
				// A null path restores the system default cursor.
				Cursor.SetCursor(null, Vector2.zero, GetCursorMode());
			}
			yield break;
		}

		CursorMode GetCursorMode()
		{
			return CursorMode.Auto;
		}

		public void SetModelShow(bool bShow)
		{
		}

		public bool Shock(float time, int strength)
		{
			return false;
		}

		public Vector3? GetGamePadPosition()
		{
			return new Vector3();
		}

		public Ray? GetGamePadRay()
		{
			return null;
		}

		public void SetModelRotate(Vector3 rotate)
		{
			Debug.Log("无效设备");
			return;
		}
	}
}
