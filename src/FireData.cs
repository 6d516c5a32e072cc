using System.Collections.Generic;

/// <summary>What lies under the crosshair: the targets hit (smallest first) and, on a board, the ring.</summary>
public class FireData
{
    public bool isMiss = true;
    public int ring;
    public List<ShootingTarget> targets = new List<ShootingTarget>();
}
