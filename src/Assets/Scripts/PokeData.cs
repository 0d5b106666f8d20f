// One entry of pokedex.json
[System.Serializable]
public class PokeData
{
    [System.Serializable]
    public class Name
    {
        public string english;
    }

    public Name name;
    public string[] type;
}
