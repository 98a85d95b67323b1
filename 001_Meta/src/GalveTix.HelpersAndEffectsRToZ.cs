/*
 * Serializes and deserializes card-game effect classes with protobuf-net, as part of a TypeModel
 * partial class. Each effect type has a Write and a Read. Most Writes first check that the runtime
 * type matches exactly, then emit numbered fields. Each Read loops over field headers until none
 * remain, creates and notes the instance on the first header if the caller passed none, applies
 * known fields and skips the rest. Effects with no fields share ReadWithoutFields, and enums go
 * through helpers that reject undefined values. The generic PhaseEffect methods handle one subtype
 * each by nesting its fields as a sub-item under field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

public sealed partial class GalveTix : TypeModel
{
    /// <summary>
    /// The new object is registered with NoteObject before any of its fields are read, so
    /// protobuf-net's reference tracking knows it from the start.
    /// </summary>
    private static T CreateNoted<T>(ProtoReader reader) where T : class, new()
    {
        var instance = new T();
        ProtoReader.NoteObject(instance, reader);
        return instance;
    }

    /// <summary>
    /// A derived instance passed as its base T fails this check and goes to ThrowUnexpectedSubtype
    /// instead of being written with only the base type's fields.
    /// </summary>
    private static void EnsureExactType<T>(T instance) where T : class
    {
        if (instance.GetType() != typeof(T))
        {
            ThrowUnexpectedSubtype(typeof(T), instance.GetType());
        }
    }

    /// <summary>
    /// Skips every field in the message. If no header arrives and the caller passed null, the final
    /// line still creates a noted instance, so the result is never null.
    /// </summary>
    private static T ReadWithoutFields<T>(T instance, ProtoReader reader) where T : class, new()
    {
        while (reader.ReadFieldHeader() > 0)
        {
            instance ??= CreateNoted<T>(reader);
            reader.SkipField();
        }

        return instance ?? CreateNoted<T>(reader);
    }

    /// <summary>
    /// The header is written before the value is validated. A value with no declared member goes to
    /// ThrowEnumException instead of being written as a number.
    /// </summary>
    private static void WriteEnumField<TEnum>(int field, TEnum value, ProtoWriter writer) where TEnum : struct, Enum
    {
        ProtoWriter.WriteFieldHeader(field, WireType.Variant, writer);
        if (Enum.IsDefined(typeof(TEnum), value))
        {
            ProtoWriter.WriteInt32(Convert.ToInt32(value), writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, value);
        }
    }

    /// <summary>
    /// Checks the raw number against the declared members, then converts it. For example, raw 2
    /// becomes the member whose value is 2, and an unknown number goes to ThrowEnumException.
    /// </summary>
    private static TEnum ReadEnum<TEnum>(ProtoReader reader) where TEnum : struct, Enum
    {
        var raw = reader.ReadInt32();
        if (!Enum.IsDefined(typeof(TEnum), raw))
        {
            reader.ThrowEnumException(typeof(TEnum), raw);
        }

        return (TEnum)Enum.ToObject(typeof(TEnum), raw);
    }

    /// <summary>
    /// A null id writes nothing at all, so a later Read leaves the target's GroupId as it was.
    /// </summary>
    private static void WriteGroupId(string groupId, ProtoWriter writer)
    {
        if (groupId != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(groupId, writer);
        }
    }

    /// <summary>
    /// Field 1 holds the ability type and field 2 the duration, both validated as enums. Any other
    /// field number is skipped.
    /// </summary>
    private static RemoveGrantAbilityEffect Read(RemoveGrantAbilityEffect effect, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            effect ??= CreateNoted<RemoveGrantAbilityEffect>(reader);
            switch (field)
            {
                case 1:
                    effect.GrantableAbilityType = ReadEnum<GrantableAbilityType>(reader);
                    break;
                case 2:
                    effect.Duration = ReadEnum<EffectDuration>(reader);
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }

        return effect ?? CreateNoted<RemoveGrantAbilityEffect>(reader);
    }

    private static void Write(RemoveModifySunCostEffect effect, ProtoWriter writer)
    {
        EnsureExactType(effect);
        WriteGroupId(effect.GroupId, writer);
    }

    private static RemoveModifySunCostEffect Read(RemoveModifySunCostEffect effect, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            effect ??= CreateNoted<RemoveModifySunCostEffect>(reader);
            if (field == 1)
            {
                // A null string is not assigned, so an existing GroupId survives.
                var groupId = reader.ReadString();
                if (groupId != null)
                {
                    effect.GroupId = groupId;
                }
            }
            else
            {
                reader.SkipField();
            }
        }

        return effect ?? CreateNoted<RemoveModifySunCostEffect>(reader);
    }

    /// <summary>
    /// These field-less effects write an empty body. Only the exact-type check runs.
    /// </summary>
    private static void Write(ResetLaneCombatHistoryEffect effect, ProtoWriter writer) => EnsureExactType(effect);

    private static ResetLaneCombatHistoryEffect Read(ResetLaneCombatHistoryEffect effect, ProtoReader reader) => ReadWithoutFields(effect, reader);

    private static void Write(ReturnToHandFromPlayEffect effect, ProtoWriter writer) => EnsureExactType(effect);

    private static ReturnToHandFromPlayEffect Read(ReturnToHandFromPlayEffect effect, ProtoReader reader) => ReadWithoutFields(effect, reader);

    private static void Write(ShuffleGravestonesEffect effect, ProtoWriter writer) => EnsureExactType(effect);

    private static ShuffleGravestonesEffect Read(ShuffleGravestonesEffect effect, ProtoReader reader) => ReadWithoutFields(effect, reader);

    private static void Write(RemoveBuffEffect effect, ProtoWriter writer)
    {
        EnsureExactType(effect);
        WriteGroupId(effect.GroupId, writer);
    }

    private static RemoveBuffEffect Read(RemoveBuffEffect effect, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            effect ??= CreateNoted<RemoveBuffEffect>(reader);
            if (field == 1)
            {
                var groupId = reader.ReadString();
                if (groupId != null)
                {
                    effect.GroupId = groupId;
                }
            }
            else
            {
                reader.SkipField();
            }
        }

        return effect ?? CreateNoted<RemoveBuffEffect>(reader);
    }

    /// <summary>
    /// DeckPosition is written on every call, even when it holds the enum's default value.
    /// </summary>
    private static void Write(ReturnCardToPlayersDeckEffect effect, ProtoWriter writer)
    {
        EnsureExactType(effect);
        WriteEnumField(1, effect.DeckPosition, writer);
    }

    private static ReturnCardToPlayersDeckEffect Read(ReturnCardToPlayersDeckEffect effect, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            effect ??= CreateNoted<ReturnCardToPlayersDeckEffect>(reader);
            if (field == 1)
            {
                effect.DeckPosition = ReadEnum<DeckPosition>(reader);
            }
            else
            {
                reader.SkipField();
            }
        }

        return effect ?? CreateNoted<ReturnCardToPlayersDeckEffect>(reader);
    }

    private static void Write(RevealEffect effect, ProtoWriter writer) => EnsureExactType(effect);

    private static RevealEffect Read(RevealEffect effect, ProtoReader reader) => ReadWithoutFields(effect, reader);

    /// <summary>
    /// Only the RevealPhaseEndEffect subtype has data here. Its fields go in a length-delimited
    /// sub-item under field 1. An instance of exactly the base type writes nothing, and any other
    /// subtype is rejected.
    /// </summary>
    private static void Write(PhaseEffect<RevealPhaseEndRecord> effect, ProtoWriter writer)
    {
        if (effect is RevealPhaseEndEffect revealPhaseEnd)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(null, writer);
            Write(revealPhaseEnd, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (effect.GetType() != typeof(PhaseEffect<RevealPhaseEndRecord>))
        {
            ThrowUnexpectedSubtype(typeof(PhaseEffect<RevealPhaseEndRecord>), effect.GetType());
        }
    }

    private static PhaseEffect<RevealPhaseEndRecord> Read(PhaseEffect<RevealPhaseEndRecord> effect, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                // An existing instance of the plain base type cannot take the subtype's fields. It
                // is replaced by a noted RevealPhaseEndEffect passed through ProtoReader.Merge
                // before the sub-item is read.
                if (effect is not null && effect is not RevealPhaseEndEffect)
                {
                    var created = new RevealPhaseEndEffect();
                    ProtoReader.NoteObject(created, reader);
                    effect = (PhaseEffect<RevealPhaseEndRecord>)ProtoReader.Merge(reader, effect, created);
                }

                var token = ProtoReader.StartSubItem(reader);
                // When no instance exists yet, this passes null, so the subtype's Read overload
                // creates the object.
                effect = Read(effect as RevealPhaseEndEffect, reader);
                ProtoReader.EndSubItem(token, reader);
                continue;
            }

            // The base type is never created here. A field other than 1 that arrives before any
            // instance exists goes to ThrowCannotCreateInstance.
            if (effect is null)
            {
                ThrowCannotCreateInstance(typeof(PhaseEffect<RevealPhaseEndRecord>));
            }

            reader.SkipField();
        }

        // An empty message with no incoming instance also goes to ThrowCannotCreateInstance.
        if (effect is null)
        {
            ThrowCannotCreateInstance(typeof(PhaseEffect<RevealPhaseEndRecord>));
        }

        return effect;
    }

    private static void Write(RevealPhaseStartEffect effect, ProtoWriter writer) => EnsureExactType(effect);

    private static RevealPhaseStartEffect Read(RevealPhaseStartEffect effect, ProtoReader reader) => ReadWithoutFields(effect, reader);

    private static void Write(SelectTargetEffect effect, ProtoWriter writer)
    {
        EnsureExactType(effect);

        // Ids are written unpacked, with one field-1 header per id. For example, [4, 7] becomes
        // two separate field-1 entries. A null list writes none.
        var selectedTargetIds = effect.SelectedTargetIds;
        if (selectedTargetIds != null)
        {
            foreach (var id in selectedTargetIds)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(id, writer);
            }
        }

        // Phase and OrderInLane are written on every call, so OrderInLane 0 still produces a
        // field-3 entry.
        WriteEnumField(2, effect.Phase, writer);

        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(effect.OrderInLane, writer);
    }

    private static SelectTargetEffect Read(SelectTargetEffect effect, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            effect ??= CreateNoted<SelectTargetEffect>(reader);
            switch (field)
            {
                case 1:
                {
                    // Ids are appended to any list already on the instance rather than replacing
                    // it. For example, existing [1] read with [4, 7] gives [1, 4, 7].
                    var existing = effect.SelectedTargetIds;
                    var ids = existing ?? new List<int>();
                    // Both encodings are accepted. For the unpacked form, TryReadFieldHeader
                    // consumes each following header with the same number, so a run of consecutive
                    // entries is collected in one pass.
                    if (reader.WireType != WireType.String)
                    {
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ids.Add(reader.ReadInt32());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // A String wire type here means the packed form: one length-delimited
                        // block of varints, read until the sub-item is exhausted.
                        var token = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            ids.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    }

                    // The property is set only when a new list was created, which happens when it
                    // was null.
                    if (!ReferenceEquals(existing, ids))
                    {
                        effect.SelectedTargetIds = ids;
                    }
                    break;
                }
                case 2:
                    effect.Phase = ReadEnum<TargetingPhase>(reader);
                    break;
                case 3:
                    effect.OrderInLane = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }

        return effect ?? CreateNoted<SelectTargetEffect>(reader);
    }

    private static void Write(ShuffleCardPoolEffect effect, ProtoWriter writer) => EnsureExactType(effect);

    private static ShuffleCardPoolEffect Read(ShuffleCardPoolEffect effect, ProtoReader reader) => ReadWithoutFields(effect, reader);

    private static void Write(SlowEffect effect, ProtoWriter writer) => EnsureExactType(effect);

    private static SlowEffect Read(SlowEffect effect, ProtoReader reader) => ReadWithoutFields(effect, reader);

    private static void Write(StartGameEffect effect, ProtoWriter writer) => EnsureExactType(effect);

    private static StartGameEffect Read(StartGameEffect effect, ProtoReader reader) => ReadWithoutFields(effect, reader);

    /// <summary>
    /// Same pattern as the reveal-end Write: a SurprisePhaseStartEffect is nested under field 1,
    /// the exact base type writes nothing, and other subtypes are rejected.
    /// </summary>
    private static void Write(PhaseEffect<ZombieSurprisePhaseStartRecord> effect, ProtoWriter writer)
    {
        if (effect is SurprisePhaseStartEffect surprisePhaseStart)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(null, writer);
            Write(surprisePhaseStart, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (effect.GetType() != typeof(PhaseEffect<ZombieSurprisePhaseStartRecord>))
        {
            ThrowUnexpectedSubtype(typeof(PhaseEffect<ZombieSurprisePhaseStartRecord>), effect.GetType());
        }
    }
}
