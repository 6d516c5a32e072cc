/// <summary>
/// A gun: its power raises the score of a hit.
/// </summary>
public class ShootingGun : ShootingItem
{
    public ShootingPropertyValue power = new ShootingPropertyValue();
}
