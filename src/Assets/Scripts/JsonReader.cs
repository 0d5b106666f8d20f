/*
 * Loads the pokedex JSON from the streaming assets folder, deserializes it through a wrapper
 * struct, and stores the entries in the linked Pokedex. ReadData reads the file synchronously from
 * disk. ReadDataAndroid fetches it with a web request in a coroutine, so the entries arrive only
 * on a later frame.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

public class JsonReader : MonoBehaviour
{
    [System.Serializable]
    public struct DexFile
    {
        /// <summary>
        /// JsonUtility cannot parse a top-level array, so the file's entries must sit under a field
        /// named datas.
        /// </summary>
        public PokeData[] datas;
    };

    public string JSONFile;
    public PokeData[] pokeData;
    public Pokedex PokedexHook;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void ReadData()
    {
        string path = Path.Combine(Application.streamingAssetsPath, "pokedex.json");

        string JSONString = File.ReadAllText(path);
        DexFile file = JsonUtility.FromJson<DexFile>(JSONString);

        PokedexHook.Data.Entries = file.datas;
    }

    public void ReadDataAndroid()
    {
        StartCoroutine(GetText());
    }

    IEnumerator GetText()
    {
        //Can’t read data directly from Android’s persistent data path, so here’s a solution...

        string path = Path.Combine(Application.streamingAssetsPath, "pokedex.json");

        UnityWebRequest www = UnityWebRequest.Get(path);
        yield return www.SendWebRequest();

        // On failure the error is only logged, and the Pokedex entries are left as they were.
        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.Log(www.error);
        }
        else
        {
            DexFile file = JsonUtility.FromJson<DexFile>(www.downloadHandler.text);

            PokedexHook.Data.Entries = file.datas;
        }
    }
}
