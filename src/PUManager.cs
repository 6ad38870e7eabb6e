/*
 * Schedules power-ups one at a time. After FirstTimeStart, it waits a random real-time delay and
 * moves one PUMover to a random x at spawnY. The next delay begins only when that power-up calls
 * OnPowerupEnd, and the size power-up at index 2 is then held back for three spawns.
 */
using System.Collections;
using UnityEngine;

public class PUManager : MonoBehaviour
{
    [Header("**Element 2 must be IncreasedSizePU**")]
    [SerializeField] private PUMover[] puMover = new PUMover[5]; //give them manualy, element 2 is incsz pu
    [SerializeField] private float spawnY = 5.2f;
    [SerializeField] private float spawnEverySecMin = 4f;
    [SerializeField] private float spawnEverySecMax = 7f;

    private float spawnXmax;
    private float spawnXmin;
    private int dontSpawnIncreasedSizeTick;

    private void Awake()
    {
        DetectSpawnXmaxXmin();
    }

    private void DetectSpawnXmaxXmin()
    {
        Vector2 screenPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height));

        // The spawn range is the screen's world half-width minus a power-up's half-width, mirrored
        // around 0. Element 0's sprite sets the margin for all of them.
        spawnXmax = screenPos.x - puMover[0].transform.GetComponent<SpriteRenderer>().bounds.extents.x;
        spawnXmin = -spawnXmax;
    }


    private void StartRandomSpawnerRoutine()
    {
        StartCoroutine(RandomSpawnerRoutine());
    }


    private IEnumerator RandomSpawnerRoutine()
    {
        // A real-time delay between 4 and 7 seconds by default, which still passes while timeScale
        // is 0.
        yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(spawnEverySecMin, spawnEverySecMax));
        SpawnPowerUp();
    }

    private void SpawnPowerUp()
    {
        float randomXpoint = UnityEngine.Random.Range(spawnXmin, spawnXmax);

        // Pulls the point 0.1 toward the centre: 2.3 becomes 2.2, -2.3 becomes -2.2, and exactly 0
        // becomes 0.1.
        if (randomXpoint > 0)
        {
            randomXpoint -= 0.1f;
        }
        else
        {
            randomXpoint += 0.1f;
        }

        int puIndex;

        // While the counter is positive only indices 0 and 1 can be chosen. Picking 2 sets the
        // counter to 3, so the next three spawns exclude it.
        if (dontSpawnIncreasedSizeTick > 0)
        {
            puIndex = UnityEngine.Random.Range(0, 2);
            dontSpawnIncreasedSizeTick--;
        }
        else
        {
            puIndex = UnityEngine.Random.Range(0, 3);
            if (puIndex == 2)
            {
                dontSpawnIncreasedSizeTick = 3;
            }
        }

        puMover[puIndex].MoveStart(randomXpoint, spawnY);
    }

    public void FirstTimeStart()
    {
        StartRandomSpawnerRoutine();
    }

    public void OnPowerupEnd()
    {
        StartRandomSpawnerRoutine();
    }

}
