using System.Reflection;
using CalbeTro;
using Xunit;

/// <summary>
/// Loads the plugin once for the run, as the loader does: Harmony's patches are process-wide.
/// </summary>
public class LoadedPlugin
{
    public LoadedPlugin()
    {
        typeof(DeathQOL).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new DeathQOL(), null);
        ObjectDB.instance.m_StatusEffects.Add(new StatusEffect { m_name = "Rested" });
    }
}

// One class, so that these run one at a time: the plugin's snapshot is static.
public class DeathTests : IClassFixture<LoadedPlugin>
{
    static StatusEffect RestedOf(Player player) => player.m_seman.GetStatusEffect("Rested".GetStableHashCode());

    static Player Spawn()
    {
        var player = new Player();
        player.OnSpawned();
        return player;
    }

    [Fact]
    public void DeathKeepsFoodsAndSkillLevels()
    {
        var player = new Player();
        player.m_foods.Add(new Player.Food { m_name = "Bread" });
        player.m_skills.m_levels["Swords"] = 20f;

        player.OnDeath();

        Assert.Single(player.m_foods);
        Assert.Equal(20f, player.m_skills.m_levels["Swords"]);
    }

    [Fact]
    public void RestedHeldAtDeathComesBackOnceOnTheNextSpawn()
    {
        var player = new Player();
        player.m_seman.AddStatusEffect(new StatusEffect { m_name = "Rested", m_ttl = 600f, m_time = 240f });
        player.OnDeath();

        var rested = RestedOf(Spawn());
        Assert.Equal(600f, rested.m_ttl);
        Assert.Equal(240f, rested.m_time);
        // A later Rested still starts from the game's own template.
        Assert.Equal(0f, ObjectDB.instance.GetStatusEffect("Rested".GetStableHashCode()).m_ttl);
        Assert.Null(RestedOf(Spawn()));

        player.m_seman.m_statusEffects.Clear();
        player.OnDeath();
        Assert.Null(RestedOf(Spawn()));
    }
}
