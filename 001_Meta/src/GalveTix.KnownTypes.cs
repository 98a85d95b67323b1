/*
 * Fills, once per process, the type-to-number table that GetKeyImpl reads. Whole families share
 * one number: queries get 323, components 324 and effects 379, and EffectQueue gets 381. In each
 * case the shared number is the one a single type from the numbered run receives later. Every
 * other type takes the next value in that run. Serialize and Deserialize switch on the number a
 * type gets, so a type's entry and the cases for its number have to agree.
 */
using System;
using System.Collections.Generic;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006

public sealed partial class GalveTix : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Runs once, before the first use of any GalveTix static member or instance, and the runtime
    /// lets only one thread run it, so the table is complete before any lookup reads it. If any
    /// line below throws, the type stays unusable for the rest of the process and every later
    /// access raises a TypeInitializationException.
    /// </summary>
    static GalveTix()
    {
        // The capacity of 428 equals the number of Add calls below, so the dictionary never has to
        // grow while it is being filled. It is only a sizing hint: a mismatch after adding or
        // removing types costs a resize, not correctness. Add throws ArgumentException if a Type
        // is already present, so each type may be listed only once. Numbers, on the other hand,
        // may repeat, and most of them do: 428 types share 105 distinct numbers.
        knownTypes = new Dictionary<Type, int>(428);
        // Lookups match the exact Type. A query subclass that is not listed here has no entry,
        // even though its base EntityQuery is listed. Every concrete query type carries 323, the
        // same number EntityQuery gets further down, so any of them resolves to the same number as
        // the base. A table lookup alone cannot tell these types apart.
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.CompositeQuery), 323);
        // The order of lines inside this block does not affect lookups, so moving a line changes
        // nothing. Deleting a line makes GetKeyImpl return -1 for that query. Giving it a number
        // other than 323 would separate it from every other query.
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.OnTerrainQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.NotQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.EffectSourceQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.OpponentQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.SelfQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.HasComponentQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.InLaneQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.NullQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.TargetQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.ZeroHealthQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.LaneOfIndexQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.LacksComponentQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.WillTriggerEffectsQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.FighterQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.OpenLaneQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.SubtypeQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.CustomTagQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.SameLaneQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.InSameLaneQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.SameLaneAsTargetQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.KilledByMeQuery), 323);
        // The 323 that this class resolves to has no case in Serialize or Deserialize. Its nested
        // Direction, 385, is read by ReadBoxedInAdjacentLaneQueryDirection, so the class and its
        // enum go through different paths.
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.InAdjacentLaneQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.InFrontSameLaneQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.BehindSameLaneQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.InUnopposedLaneQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.SourceQuery), 323);
        // The comparison queries here and further down (HealthComparisonQuery,
        // SunCounterComparisonQuery, DamageTakenComparisonQuery, SunCostComparisonQuery) all give
        // 323. The number alone cannot tell which of them a value is.
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.AttackComparisonQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.HealthComparisonQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.SunCounterComparisonQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.IsAliveQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.InHandQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.AdjacentLaneQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.TrickQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.InLaneSameAsLaneQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.DamageTakenComparisonQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.IsActiveQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.ModifiedAttackQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.ModifiedHealthQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.CardGuidQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.HasNamedAbilityQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.CardsInHandQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.LaneWithTeamupQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.SunCostComparisonQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.KilledByQuery), 323);
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.CompositeAllQuery), 323);
        // CompositeAllQuery and CompositeAnyQuery have entries separate from CompositeQuery at the
        // top of this block. The lookup never walks up a type hierarchy, so a subclass of a listed
        // type still needs a line of its own.
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.CompositeAnyQuery), 323);
        // The component types follow the same scheme. Every listed component type carries 324, the
        // number that Component itself gets further down.
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.MarkerComponent), 324);
        // Serialize and Deserialize have no case for 324, so passing this number to either one
        // ends in NotSupportedException from NoMethod. Because every component shares the number,
        // its concrete type cannot be recovered from it.
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Condition), 324);
        // Lane resolves to 324. LaneType, further down, has its own 389, and the two entries have
        // no link in the table.
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Lane), 324);
        // Terrain, WaterTerrain, GrassTerrain and HighgroundTerrain each have their own entry, all
        // with 324. Listing Terrain does not make the other three known.
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Terrain), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DamageEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.ActiveTargets), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Attack), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.EffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Card), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Deck), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DeckAssociation), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DiscardPile), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DiscardPileAssociation), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DiscardPileElement), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DrawConfig), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.EffectEntities), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.EffectEntity), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.EntityFilter), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Hand), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.HandAssociation), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.HandElement), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Health), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Hero), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.LaneElement), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.OneTimeEffectZone), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.OneTimeEffectZoneElement), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.OrderedCardPool), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Owner), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SunCoins), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SunCost), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SunCounter), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SuperBlocker), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SuperpowerPool), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SuperpowerPoolAssociation), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Targets), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TurnCounter), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.EffectEntitiesDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.ScriptedPlay), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.OrderedScriptedPlays), 324);
        // Rarity shares 324 with the components. RarityValue has 388 of its own, which Deserialize
        // reads through ReadBoxedRarityValue.
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Rarity), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.CreateLane), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.EffectEntityGrouping), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.MoveCardToTopOfDeck), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.ForcedSuperblock), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Subtypes), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Tags), 324);
        // GrantableAbility gets 324. GrantableAbilityType is a separate Type with 397, read
        // through ReadBoxedGrantableAbilityType.
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.GrantableAbility), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Armor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.LaneCombatHistory), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.LethalDamageList), 324);
        // Player gets the shared 324, and PlayerIdData gets its own 329. A lookup never confuses
        // the two, because each has an exact Type key.
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Player), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SuperBlockHistory), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.MinHealthSource), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.EffectValueDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SplashDamage), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Multiplier), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DamageEffectRedirectorContext), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.ShowTriggeredIcon), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TurnTimer), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.InLimbo), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DrawOrder), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.HeroHealthMultiplier), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.QueryMultiplier), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TargetAttackMultiplier), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TargetHealthMultiplier), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SunGainedMultiplier), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TargetAttackOrHealthMultiplier), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Burst), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.WaterTerrain), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Aquatic), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Continuous), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DestroyCardEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DiscardFromPlayTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.ExtraAttackEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.FaceDown), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.GrassTerrain), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.HighgroundTerrain), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Plants), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.PlaysFaceDown), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.PlayTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.RevealTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Slowed), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SlowEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SuperpowerPoolElement), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Surprise), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TargetedEffectComponent), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TargetsCardAndLaneComponent), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Zombies), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Superpower), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.FreeSunCost), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Teamup), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TurnStartTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Unplayable), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Mulligan), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.InitialDraw), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DamageTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DeadlyDamage), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.MarkedForDeath), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.LaneCombatEndTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DrawCardTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.BuffTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.CreateInFront), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SlowedTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DestroyCardTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.ExtraAttackTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.HealTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.LaneCombatStartTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.CombatStartTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.CombatEndTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Multishot), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TriggeredThisTurn), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.OncePerTurnCondition), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SurprisePhaseStartTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TriggeredThisGame), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.OncePerGameCondition), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhase), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DamageEffectRedirector), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.MoveTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SuperBlockCard), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TurnInterruptTimer), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TimedTurns), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Dead), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Triggered), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.BoardAbility), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.PrimarySuperpower), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.RevealPhaseEndTrigger), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DeckElement), 324);
        // The global:: path matters here. With using System in effect, a bare Environment could
        // mean System.Environment, while the full name refers only to this component type.
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Environment), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.RemovableEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DrawCardEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.HealEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.AttackInLaneEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.GainSunEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.CreateCardEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DamageEffectRedirectorDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.BuffEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.GrantAbilityEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.ModifySunCostEffectDescriptor), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.DamageImmunity), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Deadly), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Frenzy), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Truestrike), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Strikethrough), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Afterlife), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.MinHealth), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TargetEntityFilter), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TriggerSourceFilter), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TriggerTargetFilter), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SelfEntityFilter), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SelfLaneEntityFilter), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TargetLaneEntityFilter), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.PlayerInfoCondition), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.QueryEntityCondition), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.EffectValueCondition), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.PrimaryTargetFilter), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SecondaryTargetFilter), 324);
        // PrimaryTargets and SecondaryTargets are separate entries from PrimaryTargetFilter and
        // SecondaryTargetFilter just above. All four give 324.
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.PrimaryTargets), 324);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SecondaryTargets), 324);
        // The effect types from both BravoNor.Engine and BravoNor.Engine.Effects all carry 379,
        // the number of Effect. NonBlockingEffect, BlockingEffect and UnresolvableBlockingEffect
        // live outside the Effects namespace but still share that number.
        knownTypes.Add(typeof(global::BravoNor.Engine.NonBlockingEffect), 379);
        // An entry covers only its exact Type. Listing BlockingEffect does not make
        // ChooseTargetBlockingEffect or the other blocking effects below known, so each needs the
        // line it has.
        knownTypes.Add(typeof(global::BravoNor.Engine.BlockingEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.UnresolvableBlockingEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.NullEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ChooseTargetBlockingEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.EndOfTurnBlockingEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.MainPhaseBlockingEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.MulliganPhaseBlockingEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.SuperblockPhaseBlockingEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.SurprisePhaseBlockingEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PrepopulateCardPoolEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.AttackInLaneEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.BuffEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.CanPlayFighterInSurprisePhaseEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ChargeBlockMeterEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.CheckDeathEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.CheckFrenzyEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.CheckSuperBlockEffect), 379);
        // Each closed PhaseEffect<T> needs a line of its own, because typeof of one instantiation
        // matches neither another instantiation nor the open generic. Only the record types listed
        // with PhaseEffect in this block have entries: ChooseTargetPhaseEndRecord,
        // ChooseTargetPhaseStartRecord, PlantMainPhaseStartRecord, PlayerPhaseEndRecord,
        // ZombieMainPhaseStartRecord, RevealPhaseEndRecord and ZombieSurprisePhaseStartRecord.
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PhaseEffect<global::BravoNor.Engine.Records.ChooseTargetPhaseEndRecord>), 379);
        // Both ChooseTarget instantiations give 379. ChooseTargetPhaseStartEffect and
        // ChooseTargetPhaseEndEffect, near the end of this block, are different Types with entries
        // of their own.
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PhaseEffect<global::BravoNor.Engine.Records.ChooseTargetPhaseStartRecord>), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.CombatPhaseEndEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.CombatPhasePreStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.CombatPhaseStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.CreateCardEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.CreateCardFromSubsetEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.CreateCardInDeckEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.CreatedCardEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DamageEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DeathByDeckEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DestroyCardEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DiscardFromDeckEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DiscardFromPlayEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DiscardSuperpowerCardEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DrawCardAbilityEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DrawCardEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DrawCardFromSubsetAbilityEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DrawCardFromSubsetEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DrawCardFromSuperpowerPoolEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.EndMulliganEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ExtraAttackEffect), 379);
        // GrantAbilityEffect has a case in both WriteEffect and ReadEffect, so a value of it is
        // written and read back under 379. Whether an effect here has such cases depends on those
        // switches, not on this table.
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.GrantAbilityEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.GainSunEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.HealEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.KeepSuperblockCardEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.LaneCombatEndEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.LaneCombatPreStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.LaneCombatStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.MarkInitialDrawEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ModifySunCostEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.MoveCardToLanesEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.MoveToDiscardPileEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.MulliganEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.MulliganPhaseEndEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.MulliganPhaseStartEffect), 379);
        // PhaseEffect<PlantMainPhaseStartRecord> and PlantMainPhaseStartEffect, near the end of
        // this block, are different Types. Each needs its own line, and both give 379.
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PhaseEffect<global::BravoNor.Engine.Records.PlantMainPhaseStartRecord>), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PlayCardEffect), 379);
        // This instantiation and PlayerPhaseEndEffect, further down, are unrelated keys in the
        // table, though both give 379.
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PhaseEffect<global::BravoNor.Engine.Records.PlayerPhaseEndRecord>), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.GenericMessageEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.SuperblockPhaseEndEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.SuperblockPhaseStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.TriggeredAbilityEndEffect), 379);
        // This instantiation and ZombieMainPhaseStartEffect, further down, are separate entries,
        // and both give 379.
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PhaseEffect<global::BravoNor.Engine.Records.ZombieMainPhaseStartRecord>), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PlaySuperblockCardEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.RedirectAbilityStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.RemoveGrantAbilityEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.RemoveModifySunCostEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ResetLaneCombatHistoryEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ReturnToHandFromPlayEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ShuffleGravestonesEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.RemoveBuffEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ReturnCardToPlayersDeckEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.RevealEffect), 379);
        // WriteEffect and ReadEffect both name this closed instantiation in a case.
        // RevealPhaseEndEffect, further down, is a different Type, and neither switch's case for
        // this instantiation names it.
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PhaseEffect<global::BravoNor.Engine.Records.RevealPhaseEndRecord>), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.RevealPhaseStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.SelectTargetEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ShuffleCardPoolEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.SlowEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.StartGameEffect), 379);
        // WriteEffect has a case for this exact closed type. SurprisePhaseStartEffect, a few lines
        // down, is a separate Type with its own entry.
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PhaseEffect<global::BravoNor.Engine.Records.ZombieSurprisePhaseStartRecord>), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.TransformedCardEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.TransformIntoCardFromSubsetEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.TriggeredAbilityStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.TurnEndEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.TurnIntoGravestoneEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.TurnStartCompleteEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.TurnStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.UnslowEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.FrenzyEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.RedirectedDamageEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ConcedeEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.LoseEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.SurprisePhaseStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.RevealPhaseEndEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ChooseTargetPhaseEndEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ZombieMainPhaseStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PlayerPhaseEndEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.PlantMainPhaseStartEffect), 379);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.ChooseTargetPhaseStartEffect), 379);
        // EffectQueue takes 381, the number of EffectCollection. SuperBlockEffectCollection and
        // TriggeredEffectCollection get numbers of their own (382 and 383). Insertion order does
        // not matter to a Dictionary, so a type can be added before the type whose number it
        // reuses.
        knownTypes.Add(typeof(global::BravoNor.Engine.EffectQueue), 381);
        // From here on, each line takes the next number in an unbroken run from 323 to 427: 105
        // numbers for 105 lines. No number in this run is given twice within the run. The only
        // repeats are the shared numbers used above.
        knownTypes.Add(typeof(global::BravoNor.Engine.EntityQuery), 323);
        // This is the number, 324, that every component type listed above reuses. Changing it here
        // without changing those lines would make the components resolve differently from
        // Component.
        knownTypes.Add(typeof(global::BravoNor.Engine.Component), 324);
        // In this run, Serialize has cases only for 337 to 345, 379, 392, 407 to 411 and 426.
        // Deserialize has cases for 328, 336 to 345, 378, 379 and 385 to 427. Any other number
        // here, such as 325 for EntityModel, comes back from GetKeyImpl but makes both methods
        // throw NotSupportedException.
        knownTypes.Add(typeof(global::BravoNor.Engine.EntityModel), 325);
        // Entity gets 326 and EntityModel 325. Neither number has a case in Serialize or
        // Deserialize.
        knownTypes.Add(typeof(global::BravoNor.Engine.Entity), 326);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Data.ModifiableCounterGroup), 327);
        // Deserialize reads 328 through ReadBoxedEffectTag, which receives the object uncast.
        // EffectTagType is a separate Type, 405, read through ReadBoxedEffectTagType.
        knownTypes.Add(typeof(global::BravoNor.Engine.EffectTag), 328);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.PlayerIdData), 329);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Data.IntModifier), 330);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Data.ModifiableInt), 331);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Data.CardPoolEntry), 332);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SuperBlockTable), 333);
        // SuperBlockTable and SuperBlockTableEntry take consecutive numbers, 333 and 334. Neither
        // has a case in Serialize or Deserialize.
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.SuperBlockTableEntry), 334);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.NodeWinLossRecord), 335);
        // Deserialize reads 336 by casting to ProgressionNodeRecord. In Serialize this type
        // appears only as the value half of pair 407.
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.ProgressionNodeRecord), 336);
        // Apart from 379, these nine numbers, 337 for ProgressionData through 345 for User, are
        // the class numbers with a case in both Serialize and Deserialize. Renumbering any of them
        // means changing both switches to match.
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.ProgressionData), 337);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.SpkiHashCache), 338);
        knownTypes.Add(typeof(global::BravoNor.Engine.Utilities.FunnelPersistence), 339);
        knownTypes.Add(typeof(global::BravoNor.Engine.Utilities.UIBehaviorProgressPersistence), 340);
        // Serialize casts 341 to BoosterPackContents before writing. Deserialize instead hands the
        // object uncast to ReadBoxedBoosterPackContents.
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.BoosterPackContents), 341);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.UnopenedBoosterPack), 342);
        // EventProgress has 343 on its own and also appears as the value in pair 410. Both numbers
        // have a writer and a reader.
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.EventProgress), 343);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.PlayerInventory), 344);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.User), 345);
        // From LocalData at 346 up to DeckResponseDto at 378, no number has a Serialize case. In
        // Deserialize only 378 has one.
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.LocalData), 346);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.CustomDeckList), 347);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.CustomDeckListCollection), 348);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.PlayerDeck), 349);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.PlayerDeckCollection), 350);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.QuestEventProgression), 351);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.ClientQuestData), 352);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.QuestReward), 353);
        // QuestProgression gets 354, and its nested ProgressionState is a separate Type with 419.
        // QuestProgress, next, is a different type again with 355.
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.QuestProgression), 354);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.QuestProgress), 355);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.PurchaseHistorySummary), 356);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.PvpData), 357);
        knownTypes.Add(typeof(global::BravoNor.Engine.IdentityReconciliationSelections), 358);
        knownTypes.Add(typeof(global::BravoNor.Engine.IdentityReconciliationHistory), 359);
        knownTypes.Add(typeof(global::BravoNor.Engine.FriendInformation), 360);
        knownTypes.Add(typeof(global::BravoNor.Engine.FriendsInformationCache), 361);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.NewCardData), 362);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.NewCardTracker), 363);
        // Play gets 364. PlayType, a different Type, gets 422 further down and is read through
        // ReadBoxedPlayType.
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.Play), 364);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.GameCommandDto), 365);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.CommandFailureResponseDto), 366);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.CommandSuccessResponseDto), 367);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.JoinGameWithTicketCommandDto), 368);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.ClientPvpResponseDto), 369);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.PvpConfig), 370);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.RngSeedData), 371);
        knownTypes.Add(typeof(global::BravoNor.Engine.Utilities.PlayerParameters), 372);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.JoinRequestDto), 373);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.JoinResponseDto), 374);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.PlayerSelectionData), 375);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.PvpEnvelopeMessage), 376);
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto), 377);
        // Deserialize reads 378 through ReadBoxedDeckResponseDto and passes the object uncast.
        // This is the only number between 346 and 378 with a reader.
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.DeckResponseDto), 378);
        // This is the number, 379, that every effect type listed above reuses, including the
        // PhaseEffect<T> instantiations. It must change together with them or not at all.
        knownTypes.Add(typeof(global::BravoNor.Engine.Effect), 379);
        // EffectContext, like 381 to 384 after it, has no case in Serialize or Deserialize.
        knownTypes.Add(typeof(global::BravoNor.Engine.EffectContext), 380);
        // EffectQueue, listed above, shares this 381.
        knownTypes.Add(typeof(global::BravoNor.Engine.EffectCollection), 381);
        // This type and the next one sit in BravoNor.Core.Systems.Utilities, not BravoNor.Engine.
        // The namespace has no effect on the number, which simply continues the run.
        knownTypes.Add(typeof(global::BravoNor.Core.Systems.Utilities.SuperBlockEffectCollection), 382);
        knownTypes.Add(typeof(global::BravoNor.Core.Systems.Utilities.TriggeredEffectCollection), 383);
        // TriggerData has an entry of its own. It is also used as the key type of the
        // KeyValuePair<TriggerData, List<Effect>> entry near the end.
        knownTypes.Add(typeof(global::BravoNor.Core.Systems.Utilities.TriggerData), 384);
        // The nested enum Direction is a separate Type from InAdjacentLaneQuery and needs its own
        // number (385). The enclosing query class is 323 like the other queries.
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction), 385);
        // Enum types get entries of their own, just like classes: StatComparisonOperator,
        // RarityValue, LaneType, FactionType and the others in this run.
        knownTypes.Add(typeof(global::BravoNor.Engine.Queries.StatComparisonOperator), 386);
        // Each closed KeyValuePair<TKey, TValue> is a distinct Type, so every key and value
        // combination needs its own line. For example, KeyValuePair<int, int> (392) and
        // KeyValuePair<int, bool> (390) do not match each other.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<int, global::System.Collections.Generic.List<int>>), 387);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.RarityValue), 388);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.LaneType), 389);
        // KeyValuePair<int, bool> has a Deserialize case through ReadBoxedInt32ToBooleanPair and
        // no Serialize case.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<int, bool>), 390);
        // Both the key and the value are EffectValue, which itself is listed separately as 404.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.Effects.EffectValue, global::BravoNor.Engine.Effects.EffectValue>), 391);
        // 392 is one of the pair numbers with both cases. Serialize unboxes it with a direct cast,
        // and Deserialize uses ReadBoxedInt32ToInt32Pair.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<int, int>), 392);
        // FactionType is also the key type of pairs 413 and 415. Those pairs are their own entries
        // and do not resolve through this one.
        knownTypes.Add(typeof(global::BravoNor.Engine.FactionType), 393);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.EffectDuration), 394);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.Data.ActivationTime), 395);
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.DeckPosition), 396);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.GrantableAbilityType), 397);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TargetSelectionType), 398);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TargetScopeType), 399);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TargetScopeSortValue), 400);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.TargetScopeSortMethod), 401);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.AdditionalTargetType), 402);
        knownTypes.Add(typeof(global::BravoNor.Engine.Components.QueryEntityConditionEvaluationType), 403);
        // Deserialize reads EffectValue on its own through ReadBoxedEffectValue, and reads pairs
        // of two EffectValues as 391 through a separate helper.
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.EffectValue), 404);
        // EffectTagType and EffectTag (328) are separate Types with separate numbers, read by
        // different helpers.
        knownTypes.Add(typeof(global::BravoNor.Engine.EffectTagType), 405);
        // The value type NodeWinLossRecord has its own entry (335). The pair with an int key is a
        // further, separate entry.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<int, global::BravoNor.Engine.Data.NodeWinLossRecord>), 406);
        // Serialize writes 407 by unboxing the pair, and Deserialize reads it through
        // ReadBoxedInt32ToProgressionNodeRecordPair.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<int, global::BravoNor.Engine.Data.ProgressionNodeRecord>), 407);
        // 408 has cases in both switches. The same pair type also appears inside 413 and inside
        // the list of 415, which are separate entries.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<string, string>), 408);
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<string, int>), 409);
        // 410 has a writer and a reader. Its value type, EventProgress, resolves separately to
        // 343.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<string, global::BravoNor.Engine.Data.EventProgress>), 410);
        // Enumerating a Dictionary<string, long> yields KeyValuePair<string, long>. That inner
        // pair is listed on its own as 426, separately from this outer pair.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<string, long>>), 411);
        // KeyValuePair<string, DateTime> has a reader, ReadBoxedStringToDateTimePair, and no
        // Serialize case.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<string, global::System.DateTime>), 412);
        // Pairs nest here. The outer pair (413) and the inner KeyValuePair<string, string> (408)
        // are separate entries, and having the inner one listed does not cover the outer.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.FactionType, global::System.Collections.Generic.KeyValuePair<string, string>>), 413);
        // PvpMode gets 414. PvpData (357) and PvpConfig (370) are unrelated entries in the run.
        knownTypes.Add(typeof(global::BravoNor.Engine.PvpMode), 414);
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<global::BravoNor.Engine.FactionType, global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, string>>>), 415);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.PlayerDataLevel), 416);
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<global::BravoNor.Engine.Data.CustomDeckList>>), 417);
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.QuestType), 418);
        // ProgressionState is a nested Type of QuestProgression, so it needs an entry separate
        // from 354. Deserialize reads it through ReadBoxedQuestProgressionState.
        knownTypes.Add(typeof(global::BravoNor.Engine.Data.QuestProgression.ProgressionState), 419);
        // The value type FriendInformation resolves on its own to 360. This pair is a distinct
        // entry, read through ReadBoxedStringToFriendInformationPair.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<string, global::BravoNor.Engine.FriendInformation>), 420);
        // The entries of the inner Dictionary<int, NewCardData> are KeyValuePair<int,
        // NewCardData>, which is listed last as 427.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, global::BravoNor.Engine.Data.NewCardData>>), 421);
        // PlayType gets 422, read through ReadBoxedPlayType. Play (364) is a different Type.
        knownTypes.Add(typeof(global::BravoNor.Engine.Dtos.PlayType), 422);
        // The entries of the inner Dictionary<int, int> are KeyValuePair<int, int>, which is
        // listed earlier as 392.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.Dictionary<int, int>>), 423);
        // TargetingPhase gets 424 and is read through ReadBoxedTargetingPhase. It has no Serialize
        // case.
        knownTypes.Add(typeof(global::BravoNor.Engine.Effects.TargetingPhase), 424);
        // The key type TriggerData is 384, and the list holds Effect, which is 379. Concrete
        // effect types inside the list resolve to 379 through their own entries above.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<global::BravoNor.Core.Systems.Utilities.TriggerData, global::System.Collections.Generic.List<global::BravoNor.Engine.Effect>>), 425);
        // 426 has cases in both switches. It is the entry type of the Dictionary<string, long>
        // held in pair 411, which Serialize can also write.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<string, long>), 426);
        // This is the last entry: number 427 and the 428th Add. It matches the capacity given when
        // the dictionary is created.
        knownTypes.Add(typeof(global::System.Collections.Generic.KeyValuePair<int, global::BravoNor.Engine.Data.NewCardData>), 427);
    }
}
