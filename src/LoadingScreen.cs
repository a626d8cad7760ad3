using UnityEngine;

/// <summary>
/// Single persistent overlay that survives scene changes; later copies destroy themselves in Awake.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
    public Texture2D texture;

    private static LoadingScreen instance;


    void Awake() {
		if (instance)
		{
            Destroy(gameObject);
			return;
		}
		instance = this;
        // Centered full-screen texture, hidden until a load starts.
        gameObject.AddComponent<GUITexture>().enabled = false;
        guiTexture.texture = texture;
        transform.position = new Vector3(0.5f, 0.5f, 0f);
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Loads a new scene by index
    /// </summary>
    public static void Load(int index)
    {
        if(NoInstance())
            return;
        // Shown until the scene has loaded at the end of the frame; OnLevelWasLoaded hides it.
        instance.guiTexture.enabled = true;
        Application.LoadLevel(index);
    }

    /// <summary>
    /// Loads a new scene by name
    /// </summary>
    public static void Load(string name)
    {
        if (NoInstance())
            return;
        instance.guiTexture.enabled = true;
        Application.LoadLevel(name);
    }

    /// <summary>
    /// Hides the overlay once the scene that Load asked for has loaded.
    /// </summary>
    void OnLevelWasLoaded(int level) {
        instance.guiTexture.enabled = false;
    }

    /// <summary>
    /// Logs an error when no loader exists, so Load quietly does nothing.
    /// </summary>
    private static bool NoInstance()
    {
		if (!instance)
            Debug.LogError("Loading Screen is not existing in scene.");

        return (!instance);
    } 
}
