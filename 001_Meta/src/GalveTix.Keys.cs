/*
 * Maps each runtime type to a number and sends each number to a typed Write or Read overload, so
 * that a protobuf-net TypeModel can serialize these types. GetKeyImpl looks the type up in
 * knownTypes, which the static constructor fills. Serialize and Deserialize then switch on that
 * number, cast the object and call the overload for it. Every effect type shares 379, so
 * WriteEffect and ReadEffect make a second choice based on the instance's runtime type. Any number
 * or type without a case ends in a NotSupportedException built by NoMethod.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;

public sealed partial class GalveTix : TypeModel
{
    /// <summary>
    /// The model's number for each type it knows, filled by the static constructor.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes;

    /// <summary>
    /// The number of the exact type, or -1 for a type the model does not know.
    /// </summary>
    protected override int GetKeyImpl(Type key)
    {
        // TryGetValue matches the exact Type. typeof(HealEffect) gives 379 and typeof(SelfQuery)
        // gives 323. List<int>, which has no entry, gives -1, and so does a subclass of a listed
        // type that has no line of its own. A null key makes Dictionary throw
        // ArgumentNullException instead of returning -1.
        return knownTypes.TryGetValue(key, out var number) ? number : -1;
    }

    /// <summary>
    /// Writes the value with the writer of its key. The effects share one key, so their writer is
    /// picked by the value's own type. A key with no writer in this model throws.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        // Casting null to a class gives null, and that null goes on to the overload. A value of
        // the wrong type for its number fails here with InvalidCastException, before anything is
        // written. Numbers that GetKeyImpl returns but that have no case here, such as 323 for
        // queries or 324 for components, reach the default.
        switch (key)
        {
            case 337: Write((ProgressionData)value, dest); break;
            case 338: Write((SpkiHashCache)value, dest); break;
            case 339: Write((FunnelPersistence)value, dest); break;
            case 340: Write((UIBehaviorProgressPersistence)value, dest); break;
            case 341: Write((BoosterPackContents)value, dest); break;
            case 342: Write((UnopenedBoosterPack)value, dest); break;
            case 343: Write((EventProgress)value, dest); break;
            case 344: Write((PlayerInventory)value, dest); break;
            case 345: Write((User)value, dest); break;
            // A null value matches none of the type patterns in WriteEffect. It falls to that
            // method's default, where NoMethod leaves the type out of the message.
            case 379: WriteEffect(value, dest); break;
            // KeyValuePair is a struct, so this cast unboxes. A null value throws
            // NullReferenceException here, unlike the class casts above. The same holds for every
            // KeyValuePair number that follows.
            case 392: Write((KeyValuePair<int, int>)value, dest); break;
            case 407: Write((KeyValuePair<int, ProgressionNodeRecord>)value, dest); break;
            case 408: Write((KeyValuePair<string, string>)value, dest); break;
            case 409: Write((KeyValuePair<string, int>)value, dest); break;
            case 410: Write((KeyValuePair<string, EventProgress>)value, dest); break;
            case 411: Write((KeyValuePair<string, Dictionary<string, long>>)value, dest); break;
            case 426: Write((KeyValuePair<string, long>)value, dest); break;
            default: throw NoMethod("writer", key, value);
        }
    }

    /// <summary>
    /// Reads into the value (or a new instance when it is null) with the reader of its key. An
    /// effect is read by the type of the instance passed in; with none, the effect type is unknown
    /// and no instance can be created.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        // Class numbers cast the value first, and a null reference survives that cast, so the Read
        // overload receives null. A KeyValuePair is a struct and cannot be unboxed from null. The
        // pair numbers therefore hand the object uncast to a ReadBoxed helper, and 328, 341 and
        // 378 take that route too.
        switch (key)
        {
            case 328: return ReadBoxedEffectTag(value, source);
            case 336: return Read((ProgressionNodeRecord)value, source);
            case 337: return Read((ProgressionData)value, source);
            case 338: return Read((SpkiHashCache)value, source);
            case 339: return Read((FunnelPersistence)value, source);
            case 340: return Read((UIBehaviorProgressPersistence)value, source);
            case 341: return ReadBoxedBoosterPackContents(value, source);
            case 342: return Read((UnopenedBoosterPack)value, source);
            case 343: return Read((EventProgress)value, source);
            case 344: return Read((PlayerInventory)value, source);
            case 345: return Read((User)value, source);
            case 378: return ReadBoxedDeckResponseDto(value, source);
            case 379: return ReadEffect(value, source);
            case 385: return ReadBoxedInAdjacentLaneQueryDirection(value, source);
            case 386: return ReadBoxedStatComparisonOperator(value, source);
            case 387: return ReadBoxedInt32ToInt32ListPair(value, source);
            case 388: return ReadBoxedRarityValue(value, source);
            case 389: return ReadBoxedLaneType(value, source);
            case 390: return ReadBoxedInt32ToBooleanPair(value, source);
            case 391: return ReadBoxedEffectValueToEffectValuePair(value, source);
            case 392: return ReadBoxedInt32ToInt32Pair(value, source);
            case 393: return ReadBoxedFactionType(value, source);
            case 394: return ReadBoxedEffectDuration(value, source);
            case 395: return ReadBoxedActivationTime(value, source);
            case 396: return ReadBoxedDeckPosition(value, source);
            case 397: return ReadBoxedGrantableAbilityType(value, source);
            case 398: return ReadBoxedTargetSelectionType(value, source);
            case 399: return ReadBoxedTargetScopeType(value, source);
            case 400: return ReadBoxedTargetScopeSortValue(value, source);
            case 401: return ReadBoxedTargetScopeSortMethod(value, source);
            case 402: return ReadBoxedAdditionalTargetType(value, source);
            case 403: return ReadBoxedQueryEntityConditionEvaluationType(value, source);
            case 404: return ReadBoxedEffectValue(value, source);
            case 405: return ReadBoxedEffectTagType(value, source);
            case 406: return ReadBoxedInt32ToNodeWinLossRecordPair(value, source);
            case 407: return ReadBoxedInt32ToProgressionNodeRecordPair(value, source);
            case 408: return ReadBoxedStringToStringPair(value, source);
            case 409: return ReadBoxedStringToInt32Pair(value, source);
            case 410: return ReadBoxedStringToEventProgressPair(value, source);
            case 411: return ReadBoxedStringToStringToInt64DictionaryPair(value, source);
            case 412: return ReadBoxedStringToDateTimePair(value, source);
            case 413: return ReadBoxedFactionTypeToStringToStringPairPair(value, source);
            case 414: return ReadBoxedPvpMode(value, source);
            case 415: return ReadBoxedFactionTypeToStringToStringPairListPair(value, source);
            case 416: return ReadBoxedPlayerDataLevel(value, source);
            case 417: return ReadBoxedStringToCustomDeckListListPair(value, source);
            case 418: return ReadBoxedQuestType(value, source);
            case 419: return ReadBoxedQuestProgressionState(value, source);
            case 420: return ReadBoxedStringToFriendInformationPair(value, source);
            case 421: return ReadBoxedStringToInt32ToNewCardDataDictionaryPair(value, source);
            case 422: return ReadBoxedPlayType(value, source);
            case 423: return ReadBoxedStringToInt32ToInt32DictionaryPair(value, source);
            case 424: return ReadBoxedTargetingPhase(value, source);
            case 425: return ReadBoxedTriggerDataToEffectListPair(value, source);
            case 426: return ReadBoxedStringToInt64Pair(value, source);
            case 427: return ReadBoxedInt32ToNewCardDataPair(value, source);
            // Numbers that GetKeyImpl can return but that have no case above end here, for example
            // 323, 324, 325 or 381. Each throws NotSupportedException with the message that
            // NoMethod builds.
            default: throw NoMethod("reader", key, value);
        }
    }

    /// <summary>
    /// Type patterns match subclasses as well, unlike the exact-Type lookup in GetKeyImpl. C# tests
    /// the cases from top to bottom, so an instance that fits several patterns uses the first one
    /// that fits. null fits no type pattern and falls to the default.
    /// </summary>
    private static void WriteEffect(object value, ProtoWriter dest)
    {
        switch (value)
        {
            case GrantAbilityEffect effect: Write(effect, dest); break;
            case GainSunEffect effect: Write(effect, dest); break;
            case HealEffect effect: Write(effect, dest); break;
            case KeepSuperblockCardEffect effect: Write(effect, dest); break;
            case LaneCombatEndEffect effect: Write(effect, dest); break;
            case LaneCombatPreStartEffect effect: Write(effect, dest); break;
            case LaneCombatStartEffect effect: Write(effect, dest); break;
            case MarkInitialDrawEffect effect: Write(effect, dest); break;
            case ModifySunCostEffect effect: Write(effect, dest); break;
            case MoveCardToLanesEffect effect: Write(effect, dest); break;
            case MoveToDiscardPileEffect effect: Write(effect, dest); break;
            case MulliganEffect effect: Write(effect, dest); break;
            case MulliganPhaseEndEffect effect: Write(effect, dest); break;
            case MulliganPhaseStartEffect effect: Write(effect, dest); break;
            case RemoveModifySunCostEffect effect: Write(effect, dest); break;
            case ResetLaneCombatHistoryEffect effect: Write(effect, dest); break;
            case ReturnToHandFromPlayEffect effect: Write(effect, dest); break;
            case ShuffleGravestonesEffect effect: Write(effect, dest); break;
            case RemoveBuffEffect effect: Write(effect, dest); break;
            case ReturnCardToPlayersDeckEffect effect: Write(effect, dest); break;
            case RevealEffect effect: Write(effect, dest); break;
            case PhaseEffect<RevealPhaseEndRecord> effect: Write(effect, dest); break;
            case RevealPhaseStartEffect effect: Write(effect, dest); break;
            case SelectTargetEffect effect: Write(effect, dest); break;
            case ShuffleCardPoolEffect effect: Write(effect, dest); break;
            case SlowEffect effect: Write(effect, dest); break;
            case StartGameEffect effect: Write(effect, dest); break;
            case PhaseEffect<ZombieSurprisePhaseStartRecord> effect: Write(effect, dest); break;
            // A value whose type fits no pattern ends here. For a string value the message reads
            // "GalveTix has no writer for key 379 (System.String)".
            default: throw NoMethod("writer", 379, value);
        }
    }

    /// <summary>
    /// Works like WriteEffect, but the instance passed in decides which Read overload fills it. The
    /// result is whatever that overload returns.
    /// </summary>
    private static object ReadEffect(object value, ProtoReader source)
    {
        switch (value)
        {
            // ThrowCannotCreateInstance is the protobuf-net TypeModel helper that throws for a
            // type it cannot create. The return after it only ends the case, because C# does not
            // let one case fall through into the next.
            case null: ThrowCannotCreateInstance(typeof(Effect)); return null;
            case ExtraAttackEffect effect: return Read(effect, source);
            case GrantAbilityEffect effect: return Read(effect, source);
            case GainSunEffect effect: return Read(effect, source);
            case HealEffect effect: return Read(effect, source);
            case KeepSuperblockCardEffect effect: return Read(effect, source);
            case LaneCombatEndEffect effect: return Read(effect, source);
            case LaneCombatPreStartEffect effect: return Read(effect, source);
            case LaneCombatStartEffect effect: return Read(effect, source);
            case MarkInitialDrawEffect effect: return Read(effect, source);
            case ModifySunCostEffect effect: return Read(effect, source);
            case MoveCardToLanesEffect effect: return Read(effect, source);
            case MoveToDiscardPileEffect effect: return Read(effect, source);
            case MulliganEffect effect: return Read(effect, source);
            case MulliganPhaseEndEffect effect: return Read(effect, source);
            case RemoveGrantAbilityEffect effect: return Read(effect, source);
            case RemoveModifySunCostEffect effect: return Read(effect, source);
            case ResetLaneCombatHistoryEffect effect: return Read(effect, source);
            case ReturnToHandFromPlayEffect effect: return Read(effect, source);
            case ShuffleGravestonesEffect effect: return Read(effect, source);
            case RemoveBuffEffect effect: return Read(effect, source);
            case ReturnCardToPlayersDeckEffect effect: return Read(effect, source);
            case RevealEffect effect: return Read(effect, source);
            case PhaseEffect<RevealPhaseEndRecord> effect: return Read(effect, source);
            case RevealPhaseStartEffect effect: return Read(effect, source);
            case SelectTargetEffect effect: return Read(effect, source);
            case ShuffleCardPoolEffect effect: return Read(effect, source);
            case SlowEffect effect: return Read(effect, source);
            case StartGameEffect effect: return Read(effect, source);
            // A non-null value that fits none of the effect patterns, such as a string, reaches
            // here.
            default: throw NoMethod("reader", 379, value);
        }
    }

    /// <summary>
    /// Returns the exception instead of throwing it, so each caller writes throw NoMethod(...) and
    /// the compiler sees that the case ends. With value null the type part is left off:
    /// NoMethod("reader", 500, null) gives "GalveTix has no reader for key 500".
    /// </summary>
    private static NotSupportedException NoMethod(string kind, int key, object value)
    {
        return new NotSupportedException("GalveTix has no " + kind + " for key " + key + (value == null ? "" : " (" + value.GetType() + ")"));
    }
}
