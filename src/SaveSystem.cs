/*
 * Saves and loads PlayerData as JSON text in gamedata.bin under the persistent data path.
 * SavePlayer overwrites the file through FileMode.Create. LoadPlayer returns null when the file is
 * absent or the JSON fails to parse.
 */
using UnityEngine;
using System.IO;

public static class SaveSystem
{
    public static void SavePlayer(CueBall cueball)
    {
        string destination = Application.persistentDataPath + "/gamedata.bin";
        Debug.Log(Application.persistentDataPath);
        FileStream file = new FileStream(destination, FileMode.Create);

        PlayerData data = new PlayerData(cueball);

        StreamWriter writer = new StreamWriter(file);
        writer.Write(JsonUtility.ToJson(data));
        // Closing the writer also closes the underlying FileStream, which flushes the JSON to
        // disk.
        writer.Close();
    }

    public static PlayerData LoadPlayer(CueBall cueBall)
    {
        string destination = Application.persistentDataPath + "/gamedata.bin";
        if (File.Exists(destination))
        {
            PlayerData data = null;
            FileStream file = new FileStream(destination, FileMode.Open);
            try
            {
                StreamReader reader = new StreamReader(file);
                data = JsonUtility.FromJson<PlayerData>(reader.ReadToEnd());
                Debug.Log("Deserialized SUCCESSFULLY");

            }
            catch (System.Exception e)
            {
                Debug.Log(e.ToString());
            }
            // The file is closed after the try, so the handle is released even when parsing
            // throws.
            file.Close();

            return data;
        }
        else
        {
            return null;
        }
    }
}
