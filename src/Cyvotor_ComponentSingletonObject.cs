using UnityEngine;

/// <summary>
/// Base of the menu and game panels: one instance per type, reachable through the static
/// instance. Awake records the object; before that the first active one in the scene is found.
/// </summary>
public class Cyvotor_ComponentSingletonObject<T> : MonoBehaviour where T : Component
{
    private static T m_instance;

    public static T instance
    {
        get
        {
            // A destroyed instance (left over from an earlier scene) compares equal to null.
            if (m_instance == null)
                m_instance = FindObjectOfType<T>();
            return m_instance;
        }
    }

    protected static void SetStaticInstance(T setInstance)
    {
        m_instance = setInstance;
    }

    public virtual void Awake()
    {
        m_instance = this as T;
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
