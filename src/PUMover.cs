/*
 * Moves a pooled power-up straight down at a random speed from MoveStart until it passes destroyY
 * or is collected. It then parks the power-up at the top with zero speed and tells PUManager to
 * schedule the next spawn.
 */
using UnityEngine;

public class PUMover : MonoBehaviour
{
    [SerializeField] private PUManager puManager;
    [SerializeField] private float destroyY = -5.2f;
    [SerializeField] private float speedMin = 4;
    [SerializeField] private float speedMax = 6;
    [SerializeField] private float speed;

    public void MoveStart(float spawnX, float spawnY)
    {
        transform.localPosition = new Vector3(spawnX, spawnY);
        speed = UnityEngine.Random.Range(speedMin, speedMax);
    }

    void Update()
    {
        // Speed stays 0 while parked, so the object sits still between spawns.
        this.transform.Translate(Vector3.down * speed * Time.deltaTime);

        if (transform.position.y < destroyY)
        {
            Ended();
        }
    }



    public void Ended()
    {
        transform.localPosition = new Vector3(0, 5.2f, 0);
        speed = 0;
        puManager.OnPowerupEnd();
    }
}
