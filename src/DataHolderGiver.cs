/*
 * Hands the DataHolder assigned in the Inspector to scene objects that look this component up at
 * runtime, as NodeDisplay does.
 */
using UnityEngine;

public class DataHolderGiver : MonoBehaviour
{
    [SerializeField] DataHolder dataHolder;
    public DataHolder GetDataHolder()
	{
        return dataHolder;
	}
}
