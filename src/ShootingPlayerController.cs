using System;
using UnityEngine;

/// <summary>
/// The shooter: aims (getAimValue rises over aimTime seconds), moves the crosshair point as
/// GameSettingController's operating type says (Touch: Input.mousePosition, mouse button 0 down
/// aims and up fires; Button: the on-screen buttons call StartAim, MoveAim and Fire) and fires.
/// In a battle the opponent's turn runs here with isAIControl set: it aims, then scores a random ring.
/// </summary>
public class ShootingPlayerController : Cyvotor_ComponentSingletonObject<ShootingPlayerController>
{
    public enum PlayerGamingStatus { Idle, Aim, Fired }

    /// <summary>Crosshair units a shift moves per unit of wind.</summary>
    public const float WindShift = 10f;

    public event Action<PlayerGamingStatus> onPlayerGamingStatusChange;
    public event Action onResetPlayer;
    public PlayerGamingStatus gamingStatus;
    public float getAimValue;
    public float aimTime = 1f;
    public ShootingRedDot redDot;
    public FireData fireData = new FireData();
    public bool isAIControl;
    /// <summary>The crosshair point, in the targets' units (screen pixels); starts at the screen centre.</summary>
    public Vector3 aimPoint;

    public override void Awake()
    {
        base.Awake();
        if (GameController.redDotPrefab)
            redDot = GameController.redDotPrefab;
        aimPoint = new Vector3(Screen.width / 2, Screen.height / 2, 0);
    }

    void Update()
    {
        bool touch = !isAIControl && GameSettingController.inter.gameOperatingType == GameOperatingType.Touch;
        if (touch && Input.GetMouseButtonDown(0))
            StartAim();
        if (gamingStatus != PlayerGamingStatus.Aim)
            return;
        getAimValue = Mathf.Min(1, getAimValue + Time.deltaTime / aimTime);
        if (isAIControl)
        {
            if (getAimValue >= 1)
                Shoot(new FireData { isMiss = false, ring = UnityEngine.Random.Range(1, 13) });
            return;
        }
        if (touch)
            aimPoint = Input.mousePosition;
        fireData = Aimed();
        if (touch && Input.GetMouseButtonUp(0))
            Fire();
    }

    /// <summary>Starts aiming (the aim button, or a touch).</summary>
    public void StartAim()
    {
        if (!enabled || gamingStatus == PlayerGamingStatus.Aim)
            return;
        SetStatus(PlayerGamingStatus.Aim);
        fireData = Aimed();
    }

    /// <summary>Moves the crosshair by (dx, dy) screen units (the Button type's arrows), kept on the screen.</summary>
    public void MoveAim(float dx, float dy)
    {
        aimPoint = new Vector3(Mathf.Clamp(aimPoint.x + dx, 0, Screen.width), Mathf.Clamp(aimPoint.y + dy, 0, Screen.height), 0);
        if (gamingStatus == PlayerGamingStatus.Aim && !isAIControl)
            fireData = Aimed();
    }

    /// <summary>Takes the shot at what lies under the crosshair (the fire button, or a touch's release).</summary>
    public void Fire()
    {
        if (!isAIControl)
            Shoot(Aimed());
    }

    public void ResetPlayer()
    {
        gamingStatus = PlayerGamingStatus.Idle;
        getAimValue = 0;
        fireData = new FireData();
        if (onResetPlayer != null)
            onResetPlayer();
    }

    void Shoot(FireData data)
    {
        if (!enabled || gamingStatus != PlayerGamingStatus.Aim)
            return;
        fireData = data;
        getAimValue = 0;
        SetStatus(PlayerGamingStatus.Fired);
        GameController.instance.Shot(data);
    }

    void SetStatus(PlayerGamingStatus status)
    {
        gamingStatus = status;
        if (onPlayerGamingStatusChange != null)
            onPlayerGamingStatusChange(status);
    }

    /// <summary>
    /// The bullet lands at the crosshair shifted by wind * WindShift * (1 - bullet windResistance / 100).
    /// Every target whose radius holds that point is hit, smallest first; the first board hit gives
    /// the ring 12 - floor(12 * distance / radius), 12 at the centre and 1 at the edge.
    /// </summary>
    FireData Aimed()
    {
        var data = new FireData();
        float resist = GameController.bulletPrefab ? GameController.bulletPrefab.windResistance.value : 0;
        Vector3 p = aimPoint + GameController.instance.wind * WindShift * (1 - resist / 100f);
        p.z = 0;
        foreach (ShootingTarget t in GameController.instance.targets)
        {
            if (!t || !t.gameObject.activeInHierarchy)
                continue;
            Vector3 c = t.transform.position;
            float d = Vector3.Distance(p, new Vector3(c.x, c.y, 0));
            if (d > t.radius)
                continue;
            data.targets.Add(t);
            if (t.isBoard && data.ring == 0)
                data.ring = Mathf.Clamp(12 - Mathf.FloorToInt(12 * d / t.radius), 1, 12);
        }
        data.targets.Sort((a, b) => a.radius.CompareTo(b.radius));
        data.isMiss = data.targets.Count == 0;
        return data;
    }
}
