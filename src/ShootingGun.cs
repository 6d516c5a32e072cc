/// <summary>
/// A gun and its power, shown in the upgrades screen.
/// </summary>
public class ShootingGun : ShootingItem
{
    public ShootingPropertyValue power = new ShootingPropertyValue();
}
