// The 18 types, spelled as pokedex.json spells them, in the order of the type buttons
public enum PokeType
{
    Normal, Fire, Water, Electric, Grass, Ice,
    Fighting, Poison, Ground, Flying, Psychic, Bug,
    Rock, Ghost, Dragon, Dark, Steel, Fairy,
    Count
}
