using UnityEngine;

/// <summary>
/// A round hit area: its transform.position (x, y in screen units) and radius. A board scores a
/// ring by distance from its centre; other targets are organs of an animal.
/// </summary>
public class ShootingTarget : MonoBehaviour
{
    public enum OrganType { Body, Head, Heart, Leg }
    public OrganType organTargetType;
    public float radius;
    public bool isBoard;
}
