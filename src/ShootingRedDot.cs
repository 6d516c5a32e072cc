/// <summary>
/// A red-dot sight: its zoom, and the size of its dot as a fraction of the screen (uSize wide,
/// vSize high).
/// </summary>
public class ShootingRedDot : ShootingItem
{
    public ShootingPropertyValue zoom = new ShootingPropertyValue();
    public float uSize = 0.1f;
    public float vSize = 0.1f;
}
