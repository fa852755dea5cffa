using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Writes the round to roomdata.dat in persistentDataPath and reads it back. A file that can't be
/// read throws.
/// </summary>
public static class SaveLoadDataManager
{
    static string PathRoom
    {
        get { return Application.persistentDataPath + "/roomdata.dat"; }
    }

    public static void SaveRoom(Room room)
    {
        SaveData data = new SaveData();
        data.roomResume = room;
        using (FileStream file = File.Create(PathRoom))
        {
            new XmlSerializer(typeof(SaveData)).Serialize(file, data);
        }
    }

    public static SaveData LoadRoom()
    {
        using (FileStream file = File.OpenRead(PathRoom))
        {
            return (SaveData)new XmlSerializer(typeof(SaveData)).Deserialize(file);
        }
    }
}

[System.Serializable]
public class SaveData
{
    public Room roomResume;
}
