using UnityEngine;

/// <summary>
/// The same singleton as Cyvotor_ComponentSingletonObject (one shared instance per type), plus
/// SetInstance for panels that register themselves.
/// </summary>
public class Jun_ComponentSingletonObject<T> : Cyvotor_ComponentSingletonObject<T> where T : Component
{
    public void SetInstance(T setInstance)
    {
        SetStaticInstance(setInstance);
    }
}
