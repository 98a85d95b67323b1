/*
 * Converts player inventory and user records to and from the protobuf wire format by hand, as part
 * of a TypeModel subclass. Each Read method loops over field headers and switches on the field
 * number. It creates the target object the first time any field arrives and merges each value into
 * it. Repeated map and list entries are added to the collections the object already holds. The
 * User Write method emits fields 1 to 5 in order and frames each dictionary entry as its own
 * sub-item, which is the framing the matching Read method expects. Per-entry work is handed to the
 * class's other Read and Write overloads.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine.Data;

public sealed partial class GalveTix : TypeModel
{
    /// <summary>
    /// Merges fields from the reader into the given inventory, or into a new one when it is null,
    /// and returns it. Fields 1 to 12 map to inventory properties, and any other field number is
    /// skipped. The result is never null, even for an empty message.
    /// </summary>
    private static PlayerInventory Read(PlayerInventory inventory, ProtoReader reader)
    {
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; any positive value is a field number to dispatch on.
        for (int num = reader.ReadFieldHeader(); num > 0; num = reader.ReadFieldHeader())
        {
            switch (num)
            {
                case 1:
                    {
                        // Every case repeats this lazy creation so the object exists no matter
                        // which field comes first. NoteObject registers the new instance with the
                        // reader before it is filled, so reference tracking can find it.
                        if (inventory == null)
                        {
                            PlayerInventory newObject = new PlayerInventory();
                            ProtoReader.NoteObject(newObject, reader);
                            inventory = newObject;
                        }
                        // The original reference is kept in key so the code can tell afterwards
                        // whether a fresh dictionary had to be created.
                        Dictionary<int, int> dictionary = inventory.Cards;
                        Dictionary<int, int> key = dictionary;
                        if (dictionary == null)
                        {
                            dictionary = new Dictionary<int, int>();
                        }
                        // Map entries arrive as repeated occurrences of this field number, and
                        // each occurrence is a length-delimited sub-item holding one key and
                        // value.
                        int fieldNumber = reader.FieldNumber;
                        // A do-while is used because the header of the first entry has already
                        // been consumed. TryReadFieldHeader consumes the next header only when it
                        // carries the same number, so a run of adjacent entries is read in one
                        // pass. Any other field ends the run and is left for the outer loop.
                        do
                        {
                            Dictionary<int, int> arg = dictionary;
                            KeyValuePair<int, int> keyValuePair = default(KeyValuePair<int, int>);
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // The overload starts from a default pair and returns it filled with
                            // the decoded key and value.
                            KeyValuePair<int, int> item = GalveTix.Read(keyValuePair, reader);
                            // Once the sub-item is closed, the pair is added through ICollection,
                            // which for Dictionary calls Add(key, value). A key repeated in the
                            // stream, or already present in an existing dictionary, therefore
                            // throws instead of overwriting.
                            ProtoReader.EndSubItem(token, reader);
                            ((ICollection<KeyValuePair<int, int>>)arg).Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The dictionary is assigned back only when it was newly created. For
                        // example, if Cards was null, key is null and differs from the new
                        // dictionary, so it is stored. An existing dictionary was filled in place
                        // and needs no assignment.
                        Dictionary<int, int> fromValue = key == dictionary ? null : dictionary;
                        if (fromValue != null)
                        {
                            inventory.Cards = fromValue;
                        }
                        break;
                    }
                case 2:
                    {
                        if (inventory == null)
                        {
                            PlayerInventory newObject2 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject2, reader);
                            inventory = newObject2;
                        }
                        // Follows the same merge pattern as field 1, with string keys instead of
                        // int keys.
                        Dictionary<string, int> heroes = inventory.Heroes;
                        Dictionary<string, int> key2 = heroes;
                        if (heroes == null)
                        {
                            heroes = new Dictionary<string, int>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            Dictionary<string, int> arg2 = heroes;
                            KeyValuePair<string, int> keyValuePair = default(KeyValuePair<string, int>);
                            KeyValuePair<string, int> item2 = keyValuePair;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            KeyValuePair<string, int> item3 = GalveTix.Read(item2, reader);
                            ProtoReader.EndSubItem(token, reader);
                            ((ICollection<KeyValuePair<string, int>>)arg2).Add(item3);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        Dictionary<string, int> fromValue2 = key2 == heroes ? null : heroes;
                        if (fromValue2 != null)
                        {
                            inventory.Heroes = fromValue2;
                        }
                        break;
                    }
                case 3:
                    {
                        if (inventory == null)
                        {
                            PlayerInventory newObject3 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject3, reader);
                            inventory = newObject3;
                        }
                        // Entries are appended, so items already in an existing list stay and new
                        // ones follow them; nothing is deduplicated.
                        List<UnopenedBoosterPack> unopenedBoosterPacks = inventory.UnopenedBoosterPacks;
                        List<UnopenedBoosterPack> value = unopenedBoosterPacks;
                        if (unopenedBoosterPacks == null)
                        {
                            unopenedBoosterPacks = new List<UnopenedBoosterPack>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<UnopenedBoosterPack> arg3 = unopenedBoosterPacks;
                            SubItemToken token2 = ProtoReader.StartSubItem(reader);
                            // Passing null makes the overload create a fresh UnopenedBoosterPack
                            // for each entry instead of merging into an earlier one.
                            UnopenedBoosterPack item4 = GalveTix.Read((UnopenedBoosterPack)null, reader);
                            ProtoReader.EndSubItem(token2, reader);
                            arg3.Add(item4);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        List<UnopenedBoosterPack> fromValue3 = value == unopenedBoosterPacks ? null : unopenedBoosterPacks;
                        if (fromValue3 != null)
                        {
                            inventory.UnopenedBoosterPacks = fromValue3;
                        }
                        break;
                    }
                case 4:
                    {
                        if (inventory == null)
                        {
                            PlayerInventory newObject4 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject4, reader);
                            inventory = newObject4;
                        }
                        // Scalar fields are simply assigned, so if a field number occurs twice the
                        // last value read wins.
                        int gemsEarned = reader.ReadInt32();
                        inventory.GemsEarned = gemsEarned;
                        break;
                    }
                case 5:
                    {
                        if (inventory == null)
                        {
                            PlayerInventory newObject5 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject5, reader);
                            inventory = newObject5;
                        }
                        int gemsPurchased = reader.ReadInt32();
                        inventory.GemsPurchased = gemsPurchased;
                        break;
                    }
                case 6:
                    {
                        if (inventory == null)
                        {
                            PlayerInventory newObject6 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject6, reader);
                            inventory = newObject6;
                        }
                        int silverAcquired = reader.ReadInt32();
                        inventory.SilverAcquired = silverAcquired;
                        break;
                    }
                case 7:
                    {
                        if (inventory == null)
                        {
                            PlayerInventory newObject7 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject7, reader);
                            inventory = newObject7;
                        }
                        int silverSpent = reader.ReadInt32();
                        inventory.SilverSpent = silverSpent;
                        break;
                    }
                case 8:
                    {
                        if (inventory == null)
                        {
                            PlayerInventory newObject8 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject8, reader);
                            inventory = newObject8;
                        }
                        // The install date is read as a raw 64-bit integer and stored without any
                        // conversion here.
                        long installDate = reader.ReadInt64();
                        inventory.InstallDate = installDate;
                        break;
                    }
                case 9:
                    {
                        if (inventory == null)
                        {
                            PlayerInventory newObject9 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject9, reader);
                            inventory = newObject9;
                        }
                        // The null check keeps the existing BatchIdentifier when ReadString yields
                        // nothing to assign.
                        string text = reader.ReadString();
                        bool flag = text != null;
                        if (flag)
                        {
                            inventory.BatchIdentifier = text;
                        }
                        break;
                    }
                case 10:
                    {
                        if (inventory == null)
                        {
                            PlayerInventory newObject10 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject10, reader);
                            inventory = newObject10;
                        }
                        int sparks = reader.ReadInt32();
                        inventory.Sparks = sparks;
                        break;
                    }
                case 11:
                    {
                        if (inventory == null)
                        {
                            PlayerInventory newObject11 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject11, reader);
                            inventory = newObject11;
                        }
                        // Same merge pattern as the other maps. Each EventProgress value is
                        // decoded inside the pair overload as part of its entry.
                        Dictionary<string, EventProgress> events = inventory.Events;
                        Dictionary<string, EventProgress> key3 = events;
                        if (events == null)
                        {
                            events = new Dictionary<string, EventProgress>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            Dictionary<string, EventProgress> arg4 = events;
                            KeyValuePair<string, EventProgress> keyValuePair2 = default(KeyValuePair<string, EventProgress>);
                            KeyValuePair<string, EventProgress> item5 = keyValuePair2;
                            SubItemToken token3 = ProtoReader.StartSubItem(reader);
                            KeyValuePair<string, EventProgress> item6 = GalveTix.Read(item5, reader);
                            ProtoReader.EndSubItem(token3, reader);
                            ((ICollection<KeyValuePair<string, EventProgress>>)arg4).Add(item6);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        Dictionary<string, EventProgress> fromValue4 = key3 == events ? null : events;
                        bool flag2 = fromValue4 != null;
                        if (flag2)
                        {
                            inventory.Events = fromValue4;
                        }
                        break;
                    }
                case 12:
                    {
                        bool flag3 = inventory == null;
                        if (flag3)
                        {
                            PlayerInventory newObject12 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject12, reader);
                            inventory = newObject12;
                        }
                        int eventPoints = reader.ReadInt32();
                        inventory.EventPoints = eventPoints;
                        break;
                    }
                // An unknown field is skipped whole. The inventory is still created first, so a
                // message made only of unknown fields yields an empty object rather than null.
                default:
                    {
                        bool flag4 = inventory == null;
                        if (flag4)
                        {
                            PlayerInventory newObject13 = new PlayerInventory();
                            ProtoReader.NoteObject(newObject13, reader);
                            inventory = newObject13;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        // Reached with inventory still null only when the message had no fields at all and no
        // instance was passed in. Creating one here keeps the non-null return rule.
        bool flag5 = inventory == null;
        if (flag5)
        {
            PlayerInventory newObject14 = new PlayerInventory();
            ProtoReader.NoteObject(newObject14, reader);
            inventory = newObject14;
        }
        return inventory;
    }

    /// <summary>
    /// Writes a User as fields 1 to 5. Reference-typed fields that are null are left out, while the
    /// install date is always written because DateTime is a value type.
    /// </summary>
    private static void Write(User user, ProtoWriter writer)
    {
        // Only the exact User type is accepted. A subclass would carry fields this writer does not
        // know, so ThrowUnexpectedSubtype raises an exception instead of silently dropping them.
        bool flag = user.GetType() != typeof(User);
        if (flag)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(User), user.GetType());
        }
        string legacyProperty_Id = user.LegacyProperty_Id;
        bool flag2 = legacyProperty_Id != null;
        if (flag2)
        {
            // WireType.String marks a length-delimited payload, which covers both strings and
            // embedded sub-messages.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(legacyProperty_Id, writer);
        }
        DateTime legacyProperty_InstallDateTime = user.LegacyProperty_InstallDateTime;
        // The DateTime is written as a sub-message through BclHelpers, even when it holds the
        // default value. Field 2 is therefore always present in the output.
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        BclHelpers.WriteDateTime(legacyProperty_InstallDateTime, writer);
        Dictionary<string, int> tagCounters = user.TagCounters;
        bool flag3 = tagCounters != null;
        if (flag3)
        {
            // Each dictionary entry becomes a separate field-3 occurrence, which is the repeated
            // framing the matching Read loop consumes. Dictionary enumeration order is not
            // guaranteed, so entry order in the bytes may differ between runs.
            using (Dictionary<string, int>.Enumerator enumerator = tagCounters.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, int> keyValuePair = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    // Passing null as the instance starts the sub-item without reference tracking
                    // for the pair. EndSubItem closes it, so each key and value is framed as one
                    // length-delimited entry.
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    GalveTix.Write(keyValuePair, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // Each outer entry carries a whole inner dictionary. The pair overload writes that nested
        // map inside the field-4 sub-item.
        Dictionary<string, Dictionary<string, long>> namedDates = user.NamedDates;
        bool flag4 = namedDates != null;
        if (flag4)
        {
            using (Dictionary<string, Dictionary<string, long>>.Enumerator enumerator2 = namedDates.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    KeyValuePair<string,
                        Dictionary<string, long>> keyValuePair2 = enumerator2.Current;
                    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                    SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
                    GalveTix.Write(keyValuePair2, writer);
                    ProtoWriter.EndSubItem(token2, writer);
                }
            }
        }

        string batchIdentifier = user.BatchIdentifier;
        bool flag5 = batchIdentifier != null;
        if (flag5)
        {
            // BatchIdentifier is written last as field 5, matching case 5 of the User reader.
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(batchIdentifier, writer);
        }
    }


    /// <summary>
    /// Mirrors the User writer. It merges fields 1 to 5 into the given user, or into a new one when
    /// it is null, skips unknown fields and never returns null.
    /// </summary>
    private static User Read(User user, ProtoReader reader)
    {
        for (int num = reader.ReadFieldHeader(); num > 0; num = reader.ReadFieldHeader())
        {
            switch (num)
            {
                case 1:
                    {
                        if (user == null)
                        {
                            User newObject = new User();
                            ProtoReader.NoteObject(newObject, reader);
                            user = newObject;
                        }
                        // A null string leaves the current value in place, the same as the
                        // inventory reader does for BatchIdentifier.
                        string text = reader.ReadString();
                        bool flag = text != null;
                        if (flag)
                        {
                            user.LegacyProperty_Id = text;
                        }
                        break;
                    }
                case 2:
                    {
                        if (user == null)
                        {
                            User newObject2 = new User();
                            ProtoReader.NoteObject(newObject2, reader);
                            user = newObject2;
                        }
                        // ReadDateTime decodes the sub-message written by
                        // BclHelpers.WriteDateTime, so both sides must use the same helper.
                        DateTime legacyProperty_InstallDateTime = BclHelpers.ReadDateTime(reader);
                        user.LegacyProperty_InstallDateTime = legacyProperty_InstallDateTime;
                        break;
                    }
                case 3:
                    {
                        if (user == null)
                        {
                            User newObject3 = new User();
                            ProtoReader.NoteObject(newObject3, reader);
                            user = newObject3;
                        }
                        // Tag counters follow the dictionary merge pattern. A counter key repeated
                        // in the stream, or already in an existing dictionary, throws when added
                        // instead of being summed or replaced.
                        Dictionary<string, int> tagCounters = user.TagCounters;
                        Dictionary<string, int> key = tagCounters;
                        if (tagCounters == null)
                        {
                            tagCounters = new Dictionary<string, int>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            Dictionary<string, int> arg = tagCounters;
                            KeyValuePair<string, int> keyValuePair = default(KeyValuePair<string, int>);
                            KeyValuePair<string, int> item = keyValuePair;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            KeyValuePair<string, int> item2 = GalveTix.Read(item, reader);
                            ProtoReader.EndSubItem(token, reader);
                            ((ICollection<KeyValuePair<string, int>>)arg).Add(item2);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        Dictionary<string, int> fromValue = key == tagCounters ? null : tagCounters;
                        if (fromValue != null)
                        {
                            user.TagCounters = fromValue;
                        }
                        break;
                    }
                case 4:
                    {
                        if (user == null)
                        {
                            User newObject4 = new User();
                            ProtoReader.NoteObject(newObject4, reader);
                            user = newObject4;
                        }
                        // Entries of the outer map are added one at a time. A duplicate outer key
                        // throws, so two occurrences for the same name are not merged into one
                        // inner dictionary.
                        Dictionary<string, Dictionary<string, long>> namedDates = user.NamedDates;
                        Dictionary<string, Dictionary<string, long>> key2 = namedDates;
                        if (namedDates == null)
                        {
                            namedDates = new Dictionary<string, Dictionary<string, long>>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            Dictionary<string, Dictionary<string, long>> arg2 = namedDates;
                            KeyValuePair<string, Dictionary<string, long>> keyValuePair2 = default(KeyValuePair<string, Dictionary<string, long>>);
                            KeyValuePair<string, Dictionary<string, long>> item3 = keyValuePair2;
                            SubItemToken token2 = ProtoReader.StartSubItem(reader);
                            KeyValuePair<string, Dictionary<string, long>> item4 = GalveTix.Read(item3, reader);
                            ProtoReader.EndSubItem(token2, reader);
                            ((ICollection<KeyValuePair<string, Dictionary<string, long>>>)arg2).Add(item4);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // As with the other maps, the property is reassigned only when a new outer
                        // dictionary was created here.
                        Dictionary<string, Dictionary<string, long>> fromValue2 = key2 == namedDates ? null : namedDates;
                        if (fromValue2 != null)
                        {
                            user.NamedDates = fromValue2;
                        }
                        break;
                    }
                case 5:
                    {
                        if (user == null)
                        {
                            User newObject5 = new User();
                            ProtoReader.NoteObject(newObject5, reader);
                            user = newObject5;
                        }
                        string text2 = reader.ReadString();
                        bool flag2 = text2 != null;
                        if (flag2)
                        {
                            user.BatchIdentifier = text2;
                        }
                        break;
                    }
                // An unknown field number is skipped, but the user is created first so the
                // non-null result holds even then.
                default:
                    {
                        bool flag3 = user == null;
                        if (flag3)
                        {
                            User newObject6 = new User();
                            ProtoReader.NoteObject(newObject6, reader);
                            user = newObject6;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        // Covers an empty message with no instance passed in: a blank User is registered with the
        // reader and returned.
        bool flag4 = user == null;
        if (flag4)
        {
            User newObject7 = new User();
            ProtoReader.NoteObject(newObject7, reader);
            user = newObject7;
        }
        return user;
    }
}
