/*
 * Traces the production factor of DeBuffComponent through a sequence of buffs, maluses and an
 * upgrade. It also checks FixedDictionary_IntFloat_3, TimerComponent and the zone-state value
 * timers step by step. Each component keeps its state between calls, so every asserted number
 * depends on the calls made before it.
 */
using Components;
using Service.ZoneState;
using Xunit;
using Buff = DebuffMalusType.ProductionBuildingBuff;
using Malus = DebuffMalusType.ProductionBuildingMalus;

public class DeBuffAndTimerTests
{
    [Fact]
    public void BuffsAndMalusesMakeTheCurrentFactor()
    {
        var debuff = new DeBuffComponent();
        debuff._Init(5, true);
        debuff.SetDefaults(0.2f, 0.3f, 0.5f, 0.25f);
        debuff._SetBaseValue(10f);
        // With no buff enabled, the factor is just the base value 10.
        Assert.Equal(10f, debuff.CurrentFactor, 4);
        Assert.True(debuff.CanProductionBeBuffed());

        debuff.EnableStreetBuff(true);
        debuff.EnableBuffWarehouseInRadius(true, 42);
        // The street and warehouse buffs add their defaults 0.2 and 0.3 to a multiplier of 1,
        // giving 10 * 1.5 = 15.
        Assert.Equal(15f, debuff.CurrentFactor, 4);
        Assert.Equal(42, debuff.GetBuffWarehouseEntity());

        debuff.SetAdditiveBuff((Buff)1, 0.5f);
        debuff.SetMalus((Malus)1, 0.5f);
        debuff.SetConstructionMalusFactor(0.25f);
        // The additive buff 0.5 lifts the multiplier to 2. The malus then multiplies by 0.5, and
        // the construction malus of 0.25 multiplies by 1 - 0.25 = 0.75.
        Assert.Equal(20f * 0.75f * 0.5f, debuff.CurrentFactor, 4);

        debuff.EnableCellProductionBuff(true);
        debuff.CurrentZoneStateInfluenceFactor = 2f;
        // With the cell production buff on, the buff part is expected to fall to 1. The zone
        // factor 2 multiplies, and 0.375 = 0.75 * 0.5 comes from the two maluses.
        Assert.Equal(10f * 1f * 2f * 0.375f, debuff.CurrentFactor, 4);

        debuff.RemoveMalus((Malus)1);
        // A removed malus reads back as the neutral 1, and a buff that was never set reads 0. The
        // factor becomes 10 * 2 * 0.75 = 15.
        Assert.Equal(1f, debuff.GetMalus((Malus)1));
        Assert.Equal(0.5f, debuff.GetAdditiveBuff((Buff)1));
        Assert.Equal(0f, debuff.GetAdditiveBuff((Buff)2));
        Assert.Equal(15f, debuff.CurrentFactor, 4);
        debuff.SetConstructionMalusFactor(1f);
        // A construction malus of 1 multiplies by 1 - 1 = 0.
        Assert.Equal(0f, debuff.CurrentFactor);

        var upgraded = new DeBuffComponent();
        upgraded._Init(6, true);
        upgraded.SetDefaults(0.4f, 0f, 0f, 1f);
        // Upgrade keeps the street buff on and takes the new default of 0.4 for it.
        debuff.Upgrade(upgraded);
        Assert.True(debuff.IsBuffActiveStreet());
        Assert.Equal(0.4f, debuff.BuffValue_HasStreet);

        debuff._Init(5, true);
        debuff._SetBaseValue(10f);
        Assert.Equal(10f * 1.5f, debuff.CurrentFactor, 4);
    }

    [Fact]
    public void FixedDictionaryHoldsThreePairs()
    {
        var dictionary = new FixedDictionary_IntFloat_3();
        dictionary.Add(1, 2f);
        dictionary.Set(2, 3f);
        dictionary.Set(1, 4f);
        dictionary.Add(3, 0.5f);

        // Three keys fill every slot; Set on the existing key 1 overwrote its value rather than
        // taking a fourth slot, so a fourth Add throws.
        Assert.Throws<System.InvalidOperationException>(() => dictionary.Add(4, 1f));
        // The factor is the product of the values, 4 * 3 * 0.5 = 6, and the sum is 4 + 3 + 0.5 =
        // 7.5.
        Assert.Equal(6f, dictionary.CalculateFactor());
        Assert.Equal(7.5f, dictionary.CalculateSum());
        Assert.True(dictionary.RemoveKey(1));
        Assert.False(dictionary.RemoveKey(1));
        // After key 1 is removed, Key1 is expected to hold 3.
        Assert.Equal(3, dictionary.Key1);
        Assert.True(dictionary.TryGetValue(2, out var value) && value == 3f);
        Assert.False(dictionary.ContainsKey(1));
        Assert.Equal("[2] : [0.53]", dictionary.ToString());
    }

