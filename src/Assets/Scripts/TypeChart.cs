using System.Collections.Generic;
using UnityEngine;

public class TypeChart : MonoBehaviour
{
    // A row for each attacking type, a letter for each defending type, both in PokeType order
    // 0 is no effect, h is half damage, 1 is normal and 2 is double damage
    static readonly string[] chart =
    {
        "111111111111h011h1", // Normal
        "1hh122111112h1h121", // Fire
        "12h1h111211121h111", // Water
        "112hh111021111h111", // Electric
        "1h21h11h2h1h21h1h1", // Grass
        "1hh12h1122111121h1", // Ice
        "2111121h1hhh20122h", // Fighting
        "1111211hh111hh1102", // Poison
        "1212h112101h211121", // Ground
        "111h21211112h111h1", // Flying
        "1111112211h11110h1", // Psychic
        "1h1121hh1h211h12hh", // Bug
        "121112h1h2121111h1", // Rock
        "011111111121121h11", // Ghost
        "1111111111111121h0", // Dragon
        "111111h11121121h1h", // Dark
        "1hhh121111112111h2", // Steel
        "1h11112h11111122h1", // Fairy
    };

    static float Damage(int attacker, int defender)
    {
        char c = chart[attacker][defender];
        return c == 'h' ? 0.5f : c - '0';
    }

    public static string ConvertToString(PokeType p)
    {
        return System.Enum.GetName(typeof(PokeType), p);
    }

    public static PokeType ConvertStringToType(string s)
    {
        return (PokeType)System.Enum.Parse(typeof(PokeType), s);
    }

    // What each type does to this one
    public float[] GetGoodAgainstThisDamage(PokeType p)
    {
        return Chart(i => Damage(i, (int)p));
    }

    // Dual types take the damage of both
    public float[] GetGoodAgainstThisDamage(PokeType p0, PokeType p1)
    {
        return Chart(i => Damage(i, (int)p0) * Damage(i, (int)p1));
    }

    // What this type does to each one
    public float[] GetThisGoodAgainstDamage(PokeType p)
    {
        return Chart(i => Damage((int)p, i));
    }

    // Dual types attack with whichever type hits harder
    public float[] GetThisGoodAgainstDamage(PokeType p0, PokeType p1)
    {
        return Chart(i => System.Math.Max(Damage((int)p0, i), Damage((int)p1, i)));
    }

    public List<int> WhatIsGoodAgainstThis(PokeType p)
    {
        return SuperEffective(GetGoodAgainstThisDamage(p));
    }

    public List<int> WhatIsGoodAgainstThis(PokeType p0, PokeType p1)
    {
        return SuperEffective(GetGoodAgainstThisDamage(p0, p1));
    }

    public List<int> WhatIsThisGoodAgainst(PokeType p)
    {
        return SuperEffective(GetThisGoodAgainstDamage(p));
    }

    public List<int> WhatIsThisGoodAgainst(PokeType p0, PokeType p1)
    {
        return SuperEffective(GetThisGoodAgainstDamage(p0, p1));
    }

    static float[] Chart(System.Func<int, float> damageOf)
    {
        float[] damage = new float[(int)PokeType.Count];
        for (int i = 0; i < damage.Length; i++)
        {
            damage[i] = damageOf(i);
        }
        return damage;
    }

    // Type indices with more than normal damage, in order since the button controller walks them in order
    static List<int> SuperEffective(float[] damage)
    {
        List<int> list = new List<int>();
        for (int i = 0; i < damage.Length; i++)
        {
            if (damage[i] > 1.0f)
            {
                list.Add(i);
            }
        }
        return list;
    }
}
