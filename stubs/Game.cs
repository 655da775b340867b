// Stand-in for the game, which can't be had here: only the classes and members the plugin uses.
using System.Collections.Generic;
using System.Linq;

public static class StringExtensions
{
    /// <summary>
    /// Unlike string.GetHashCode, gives the same value in every run.
    /// </summary>
    public static int GetStableHashCode(this string str)
    {
        int hash = 17;
        foreach (char c in str) hash = hash * 31 + c;
        return hash;
    }
}

public class StatusEffect
{
    public string m_name;
    public float m_ttl;
    public float m_time;

    /// <summary>
    /// A copy of this effect, so that a template's values stay as they are.
    /// </summary>
    public StatusEffect Clone() => (StatusEffect)MemberwiseClone();
}

/// <summary>
/// One player's status effects.
/// </summary>
public class SEMan
{
    public List<StatusEffect> m_statusEffects = new List<StatusEffect>();

    public StatusEffect GetStatusEffect(int nameHash) => m_statusEffects.Find(se => se.m_name.GetStableHashCode() == nameHash);

    public void AddStatusEffect(StatusEffect se) => m_statusEffects.Add(se);
}

/// <summary>
/// The status effects that exist in the game.
/// </summary>
public class ObjectDB
{
    public static ObjectDB instance = new ObjectDB();
    public List<StatusEffect> m_StatusEffects = new List<StatusEffect>();

    public StatusEffect GetStatusEffect(int nameHash) => m_StatusEffects.Find(se => se.m_name.GetStableHashCode() == nameHash);
}

public class Skills
{
    public Dictionary<string, float> m_levels = new Dictionary<string, float>();

    /// <summary>
    /// A death lowers every skill.
    /// </summary>
    public void OnDeath()
    {
        foreach (var name in m_levels.Keys.ToList()) m_levels[name] *= 0.95f;
    }
}

public class Player
{
    public class Food
    {
        public string m_name;
    }

    public List<Food> m_foods = new List<Food>();
    public Skills m_skills = new Skills();
    public SEMan m_seman = new SEMan();

    public void OnDeath()
    {
        m_foods.Clear();
        m_skills.OnDeath();
    }

    /// <summary>
    /// The game calls this when a player spawns; after a death that is a new Player.
    /// </summary>
    public void OnSpawned()
    {
    }
}
