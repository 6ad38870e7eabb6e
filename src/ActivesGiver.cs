/*
 * Collects the run's active upgrade values into public fields that other components read in their
 * Start methods. Awake first writes fixed defaults. It then walks dataHolder.activeNodes and
 * overwrites the field that matches each node's type with that node's id. Because this happens in
 * Awake, the values are in place before any Start reads them.
 */
using UnityEngine;

public class ActivesGiver : MonoBehaviour
{
    [SerializeField] private DataHolder dataHolder;
    
    public int activeHP;
    public float activeSize;
    public int activeMultiplier;
    public int activeDirection;
    public float activeSlowDuration;
    public int activeSlowCoolDown;
    public int activeWallSkillWallsNumber;
    public int activeWallSkillUsages;

    private void Awake()
    {
        SetActives();
    }

    private void SetActives()
    {
        activeHP = 3;
        activeSize = 0.1f;
        activeMultiplier = 1;
        activeDirection = 1;
        activeSlowDuration = 2.0f;
        activeSlowCoolDown = 19;
        activeWallSkillWallsNumber = 1;
        activeWallSkillUsages = 1;

        // When two nodes share a type, the later one in the list wins. Types with no case here
        // keep their defaults. The (int) casts drop any fractional part of the id.
        foreach(Node node in dataHolder.activeNodes)
        {
            switch(node.type)
            {
                case Node.Type.HP:
                activeHP = (int)node.id;
                break;

                case Node.Type.SIZE:
                activeSize = node.id;
                break;

                case Node.Type.MULTIPLIER:
                activeMultiplier = (int)node.id;
                break;

                case Node.Type.DIRECTION:
                activeDirection = (int)node.id;
                break;

                case Node.Type.SLOWDURATION:
                activeSlowDuration = node.id;
                break;

                case Node.Type.SLOWCOOLDOWN:
                activeSlowCoolDown = (int)node.id;
                break;

                case Node.Type.WALLSKILLWALLSNUMBER:
                activeWallSkillWallsNumber = (int)node.id;
                break;

                case Node.Type.WALLSKILLUSAGES:
                activeWallSkillUsages = (int)node.id;
                break;
            }
        }
    }

}