    [Fact]
    public void TimerCountsDownRepeatsAndInverts()
    {
        var timer = new TimerComponent();
        timer.Init(10f, repeat: true);
        timer.SetPauseOnFinish(true);
        timer.DecreaseTimer(4f);
        // Progress is the elapsed share of the initial time, 4 of 10, which gives 0.4.
        Assert.Equal(0.4f, timer.Progress, 4);
        Assert.True(timer.IsRepeatable);

        timer.InvertTime();
        // InvertTime turns the 6 seconds left into the 4 seconds already elapsed.
        Assert.Equal(4f, timer.TimeLeft);
        timer.DecreaseTimer(5f);
        timer.UpdateExtraTime();
        // Decreasing 5 from 4 overshoots by 1, and UpdateExtraTime records that overshoot as
        // LastExtraTime.
        Assert.Equal(1f, timer.LastExtraTime);
        timer.RestartTimer(12f);
        Assert.Equal(0f, timer.TimeLeft);

        timer.Stop();
        // Stop is expected to clear the repeat flag but keep pause-on-finish.
        Assert.False(timer.IsRepeatable);
        Assert.True(timer.IsPauseOnFinish);
        Assert.False(timer.IsMarkedForDestructionAfterFinish);
        timer.Init(3f, 2f);
        // Init resets LastExtraTime and takes 3 as the new initial time.
        Assert.Equal(0f, timer.LastExtraTime);
        Assert.Equal(3f, timer.InitialTime);
    }

    [Fact]
    public void ZoneValueReportsEachChangeOnce()
    {
        var value = new ZoneValue(ZoneState.Raining, 0.5f);

        // The middle flag is expected to be true only on the first update after a value is set, so
        // each change is reported once.
        Assert.Equal((true, true, false), value.Update(1f));
        Assert.Equal((true, false, false), value.Update(1f));
        value.SetValue(0.25f);
        Assert.Equal((true, true, false), value.Update(1f));
        Assert.Equal(0.25f, value.GetValue());
    }

    [Fact]
    public void ZoneStateTimerRisesHoldsAndFalls()
    {
        // As the trace below shows, the four numbers act as a 1 s delay, a 2 s rise, a 3 s hold
        // and a 4 s fall. After 1.5 s the value is 0.5 s into the rise, which is 0.25.
        var timer = new ZoneStateValueTimer(ZoneState.InDrought, 1f, 2f, 3f, 4f);
        Assert.Equal(ZoneStateValueTimer.ZoneValueState.delayed, timer.State);

        // All three flags are expected to be true on the update that leaves the delay.
        Assert.Equal((true, true, true), timer.Update(1.5f));
        Assert.Equal(ZoneStateValueTimer.ZoneValueState.increasing, timer.State);
        Assert.Equal(0.25f, timer.GetValue(), 4);
        // Another 1.5 s completes the 2 s rise, so the value holds at 1.
        timer.Update(1.5f);
        Assert.Equal(ZoneStateValueTimer.ZoneValueState.keeping, timer.State);
        Assert.Equal(1f, timer.GetValue());
        timer.Update(3f);
        // The 3 s update uses up the hold. Two seconds into the 4 s fall the value is 0.5, and two
        // more bring it to 0 with the first flag false.
        Assert.Equal((true, true, false), timer.Update(2f));
        Assert.Equal(0.5f, timer.GetValue(), 4);
        Assert.Equal((false, true, false), timer.Update(2f));
        Assert.Equal(0f, timer.GetValue());

        var shortened = new ZoneStateValueTimer(ZoneState.Raining, 0f, 10f, -5f, 10f);
        Assert.Equal(7.5f, shortened.TimeLeftForCurrentState, 4);
        // With a zero delay and a zero rise, a new timer starts directly in keeping.
        Assert.Equal(ZoneStateValueTimer.ZoneValueState.keeping, new ZoneStateValueTimer(ZoneState.Raining, 0f, 0f, 1f, 1f).State);
    }
}
