using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public static class SaveSystem
{
    //Static Files dont need to start
    //They are also used globally
    //Global=Everything

    public static void SavePlayer(Shop S, PlayerData P)
    {
        BinaryFormatter formatter = new BinaryFormatter(); //Binary Format with converted data
        string FilePath = Application.persistentDataPath + "/Data";
        // FileMode.Open throws if the file does not exist. loadPlayer creates it first.
        FileStream File = new FileStream(FilePath, FileMode.Open);

        SaveData Data= new SaveData(S, P);

        formatter.Serialize(File, Data); //Save Stream

        File.Close();//Close Streaming

    }

    public static SaveData loadPlayer()
    {
        string FilePath = Application.persistentDataPath + "/Data";

        // A missing or empty file is created empty and null is returned, so the caller keeps its
        // current values.
        if (!File.Exists(FilePath) || new FileInfo(FilePath).Length == 0)
        {
            FileStream FileCreated = new FileStream(FilePath, FileMode.Create);
            FileCreated.Close(); //Close To Create

        }
        else
        {
            BinaryFormatter formatter = new BinaryFormatter(); //Binary Format with converted data
            // The binder limits what the file can produce to SaveData.
            formatter.Binder = new SaveDataBinder();
            using FileStream File = new FileStream(FilePath, FileMode.Open);
            SaveData Data;
            Data=formatter.Deserialize(File) as SaveData;
            File.Close();//Close Streaming

            return Data;

        }

        return null;
    }

    //Only the save data type may be read back from the file
    private sealed class SaveDataBinder : SerializationBinder
    {
        /// <summary>
        /// Matches on the full type name only and ignores the assembly. Any other type aborts
        /// reading with a SerializationException.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(SaveData).FullName)
            {
                return typeof(SaveData);
            }
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }
}
