/*
 * Loads the CalbeTro assembly, creates each class marked BepInPlugin and runs its non-public
 * instance Awake, then plays a death and a respawn and prints what remains. Plugin setup must come
 * first, and the Rested template is added to ObjectDB before the death.
 */
using System;
using System.Linq;
using System.Reflection;
using BepInEx;

// The loader's part: create each [BepInPlugin] class of the plugin's assembly and call its Awake, as Unity would.
foreach (var type in Assembly.Load("CalbeTro").GetTypes())
{
    var plugin = type.GetCustomAttribute<BepInPlugin>();
    if (plugin == null) continue;
    Console.WriteLine($"Loaded {plugin.Name} {plugin.Version}");
    type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Activator.CreateInstance(type), null);
}

// The game's part: a death, then a respawn.
ObjectDB.instance.m_StatusEffects.Add(new StatusEffect { m_name = "Rested" });
var player = new Player();
player.m_foods.Add(new Player.Food { m_name = "Bread" });
player.m_foods.Add(new Player.Food { m_name = "Honey" });
player.m_skills.m_levels["Swords"] = 20f;
player.m_skills.m_levels["Run"] = 35f;
player.m_seman.AddStatusEffect(new StatusEffect { m_name = "Rested", m_ttl = 600f, m_time = 240f });
player.OnDeath();
Console.WriteLine("Foods after death: " + string.Join(", ", player.m_foods.Select(food => food.m_name)));
// Skills.OnDeath alone multiplies each level by 0.95, so Swords 20 would print as 19 and Run 35 as
// 33.25.
Console.WriteLine("Skills after death: " + string.Join(", ", player.m_skills.m_levels.Select(skill => $"{skill.Key} {skill.Value}")));

var spawned = new Player();
spawned.OnSpawned();
var rested = spawned.m_seman.GetStatusEffect("Rested".GetStableHashCode());
Console.WriteLine(rested == null ? "No Rested after spawn" : $"Rested after spawn: ttl {rested.m_ttl}, time {rested.m_time}");
