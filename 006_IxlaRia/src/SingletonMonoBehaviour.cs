using UnityEngine;

/// <summary>
/// A component of which one instance serves the scene: the first to wake is the instance; asking
/// for Instance when there is none adds one on a new object named after the type.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
{
	private static T instance;

	/// <summary>
	/// True while an instance is awake in the scene.
	/// </summary>
	public static bool Exists
	{
		get { return instance != null; }
	}

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}

	protected virtual void Awake()
	{
		if (instance == null)
		{
			instance = (T)this;
		}
	}

	protected virtual void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
