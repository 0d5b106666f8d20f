using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Pokedex : MonoBehaviour
{
    // The json serializer is built on Unity's JsonUtility, so we wrap it in a struct in order to serialize it correctly
    [System.Serializable]
    public struct DexData { public PokeData[] Entries; };
    public DexData Data;

    public JsonReader JsonLogic;

    Dictionary<string, PokeData> pokeDictionary;

    public TypeChart ChartLookUp;
    // Start is called before the first frame update
    void Start()
    {
        // Create the dictionary for very quick look ups for types & stuff
        JsonLogic.ReadDataAndroid();
        FillDictionary();
    }

    public void FillDictionary()
    {
        StartCoroutine(BuildDictionaryRoutine());
    }

    System.Collections.IEnumerator BuildDictionaryRoutine()
    {
        // The dictionary is replaced on every call, so lookups miss until this coroutine has
        // finished adding entries.
        pokeDictionary = new Dictionary<string, PokeData>();
        // This waits frame by frame until JsonLogic has filled Entries; while there are no entries
        // it keeps waiting.
        while (Data.Entries.Length == 0)
        {
            yield return null;
        }
        foreach (PokeData p in Data.Entries)
        {
            // Keys are lowercased English names, so callers must pass lowercase; Add throws on a
            // duplicate name.
            pokeDictionary.Add(p.name.english.ToLower(), p);
        }
    }

    // simple lookup to convert names to the actual types they contain in json
    public PokeType[] GetTypes(string pokeName)
    {
        PokeType[] types = new PokeType[2];
        // An unknown name leaves both slots at the enum's default value, 0.
        if (pokeDictionary.TryGetValue(pokeName, out PokeData val))
        {
            string[] ty = val.type;
            types[0] = TypeChart.ConvertStringToType(ty[0]);
            // A single-typed entry repeats its type, so callers always get two slots.
            types[1] = ty.Length > 1 ? TypeChart.ConvertStringToType(ty[1]) : types[0];
        }

        return types;
    }

    public void WhatIsGoodAgainstThis(string pokemonName)
    {
        PokeType[] types = GetTypes(pokemonName);

        List<int> list = ChartLookUp.WhatIsGoodAgainstThis(types[0], types[1]);
        string res = pokemonName + " is beat by ";
        foreach (int p in list)
        {
            res += TypeChart.ConvertToString((PokeType)p) + " ";
        }

        // Inform selected types that the colors need to update lol
        ChartLookUp.GetComponent<SelectedTypes>().AddType(types[0], types[1]);
    }

    // List of pokemon. If you want a filter, this is the function for you!
    public List<PokeData> FilterPokemon(string name)
    {
        // The match is a case-insensitive substring, so an empty name returns every entry.
        return Data.Entries.Where(i => i.name.english.ToLower().Contains(name.ToLower())).ToList();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
