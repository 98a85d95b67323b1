/*
 * Reads and writes map entries as small protobuf messages for the GalveTix type model: field 1
 * holds the key and field 2 the value. Each typed Read overload passes ReadPair one reader for the
 * key and one for the value. Plain values are read straight from ProtoReader. Nested messages are
 * wrapped by ReadSubItem, and types without a reader here go through ProtoReader.ReadObject by
 * model number via ByKey. A collection value grows by one element or entry each time field 2
 * appears. The Write overloads cover only some of these pairs, write each field header before its
 * value and skip null strings and objects.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Effects;

/// <summary>
/// Dictionary entries as pairs: the key is field 1 and the value field 2. A collection value is
/// written as one field-2 entry per element. Types with no reader or writer of their own in this
/// model go through the model by their number.
/// </summary>
public sealed partial class GalveTix : TypeModel
{
    /// <summary>
    /// Each reader receives the value read so far, so collection readers can append to it instead
    /// of replacing it.
    /// </summary>
    private delegate T FieldReader<T>(T value, ProtoReader reader);

    /// <summary>
    /// Reads the fields of one pair, starting from the pair passed in; fields missing from the data
    /// keep its key or value.
    /// </summary>
    private static KeyValuePair<TKey, TValue> ReadPair<TKey, TValue>(KeyValuePair<TKey, TValue> pair, ProtoReader reader, FieldReader<TKey> readKey, FieldReader<TValue> readValue)
    {
        // The result starts from the pair passed in. If the data has no field 1, the key stays as
        // it was, which is default when called from AddToDictionary.
        var key = pair.Key;
        var value = pair.Value;
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    key = readKey(key, reader);
                    break;
                case 2:
                    // The current value is passed back in, so a collection value that repeats
                    // field 2 three times ends up holding three items.
                    value = readValue(value, reader);
                    break;
                default:
                    // Unknown field numbers are skipped, so extra fields in the data are ignored
                    // rather than failing the read.
                    reader.SkipField();
                    break;
            }
        }

        // A new pair is built from the key and value the loop has accumulated.
        return new KeyValuePair<TKey, TValue>(key, value);
    }

    /// <summary>
    /// These plain readers ignore the incoming value, so when a field repeats, the last occurrence
    /// wins.
    /// </summary>
    private static int ReadInt32Field(int value, ProtoReader reader) => reader.ReadInt32();

    private static long ReadInt64Field(long value, ProtoReader reader) => reader.ReadInt64();

    private static bool ReadBooleanField(bool value, ProtoReader reader) => reader.ReadBoolean();

    private static string ReadStringField(string value, ProtoReader reader) => reader.ReadString();

    /// <summary>
    /// DateTime uses the BclHelpers encoding of protobuf-net rather than a plain integer.
    /// </summary>
    private static DateTime ReadDateTimeField(DateTime value, ProtoReader reader) => BclHelpers.ReadDateTime(reader);

    private static TEnum ReadEnumField<TEnum>(TEnum value, ProtoReader reader) where TEnum : struct, Enum => ReadEnum<TEnum>(reader);

    private static T ReadSubItem<T>(T value, ProtoReader reader, FieldReader<T> read)
    {
        // The token from StartSubItem must be handed to EndSubItem. Until then the reader is
        // limited to the sub-message, so the inner read sees its end as field 0.
        var token = ProtoReader.StartSubItem(reader);
        value = read(value, reader);
        ProtoReader.EndSubItem(token, reader);
        return value;
    }

    /// <summary>
    /// For a type with no reader of its own here: the model reads it by its number.
    /// </summary>
    private static FieldReader<T> ByKey<T>(int key) => (value, reader) => (T)ProtoReader.ReadObject(value, key, reader);

    /// <summary>
    /// Appends one element to the list, created when null.
    /// </summary>
    private static List<T> AddToList<T>(List<T> list, ProtoReader reader, FieldReader<T> readItem)
    {
        list ??= new List<T>();
        // Each element is read starting from default and appended, which gives a list for one
        // pair's repeated field 2.
        list.Add(readItem(default, reader));
        return list;
    }

    /// <summary>
    /// Adds one entry through Dictionary.Add, so a key already present throws.
    /// </summary>
    private static Dictionary<TKey, TValue> AddToDictionary<TKey, TValue>(Dictionary<TKey, TValue> dictionary, ProtoReader reader, FieldReader<KeyValuePair<TKey, TValue>> readEntry)
    {
        // The entry itself is read from default, so an entry with no field 1 arrives with a
        // default key, and a null string key makes Add throw.
        dictionary ??= new Dictionary<TKey, TValue>();
        ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).Add(ReadSubItem(default, reader, readEntry));
        return dictionary;
    }

    /// <summary>
    /// Accepts the ids one per field or packed in one length-delimited block.
    /// </summary>
    private static List<int> AddToInt32List(List<int> list, ProtoReader reader)
    {
        list ??= new List<int>();
        // A length-delimited wire type marks a packed block. Any other wire type is one id in its
        // own field.
        if (reader.WireType != WireType.String)
        {
            list.Add(reader.ReadInt32());
            return list;
        }

        var token = ProtoReader.StartSubItem(reader);
        // The loop reads varints until the block is used up. For example, a packed block holding
        // 4, 5 and 6 appends three ids.
        while (ProtoReader.HasSubValue(WireType.Variant, reader))
        {
            list.Add(reader.ReadInt32());
        }
        ProtoReader.EndSubItem(token, reader);
        return list;
    }

    /// <summary>
    /// Field 2 may repeat or be packed, and either way the ids collect into one list.
    /// </summary>
    private static KeyValuePair<int, List<int>> Read(KeyValuePair<int, List<int>> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadInt32Field, AddToInt32List);

    private static KeyValuePair<int, bool> Read(KeyValuePair<int, bool> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadInt32Field, ReadBooleanField);

    /// <summary>
    /// The key and the value are each a length-delimited sub-message, read by the Read overload for
    /// EffectValue.
    /// </summary>
    private static KeyValuePair<EffectValue, EffectValue> Read(KeyValuePair<EffectValue, EffectValue> pair, ProtoReader reader) =>
        ReadPair(pair, reader, (value, r) => ReadSubItem(value, r, Read), (value, r) => ReadSubItem(value, r, Read));

    private static KeyValuePair<int, int> Read(KeyValuePair<int, int> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadInt32Field, ReadInt32Field);

    /// <summary>
    /// The record is read by the model under number 335.
    /// </summary>
    private static KeyValuePair<int, NodeWinLossRecord> Read(KeyValuePair<int, NodeWinLossRecord> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadInt32Field, ByKey<NodeWinLossRecord>(335));

    private static KeyValuePair<int, ProgressionNodeRecord> Read(KeyValuePair<int, ProgressionNodeRecord> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadInt32Field, (value, r) => ReadSubItem(value, r, Read));

    private static KeyValuePair<string, string> Read(KeyValuePair<string, string> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadStringField, ReadStringField);

    private static KeyValuePair<string, int> Read(KeyValuePair<string, int> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadStringField, ReadInt32Field);

    private static KeyValuePair<string, EventProgress> Read(KeyValuePair<string, EventProgress> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadStringField, (value, r) => ReadSubItem(value, r, Read));

    /// <summary>
    /// Each field-2 occurrence is one inner entry added to the nested dictionary, so a repeated
    /// inner key throws.
    /// </summary>
    private static KeyValuePair<string, Dictionary<string, long>> Read(KeyValuePair<string, Dictionary<string, long>> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadStringField, (value, r) => AddToDictionary<string, long>(value, r, Read));

    private static KeyValuePair<string, DateTime> Read(KeyValuePair<string, DateTime> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadStringField, ReadDateTimeField);

    /// <summary>
    /// The key is read as an enum and the value as a nested string pair.
    /// </summary>
    private static KeyValuePair<FactionType, KeyValuePair<string, string>> Read(KeyValuePair<FactionType, KeyValuePair<string, string>> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadEnumField, (value, r) => ReadSubItem(value, r, Read));

    /// <summary>
    /// Each field-2 occurrence is one string-pair sub-message appended to the list.
    /// </summary>
    private static KeyValuePair<FactionType, List<KeyValuePair<string, string>>> Read(KeyValuePair<FactionType, List<KeyValuePair<string, string>>> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadEnumField, (value, r) => AddToList(value, r, (item, ir) => ReadSubItem(item, ir, Read)));

    /// <summary>
    /// List elements are read by the model under number 347.
    /// </summary>
    private static KeyValuePair<string, List<CustomDeckList>> Read(KeyValuePair<string, List<CustomDeckList>> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadStringField, (value, r) => AddToList(value, r, ByKey<CustomDeckList>(347)));

    private static KeyValuePair<string, FriendInformation> Read(KeyValuePair<string, FriendInformation> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadStringField, ByKey<FriendInformation>(360));

    private static KeyValuePair<string, Dictionary<int, NewCardData>> Read(KeyValuePair<string, Dictionary<int, NewCardData>> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadStringField, (value, r) => AddToDictionary<int, NewCardData>(value, r, Read));

    private static KeyValuePair<string, Dictionary<int, int>> Read(KeyValuePair<string, Dictionary<int, int>> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadStringField, (value, r) => AddToDictionary<int, int>(value, r, Read));

    /// <summary>
    /// The key and every list element are read by the model, as numbers 384 and 379.
    /// </summary>
    private static KeyValuePair<TriggerData, List<Effect>> Read(KeyValuePair<TriggerData, List<Effect>> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ByKey<TriggerData>(384), (value, r) => AddToList(value, r, ByKey<Effect>(379)));

    private static KeyValuePair<string, long> Read(KeyValuePair<string, long> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadStringField, ReadInt64Field);

    /// <summary>
    /// The card data is read by the model under number 362.
    /// </summary>
    private static KeyValuePair<int, NewCardData> Read(KeyValuePair<int, NewCardData> pair, ProtoReader reader) =>
        ReadPair(pair, reader, ReadInt32Field, ByKey<NewCardData>(362));

    /// <summary>
    /// The field is written even when the value is zero, so an int key or value is always present
    /// in the output.
    /// </summary>
    private static void WriteInt32Field(int field, int value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(field, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
    }

    /// <summary>
    /// A null string writes no field.
    /// </summary>
    private static void WriteStringField(int field, string value, ProtoWriter writer)
    {
        // When the field is omitted, reading leaves that side of the pair at its starting value,
        // which is null for a pair read from default.
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(field, WireType.String, writer);
            ProtoWriter.WriteString(value, writer);
        }
    }

    /// <summary>
    /// Both fields are always written because ints are never skipped.
    /// </summary>
    private static void Write(KeyValuePair<int, int> pair, ProtoWriter writer)
    {
        WriteInt32Field(1, pair.Key, writer);
        WriteInt32Field(2, pair.Value, writer);
    }

    /// <summary>
    /// The node record has no writer here, so the model writes it by its number (336).
    /// </summary>
    private static void Write(KeyValuePair<int, ProgressionNodeRecord> pair, ProtoWriter writer)
    {
        WriteInt32Field(1, pair.Key, writer);
        // A null record writes only the key, and reading it back leaves the value null.
        if (pair.Value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteObject(pair.Value, 336, writer);
        }
    }

    private static void Write(KeyValuePair<string, string> pair, ProtoWriter writer)
    {
        WriteStringField(1, pair.Key, writer);
        WriteStringField(2, pair.Value, writer);
    }

    private static void Write(KeyValuePair<string, int> pair, ProtoWriter writer)
    {
        WriteStringField(1, pair.Key, writer);
        WriteInt32Field(2, pair.Value, writer);
    }

    private static void Write(KeyValuePair<string, EventProgress> pair, ProtoWriter writer)
    {
        WriteStringField(1, pair.Key, writer);
        if (pair.Value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // The EventProgress fields go inside a sub-item through the Write overload for
            // EventProgress, and the token closes that sub-item.
            var token = ProtoWriter.StartSubItem(pair.Value, writer);
            Write(pair.Value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Each entry of the inner map is its own field-2 pair.
    /// </summary>
    private static void Write(KeyValuePair<string, Dictionary<string, long>> pair, ProtoWriter writer)
    {
        WriteStringField(1, pair.Key, writer);
        // A null map writes only the key. An empty map also writes only the key, so both read back
        // as a null value.
        if (pair.Value != null)
        {
            foreach (var entry in pair.Value)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                // Each inner entry gets its own length-delimited sub-item, which the
                // string-to-long Write below fills in.
                var token = ProtoWriter.StartSubItem(null, writer);
                Write(entry, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    private static void Write(KeyValuePair<string, long> pair, ProtoWriter writer)
    {
        WriteStringField(1, pair.Key, writer);
        // The long is written as a varint and always emitted, even when it is zero.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt64(pair.Value, writer);
    }
}
