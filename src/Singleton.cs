using UnityEngine;

/// <summary>
/// Synchronously instantiated singleton MonoBehaviour. The instance is created the first time the Instance property is used and no previous instance exists. Call DontDestroyOnLoad() on first created instance to ensure singleton is alive in all scenes.
/// </summary>
/// <typeparam name="T"></typeparam>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
  #region Synchronous creation
  private static T _instance;
  // For thread safety.
  private static object _lock = new object();
  /// <summary>
  /// Shared by all instances of this T. OnDestroy on any of them sets it, not only on quit, and
  /// from then on Instance returns null for the rest of the run.
  /// </summary>
  private static bool applicationIsQuitting = false;
  /// <summary>
  /// Access singleton instance through this propriety.
  /// </summary>
  public static T Instance{get{
          if (applicationIsQuitting){
                    return null;
          }
          lock(_lock)
          {
            if (_instance == null)
            {
              _instance = (T) FindObjectOfType(typeof(T));
              // With several instances present, the one found first is returned and no new one is
              // created.
              if(FindObjectsOfType(typeof(T)).Length > 1)
              {
                return _instance;
              }
              // Object not found, create one.
              if (_instance == null)
              {
                GameObject singletonObject = new GameObject();
                // Only an instance created here is kept across scene loads. One found in the scene
                // is not marked.
                _instance = singletonObject.AddComponent<T>();
                singletonObject.name = typeof(T).ToString();
                // Persistence accross different scenes.
                DontDestroyOnLoad(singletonObject);
              }
            }
            return _instance;
          }
        }
        
    }
  #endregion
	
  public void OnDestroy () {
    applicationIsQuitting = true;
  }
}
