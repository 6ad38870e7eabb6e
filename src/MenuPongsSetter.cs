/*
 * At Start, shows the pong count from the assigned DataHolder in a text label.
 */
using TMPro;
using UnityEngine;

public class MenuPongsSetter : MonoBehaviour
{
    [SerializeField] private DataHolder dataHolder;
    [SerializeField] TextMeshPro pongsText;

    private void Start()
    {
        pongsText.text = dataHolder.GetPongs().ToString();
    }
}
