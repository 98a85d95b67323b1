/*
 * Static helpers the automation server uses to find things in the scene. They list every object
 * depth-first, pick the first object, locate the game and app contexts, read an object's id, and
 * test for UI components. GetPoint turns request coordinates into screen points by the request's
 * RenderInfo. GameObjects is a static list that GetGameObjects and its recursive GetChildren fill
 * together.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using BravoNor;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Game;

namespace Assets.Scripts.AutomationServer
{
    public class AutomationGameObjectUtils
    {
        /// <summary>
        /// A new list replaces this on each GetGameObjects call, so a list returned earlier is not
        /// changed later.
        /// </summary>
        private static ArrayList GameObjects;

        public AutomationGameObjectUtils()
        {
        }

		/// <summary>
		/// True when the object carries any of the five UI component types listed in
		/// UIComponentList.
		/// </summary>
		public static bool IsGuiElement(GameObject g)
		{
			bool isGuiElement = false;
			foreach (System.Type componentType in UIComponentList())
			{
				Component[] components = g.GetComponents(componentType);
				if (components != null && components.Length > 0)
				{
					isGuiElement = true;
					break;
				}
			}

			return isGuiElement;
		}

        /// <summary>
        /// Starts from objects without a parent and adds each one before its children, depth-first.
        /// Each object reached through the tree appears once.
        /// </summary>
        public static ArrayList GetGameObjects()
        {
            GameObjects = new ArrayList();
            Object [] objects = Object.FindObjectsOfType(typeof(GameObject));
            foreach (Object go in objects)
            {
                GameObject g = (GameObject)go;
                if (g.transform.parent == null)
                {
                    GameObjects.Add(g);
                    GetChildren(g);
                }
            }
            return GameObjects;
        }

		/// <summary>
		/// Returns element 0 of FindObjectsOfType, with no rule on which object that is, or null
		/// when there are none.
		/// </summary>
		public static GameObject GetFirstGameObject()
		{
			GameObject g = null;
			Object[] objects = Object.FindObjectsOfType(typeof(GameObject));
			if (objects != null && objects.Length > 0 )
			{
				g = (GameObject)objects[0];
			}

			return g;
		}

        private static void GetChildren(GameObject parent)
        {
            if (parent.transform.childCount > 0)
            {
                for (int i = 0; i < parent.transform.childCount; i++)
                {
                    GameObject g = parent.transform.GetChild(i).gameObject;
                    GameObjects.Add(g);
                    GetChildren(g);
                }
            }
        }

        /// <summary>
        /// An AutomationFindable's AutomationId takes precedence over the object's name.
        /// </summary>
        public static string GetId(GameObject gameObject)
        {
            string id = gameObject.name;

            if (gameObject.GetComponent<AutomationFindable>() != null)
            {
                id = gameObject.GetComponent<AutomationFindable>().AutomationId;
            }

            return id;
        }

		private static ArrayList UIComponentList()
		{
			ArrayList ComponentList = new ArrayList();

			ComponentList.Add(typeof(UnityEngine.UI.Button));
			ComponentList.Add(typeof(UnityEngine.UI.Image));
			ComponentList.Add(typeof(UnityEngine.UI.InputField));
			ComponentList.Add(typeof(UnityEngine.UI.Slider));
			ComponentList.Add(typeof(UnityEngine.UI.Text));

			return ComponentList;
		}

		/// <summary>
		/// For each scene object, checks the object itself, then searches its descendants, and
		/// returns the first context found. Returns null when no GameRoot exists.
		/// </summary>
		public static BaseContext GetBaseContext()
		{
			BaseContext baseContext = null;

			Object[] objects = Object.FindObjectsOfType(typeof(GameObject));
			foreach (Object go in objects)
			{
				GameObject g = (GameObject)go;

				if (g.GetComponent<GameRoot>() != null)
				{
					GameRoot gameRoot = g.GetComponent<GameRoot>();
					// The cast throws InvalidCastException if the GameRoot's context is not a
					// BaseContext.
					baseContext = (BaseContext)gameRoot.context;
				}
				else
				{
					// It may be a child of the GameRoot
					baseContext = SearchChildrenForBaseContext(g);
				}

				if (baseContext != null)
				{
					break;
				}
			}

			return baseContext;
		}

		private static BaseContext SearchChildrenForBaseContext(GameObject parent)
		{
			BaseContext baseContext = null;
			if (parent.transform.childCount > 0)
			{
				for (int i = 0; i < parent.transform.childCount; i++)
				{
					GameObject g = parent.transform.GetChild(i).gameObject;

					if (g.GetComponent<GameRoot>() != null)
					{
						GameRoot gameRoot = g.GetComponent<GameRoot>();
						baseContext = (BaseContext)gameRoot.context;
					}
					else
					{
						baseContext = SearchChildrenForBaseContext(g);
					}

					if (baseContext != null)
					{
						break;
					}
				}
			}

			return baseContext;
		}

        /// <summary>
        /// Looks only at the object named "ApplicationRoot", and returns null if it is missing or
        /// has no AppRoot.
        /// </summary>
        public static AppContext GetAppContext()
        {
            AppContext appContext = null;

            GameObject applicationRoot = GameObject.Find("ApplicationRoot");
            if (applicationRoot != null && applicationRoot.GetComponent<AppRoot>() != null)
            {
                AppRoot appRoot = applicationRoot.GetComponent<AppRoot>();
                appContext = (AppContext)appRoot.context;
            }

            return appContext;

        }

		/// <summary>
		/// "scaler:uiscale" uses X and Y directly. Other "scaler" values use RectTransformUtility
		/// with no camera. "worldspace" uses the camera named after the colon, or the main or
		/// current camera. "camera:Name" uses the named camera. Empty info uses the main or current
		/// camera. Prefix checks ignore letter case, and the result is null when no camera is
		/// found.
		/// </summary>
		public static Vector2? GetPoint(string renderInfo, float positionX, float positionY, float positionZ)
        {
            Vector3 position = new Vector3(positionX, positionY, positionZ);
            Vector2? point = null;

			if (!string.IsNullOrEmpty(renderInfo))
			{
				if (renderInfo.ToLower().StartsWith("scaler"))
				{
					if (renderInfo.ToLower() == "scaler:uiscale")
					{
						point = (Vector2)position;
					}
					else
					{
						point = RectTransformUtility.WorldToScreenPoint(null, position);
					}
					
				}
				else if (renderInfo.ToLower().StartsWith("worldspace"))
				{
					Camera camera;
					if (renderInfo.Contains(":"))
					{
						camera = AutomationGameObjectUtils.GetCamera(GetCameraNameFromRenderInfo(renderInfo));
					}
					else
					{
						camera = Camera.main ?? Camera.current;
					}
					
					if (camera != null)
					{
						point = (Vector2)camera.WorldToScreenPoint(position);
					}
				}
				else if (renderInfo.ToLower().StartsWith("camera:"))
				{
					Camera camera = AutomationGameObjectUtils.GetCamera(GetCameraNameFromRenderInfo(renderInfo));
					if (camera != null)
					{
						point = (Vector2)camera.WorldToScreenPoint(position);
					}
				}
			}
			else
			{
				Camera camera = Camera.main ?? Camera.current;
				if (camera != null)
				{
					point = (Vector2)camera.WorldToScreenPoint(position);
				}
			}

			return point;
		}

		/// <summary>
		/// Needs an exact, case-sensitive name match among Camera.allCameras. It returns the first
		/// match, or null.
		/// </summary>
		private static Camera GetCamera(string cameraName)
		{
			Camera camera = null;

			Camera[] cameras = Camera.allCameras;
			foreach (Camera c in cameras)
			{
				if (c.name == cameraName)
				{
					camera = c;
					break;
				}
			}

			return camera;
		}

		private static string GetCameraNameFromRenderInfo(string renderInfo)
		{
			// Takes everything after the first colon, so "camera:UI:2" gives "UI:2" and
			// "Camera:Main" gives "Main".
			return renderInfo.Contains(":") ? renderInfo.Substring(renderInfo.IndexOf(":", System.StringComparison.Ordinal) + 1) : string.Empty;
		}
	}
}
