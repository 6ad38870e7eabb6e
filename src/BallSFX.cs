/*
 * Plays a random serialized clip through the attached AudioSource whenever a 2D collision begins.
 */
using UnityEngine;
using UnityEngine.Audio;

public class BallSFX : MonoBehaviour
{
    [SerializeField] private AudioClip[] playOnCollision;
    private AudioSource audioSource;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Integer Range excludes 3: picks index 0–2 only.
        audioSource.clip = playOnCollision[Random.Range(0, 3)];
        audioSource.Play();
    }
}
