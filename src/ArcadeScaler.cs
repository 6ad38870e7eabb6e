/*
 * An empty MonoBehaviour with no fields or behaviour, so attaching it changes nothing.
 */
using UnityEngine;

public class ArcadeScaler : MonoBehaviour
{
}
