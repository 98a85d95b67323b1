/*
 * Reads value types and enums for the GalveTix protobuf-net type model. Structs that store no
 * fields go through ReadValueWithoutFields, which drains the message and hands back the caller's
 * value. Enum types go through ReadEnum, and the value passed in is ignored. Every Read overload
 * takes the current value and the reader and returns the new value. The overloads differ only in
 * parameter type, so a call picks its reader by the static type of its argument. The two phase
 * effect subtypes get a Write whose only call is EnsureExactType.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

/// <summary>
/// Readers for the value types the boxing adapters hand on to. An enum is one varint whose field
/// header the caller has already read; an undefined number throws.
/// </summary>
public sealed partial class GalveTix : TypeModel
{
    /// <summary>
    /// For value types with no stored fields: every field is skipped and the value comes back as
    /// passed in.
    /// </summary>
    private static T ReadValueWithoutFields<T>(T value, ProtoReader reader) where T : struct
    {
        // ReadFieldHeader yields the next field number and 0 once the current message ends. The
        // loop therefore runs until the struct's data is used up, and exits at once when the
        // message is empty.
        while (reader.ReadFieldHeader() > 0)
        {
            // Each field is passed over whatever its wire type, so any stored field, known or not,
            // is consumed and the reader ends just after the message.
            reader.SkipField();
        }

        // Returned as given: a default EffectTag goes in, any stored fields are skipped, and the
        // same default EffectTag comes out.
        return value;
    }

    /// <summary>
    /// EffectTag, DeckResponseDto and EffectValue all read as field-less structs, so the result
    /// always equals the value the caller passed.
    /// </summary>
    private static EffectTag Read(EffectTag value, ProtoReader reader) => ReadValueWithoutFields(value, reader);

    private static DeckResponseDto Read(DeckResponseDto value, ProtoReader reader) => ReadValueWithoutFields(value, reader);

    private static EffectValue Read(EffectValue value, ProtoReader reader) => ReadValueWithoutFields(value, reader);

    /// <summary>
    /// From here on, each enum reader discards the incoming value and returns whatever ReadEnum
    /// yields for the type argument.
    /// </summary>
    private static InAdjacentLaneQuery.Direction Read(InAdjacentLaneQuery.Direction value, ProtoReader reader) => ReadEnum<InAdjacentLaneQuery.Direction>(reader);

    private static StatComparisonOperator Read(StatComparisonOperator value, ProtoReader reader) => ReadEnum<StatComparisonOperator>(reader);

    private static RarityValue Read(RarityValue value, ProtoReader reader) => ReadEnum<RarityValue>(reader);

    private static LaneType Read(LaneType value, ProtoReader reader) => ReadEnum<LaneType>(reader);

    private static FactionType Read(FactionType value, ProtoReader reader) => ReadEnum<FactionType>(reader);

    private static EffectDuration Read(EffectDuration value, ProtoReader reader) => ReadEnum<EffectDuration>(reader);

    private static ActivationTime Read(ActivationTime value, ProtoReader reader) => ReadEnum<ActivationTime>(reader);

    private static DeckPosition Read(DeckPosition value, ProtoReader reader) => ReadEnum<DeckPosition>(reader);

    private static GrantableAbilityType Read(GrantableAbilityType value, ProtoReader reader) => ReadEnum<GrantableAbilityType>(reader);

    private static TargetSelectionType Read(TargetSelectionType value, ProtoReader reader) => ReadEnum<TargetSelectionType>(reader);

    private static TargetScopeType Read(TargetScopeType value, ProtoReader reader) => ReadEnum<TargetScopeType>(reader);

    private static TargetScopeSortValue Read(TargetScopeSortValue value, ProtoReader reader) => ReadEnum<TargetScopeSortValue>(reader);

    private static TargetScopeSortMethod Read(TargetScopeSortMethod value, ProtoReader reader) => ReadEnum<TargetScopeSortMethod>(reader);

    private static AdditionalTargetType Read(AdditionalTargetType value, ProtoReader reader) => ReadEnum<AdditionalTargetType>(reader);

    private static QueryEntityConditionEvaluationType Read(QueryEntityConditionEvaluationType value, ProtoReader reader) => ReadEnum<QueryEntityConditionEvaluationType>(reader);

    private static EffectTagType Read(EffectTagType value, ProtoReader reader) => ReadEnum<EffectTagType>(reader);

    private static PvpMode Read(PvpMode value, ProtoReader reader) => ReadEnum<PvpMode>(reader);

    private static PlayerDataLevel Read(PlayerDataLevel value, ProtoReader reader) => ReadEnum<PlayerDataLevel>(reader);

    private static QuestType Read(QuestType value, ProtoReader reader) => ReadEnum<QuestType>(reader);

    private static QuestProgression.ProgressionState Read(QuestProgression.ProgressionState value, ProtoReader reader) => ReadEnum<QuestProgression.ProgressionState>(reader);

    private static PlayType Read(PlayType value, ProtoReader reader) => ReadEnum<PlayType>(reader);

    private static TargetingPhase Read(TargetingPhase value, ProtoReader reader) => ReadEnum<TargetingPhase>(reader);

    /// <summary>
    /// The phase subtypes nested under their base's field 1 store no fields of their own.
    /// </summary>
    private static void Write(RevealPhaseEndEffect effect, ProtoWriter writer) => EnsureExactType(effect);

    /// <summary>
    /// Reads through ReadWithoutFields, not through the struct-only ReadValueWithoutFields above.
    /// </summary>
    private static RevealPhaseEndEffect Read(RevealPhaseEndEffect effect, ProtoReader reader) => ReadWithoutFields(effect, reader);

    private static void Write(SurprisePhaseStartEffect effect, ProtoWriter writer) => EnsureExactType(effect);
}
