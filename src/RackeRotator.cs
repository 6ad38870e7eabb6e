/*
 * Orients a paddle and its one-way platform effector from the direction upgrade. For direction 1,
 * the player1 paddle keeps rotation (0,0,0) and player2 gets (0,180,180). Any other value swaps
 * the two. The effector settings depend only on the direction, not on the tag.
 */
using UnityEngine;

public class RackeRotator : MonoBehaviour
{
    private Vector3 rotation1 = new Vector3(0, 0, 0);
    private Vector3 rotation2 = new Vector3(0, 180, 180);

    private int dir1EffectorRotaionalOffset = 0;
    private int dir2EffectorRotaionalOffset = 180;

    private int dir1EffectorSurfaceArc = 163;
    private int dir2EffectorSurfaceArc = 210;

    private int dir;

    private PlatformEffector2D platformEffector2D;

    private ActivesGiver activesGiver;

    private void Awake()
    {
      activesGiver = FindObjectOfType<ActivesGiver>();
    }

    void Start()
    {
        dir = activesGiver.activeDirection;

        platformEffector2D = GetComponent<PlatformEffector2D>();

        // An object with neither tag keeps its rotation but still gets the effector settings
        // below.
        if (transform.tag == "player1")
        {
            if (dir == 1)
                transform.localEulerAngles = rotation1;
            else
                transform.localEulerAngles = rotation2;
        }
        else if (transform.tag == "player2")
        {
            if (dir == 1)
                transform.localEulerAngles = rotation2;
            else
                transform.localEulerAngles = rotation1;
        }

        // An offset of 180 turns the effector's colliding side the other way. For the other
        // direction, the arc also widens from 163 to 210 degrees.
        if (dir == 1)
        {
            platformEffector2D.rotationalOffset = dir1EffectorRotaionalOffset;
            platformEffector2D.surfaceArc = dir1EffectorSurfaceArc;
        }
        else
        {
            platformEffector2D.rotationalOffset = dir2EffectorRotaionalOffset;
            platformEffector2D.surfaceArc = dir2EffectorSurfaceArc;
        }
    }
}
