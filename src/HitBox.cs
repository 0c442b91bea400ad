using UnityEngine;

/// <summary>
/// A part of a player's body that hits land on; each hit takes that body part's damage off this
/// hit box's own health.
/// </summary>
public class HitBox : MonoBehaviour
{
    public enum BodyPart
    {
        Head,
        Torso,
        Arms,
        Legs
    }

    public BodyPart bodyPart;
    public int health = 100;
    // Damage per body part, in the order of BodyPart.
    public int[] bodyPartDamage = new int[] { 100, 40, 25, 20 };

    /// <summary>
    /// source holds the weapon index, the body part hit and 0.
    /// </summary>
    public void Damage(int[] source, Vector3 hitPoint)
    {
        health -= bodyPartDamage[source[1]];
        Debug.Log(name + " hit in the " + (BodyPart)source[1] + " at " + hitPoint + ", health " + health);
    }
}
