/// <summary>
/// A bullet: its wind resistance lowers how far the wind pushes a shot.
/// </summary>
public class ShootingBullet : ShootingItem
{
    public ShootingPropertyValue windResistance = new ShootingPropertyValue();
}
