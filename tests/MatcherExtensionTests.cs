/*
 * Tests the RemoveMethodCall extension on Harmony's CodeMatcher against hand-built IL in which
 * each call is three instructions: load this, load a Player field, then callvirt. It removes only
 * the first matching call after the position and returns the same matcher. A call lying before the
 * position is not found, and InvalidOperationException is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using HarmonyLib;
using MatcherExtensions;
using Xunit;

public class MatcherExtensionTests
{
    static readonly MethodInfo FoodClear = AccessTools.Method(typeof(List<Player.Food>), "Clear");
    static readonly MethodInfo ReduceSkills = AccessTools.Method(typeof(Skills), "OnDeath");

    static CodeInstruction[] Call(string field, MethodInfo method) => new[]
    {
        new CodeInstruction(OpCodes.Ldarg_0),
        new CodeInstruction(OpCodes.Ldfld, AccessTools.Field(typeof(Player), field)),
        new CodeInstruction(OpCodes.Callvirt, method),
    };

    [Fact]
    public void RemovesOnlyTheFirstCallAfterThePosition()
    {
        var matcher = new CodeMatcher(new[] { Call("m_foods", FoodClear), Call("m_skills", ReduceSkills), Call("m_foods", FoodClear) }.SelectMany(c => c));

        Assert.Same(matcher, matcher.RemoveMethodCall(FoodClear));

        var left = matcher.Instructions();
        // Nine instructions less one three-instruction call leave six: ReduceSkills stays at index
        // 2, and the later FoodClear ends at index 5.
        Assert.Equal(6, left.Count);
        Assert.True(left[2].Calls(ReduceSkills));
        Assert.True(left[5].Calls(FoodClear));
    }

    [Fact]
    public void FailsWhenNoCallIsLeftAfterThePosition()
    {
        var matcher = new CodeMatcher(Call("m_skills", ReduceSkills).Concat(Call("m_foods", FoodClear)));

        matcher.RemoveMethodCall(FoodClear);

        Assert.Throws<InvalidOperationException>(() => matcher.RemoveMethodCall(ReduceSkills));
    }
}
