/*
 * Saves and loads the DataHolder's pong count and node states to a binary file in the persistent
 * data folder. In Awake, the save flag picks between writing the current asset and reading the
 * file. Either way, the unlocked and active lists are rebuilt afterwards from the resulting
 * states.
 */
using UnityEngine;
using System.IO;

public class GameDataManager : MonoBehaviour
{
    [SerializeField] DataHolder dataHolder;
    private string pongsSavePath;
    private string filePath;
    public bool save;
    private void Awake()
    {
        // The path must be set here, before Save or Load runs; UTUIManager also calls Save after
        // each purchase.
        filePath = Path.Combine(Application.persistentDataPath, "SaveFile.AlmeTo");

        if(save)
        {
            Save();
        }
        else
		{
            Load();
            
        }
        dataHolder.SeNodeLists();


    }
    public void Save()
	{
        // The layout is one Int32 for the pongs, then one Int32 per node state in list order.
        // FileMode.Create overwrites any old file, so three nodes always give 16 bytes.
        using (BinaryWriter writer = new BinaryWriter(File.Open(filePath, FileMode.Create)))
        {
            writer.Write(dataHolder.GetPongs());
            for (int i = 0; i < dataHolder.nodes.Count; i++)
            {
                writer.Write((int)dataHolder.nodes[i].state);
            }
                
        }
	}

    public void Load()
    {
        // On a first run there is no file, so the asset keeps the values it already has.
        if (!File.Exists(filePath))
            return;

        using (BinaryReader reader = new BinaryReader(File.Open(filePath, FileMode.Open)))
        {

            dataHolder.SetPongs(reader.ReadInt32());
            // The count comes from the current node list. A file with fewer entries, saved before
            // nodes were added, leaves the nodes past its end as they are.
            for (int i = 0; i < dataHolder.nodes.Count && reader.BaseStream.Position < reader.BaseStream.Length; i++)
            {
                // Entries are matched to nodes by position, so the list order must stay the same
                // as when the file was written.
                dataHolder.nodes[i].state = (Node.State)reader.ReadInt32();
            }
        }
    }
}
