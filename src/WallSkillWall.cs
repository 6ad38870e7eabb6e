/*
 * A spawned wall that tells WallSkill and deactivates itself on its first collision.
 */
using UnityEngine;

public class WallSkillWall : MonoBehaviour
{
    private WallSkill wallSkill;

    private void Awake()
    {
        wallSkill = FindObjectOfType<WallSkill>();
    }

    private void OnCollisionEnter2D()
    {
        wallSkill.OnWallDisable();
        gameObject.SetActive(false);
    }
}
