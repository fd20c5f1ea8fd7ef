// Stand-in for the Android plugin's singleton base: the first use of Instance (or instance) makes
// a GameObject holding T that survives scene loads.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	static T _instance;

	public static T instance
	{
		get
		{
			if ((Object)_instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
			}
			return _instance;
		}
	}

	public static T Instance { get { return instance; } }
}
