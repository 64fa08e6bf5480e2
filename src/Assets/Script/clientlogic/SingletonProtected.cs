/*
 * Keeps one persistent component of type T. Awake registers the first copy and marks it
 * DontDestroyOnLoad, and destroys later copies. Instance finds or creates the component on demand.
 * The static fields are separate for each T.
 */
using UnityEngine;

public class SingletonProtected <T> : MonoBehaviour where T : MonoBehaviour {
	
	private static T _instance;
	private static object _lock = new object();
	private static bool isDestroyed = false;
	private static bool isDyplicate = false;
	
	protected static T Instance
	{
		get
		{
			// Indicate that the singleton has been  destroyed because of the eplication quit, thus we prevented to the recreation of singleton
			if(isDestroyed)
			{
				Debug.LogWarning ("[Singleton] Instance '"+ typeof(T) + "' already destroyed on application quit." +
				                  " Won't create again - returning null.");
				return null;
			}
			
			lock (_lock)
			{
				if (_instance == null)
				{
					// If nothing is found, a GameObject named after T is created. Adding the
					// component runs its Awake, which registers it through CheckInstance.
					_instance = (T) FindObjectOfType(typeof(T));
					
					if (FindObjectsOfType(typeof(T)).Length > 1)
					{
						Debug.LogWarning ("[Singleton] Something went really wrong " +
						                  " - there should never be more than 1 singleton!" +
						                  " Reopenning the scene might fix it.");
						return _instance;
					}
					
					if (_instance == null)
					{
						GameObject singleton = new GameObject();
					_instance = singleton.AddComponent<T>();
					singleton.name = typeof(T).Name;
					}
				}
				
				return _instance;
			}
		}
	}
	
	protected virtual void OnDestroy()
	{
		if(!isDyplicate)
		{
			isDestroyed = true;
			_instance = null;
		}
		
		isDyplicate = false;
	}
	
	protected virtual void Awake()
	{
		CheckInstance();
	}

	protected bool CheckInstance()
	{
		if(FindObjectsOfType(typeof(T)).Length > 1)
		{
			Destroy(gameObject);
			
			// Destroy is deferred, so this flag lets the duplicate's later OnDestroy skip setting
			// isDestroyed and keep the registered instance.
			isDyplicate = true;
			return false;
		}
		
		isDestroyed = false;
		_instance = GetComponent<T>();
		DontDestroyOnLoad(gameObject);
		return true;
	}
}
