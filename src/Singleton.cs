/*
 * Gives each subclass a static Instance that searches the scene again whenever the cached object
 * is destroyed or inactive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
    
    static T _Instance;
    public static T Instance
    {
        get {
            if (_Instance == null || !_Instance.gameObject.activeSelf)
            {
                _Instance = FindObjectOfType<T>();
            }
            return _Instance;
        }
    }
}
