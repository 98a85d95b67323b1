/*
 * Serializes a set of persistence records to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader. Each Write checks the exact runtime type, then emits
 * numbered fields: scalars as varints, strings when non-null, and every dictionary entry or list
 * item as its own length-delimited sub-item under one repeated field number. Each Read loops over
 * field headers until the reader reports 0, dispatches on the field number and skips unknown
 * fields. A target is created only when first needed and registered with NoteObject. Map entries
 * and nested records are handled by the matching Read and Write overloads, bracketed by
 * StartSubItem and EndSubItem.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;

public sealed partial class GalveTix : TypeModel
{
	/// <summary>
	/// Rebuilds a ProgressionNodeRecord in which field 1 is the repeated NodeRecords map and any
	/// other field is skipped. The obj argument may be null, and the result is never null.
	/// </summary>
	private static ProgressionNodeRecord Read(ProgressionNodeRecord obj, ProtoReader reader)
	{
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
		// ends the loop.
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (obj == null)
				{
					ProgressionNodeRecord created = new ProgressionNodeRecord();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Skipping unknown field numbers lets data that carries extra fields still load,
				// though those fields are dropped.
				reader.SkipField();
			}
			else
			{
				if (obj == null)
				{
					ProgressionNodeRecord created = new ProgressionNodeRecord();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Entries merge into an existing dictionary, and a new one is made only when the
				// member is null; dictionary keeps the original reference for the check after the
				// loop.
				Dictionary<int, NodeWinLossRecord> nodeRecords = obj.NodeRecords;
				Dictionary<int, NodeWinLossRecord> dictionary = nodeRecords;
				if (nodeRecords == null)
				{
					nodeRecords = new Dictionary<int, NodeWinLossRecord>();
				}
				// Map entries of one field arrive back to back, so the inner do-while consumes the
				// whole run while TryReadFieldHeader keeps matching this number.
				int fieldNumber = reader.FieldNumber;
				do
				{
					// Adding through ICollection calls Dictionary.Add, so a key that appears
					// twice, in the stream or already in the merged dictionary, throws
					// ArgumentException rather than overwriting.
					Dictionary<int, NodeWinLossRecord> dictionary2 = nodeRecords;
					// Each entry starts as a default pair (key 0, null value), and the
					// KeyValuePair overload of Read fills it from the sub-item's bytes.
					KeyValuePair<int, NodeWinLossRecord> keyValuePair = default(KeyValuePair<int, NodeWinLossRecord>);
					KeyValuePair<int, NodeWinLossRecord> value = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					KeyValuePair<int, NodeWinLossRecord> keyValuePair2 = GalveTix.Read(value, reader);
					// EndSubItem must pair with the StartSubItem above; it checks that the entry
					// was consumed exactly to its length and restores the outer message's limit.
					ProtoReader.EndSubItem(token, reader);
					((ICollection<KeyValuePair<int, NodeWinLossRecord>>)dictionary2).Add(keyValuePair2);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The setter runs only when a new dictionary was created. For example, if
				// NodeRecords was null, dictionary starts null, differs from the new instance and
				// gets assigned; if it already existed, dictionary becomes null and nothing is
				// reassigned.
				dictionary = dictionary == nodeRecords ? null : nodeRecords;
				if (dictionary != null)
				{
					obj.NodeRecords = dictionary;
				}
			}
		}
		// Reached when the stream held no fields at all, so an empty message still yields a
		// registered, default-constructed instance.
		if (obj == null)
		{
			ProgressionNodeRecord created = new ProgressionNodeRecord();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Emits ProgressionNodeRecords as repeated field 1, one length-delimited entry per key. A null
	/// or empty dictionary writes no bytes, and both read back as an instance whose member was
	/// never set.
	/// </summary>
	private static void Write(ProgressionData data, ProtoWriter writer)
	{
		// The exact type comparison rejects subclasses, whose extra members this layout could not
		// represent.
		if (data.GetType() != typeof(ProgressionData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProgressionData), data.GetType());
		}
		Dictionary<int, ProgressionNodeRecord> progressionNodeRecords = data.ProgressionNodeRecords;
		if (progressionNodeRecords == null)
		{
			// The early return works only because the map is the last field this writer emits.
			return;
		}
		Dictionary<int, ProgressionNodeRecord> dictionary = progressionNodeRecords;
		using (Dictionary<int, ProgressionNodeRecord>.Enumerator enumerator = dictionary.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, ProgressionNodeRecord> item = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// Length-delimited sub-items need their length prefixed, so StartSubItem reserves
				// space and EndSubItem fills it in once the entry's bytes are known.
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				GalveTix.Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Mirrors the ProgressionNodeRecord reader for ProgressionData: field 1 carries
	/// ProgressionNodeRecords entries, each key paired with a nested record read by the
	/// KeyValuePair overload.
	/// </summary>
	private static ProgressionData Read(ProgressionData obj, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (obj == null)
				{
					ProgressionData created = new ProgressionData();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				reader.SkipField();
			}
			else
			{
				if (obj == null)
				{
					ProgressionData created = new ProgressionData();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				Dictionary<int, ProgressionNodeRecord> progressionNodeRecords = obj.ProgressionNodeRecords;
				Dictionary<int, ProgressionNodeRecord> dictionary = progressionNodeRecords;
				if (progressionNodeRecords == null)
				{
					progressionNodeRecords = new Dictionary<int, ProgressionNodeRecord>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					Dictionary<int, ProgressionNodeRecord> dictionary2 = progressionNodeRecords;
					KeyValuePair<int, ProgressionNodeRecord> keyValuePair = default(KeyValuePair<int, ProgressionNodeRecord>);
					KeyValuePair<int, ProgressionNodeRecord> value = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					KeyValuePair<int, ProgressionNodeRecord> keyValuePair2 = GalveTix.Read(value, reader);
					ProtoReader.EndSubItem(token, reader);
					((ICollection<KeyValuePair<int, ProgressionNodeRecord>>)dictionary2).Add(keyValuePair2);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// Reassigns only a newly created dictionary; a pre-existing one was filled in
				// place.
				dictionary = dictionary == progressionNodeRecords ? null : progressionNodeRecords;
				if (dictionary != null)
				{
					obj.ProgressionNodeRecords = dictionary;
				}
			}
		}
		if (obj == null)
		{
			ProgressionData created = new ProgressionData();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes the string-to-string SpkiHashCacheRecords map as repeated field 1, and writes nothing
	/// when the map is null or empty.
	/// </summary>
	private static void Write(SpkiHashCache data, ProtoWriter writer)
	{
		if (data.GetType() != typeof(SpkiHashCache))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SpkiHashCache), data.GetType());
		}
		Dictionary<string, string> spkiHashCacheRecords = data.SpkiHashCacheRecords;
		if (spkiHashCacheRecords == null)
		{
			return;
		}
		Dictionary<string, string> dictionary = spkiHashCacheRecords;
		using (Dictionary<string, string>.Enumerator enumerator = dictionary.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, string> item = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				GalveTix.Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Reads SpkiHashCacheRecords entries from field 1 into the existing or a new dictionary; with
	/// string keys, a repeated key throws ArgumentException on Add.
	/// </summary>
	private static SpkiHashCache Read(SpkiHashCache obj, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (obj == null)
				{
					SpkiHashCache created = new SpkiHashCache();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				reader.SkipField();
			}
			else
			{
				if (obj == null)
				{
					SpkiHashCache created = new SpkiHashCache();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				Dictionary<string, string> spkiHashCacheRecords = obj.SpkiHashCacheRecords;
				Dictionary<string, string> dictionary = spkiHashCacheRecords;
				if (spkiHashCacheRecords == null)
				{
					spkiHashCacheRecords = new Dictionary<string, string>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					Dictionary<string, string> dictionary2 = spkiHashCacheRecords;
					KeyValuePair<string, string> keyValuePair = default(KeyValuePair<string, string>);
					KeyValuePair<string, string> value = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					KeyValuePair<string, string> keyValuePair2 = GalveTix.Read(value, reader);
					ProtoReader.EndSubItem(token, reader);
					((ICollection<KeyValuePair<string, string>>)dictionary2).Add(keyValuePair2);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// As in the other map readers, a null here means the entries went into the
				// dictionary already attached to obj.
				dictionary = dictionary == spkiHashCacheRecords ? null : spkiHashCacheRecords;
				if (dictionary != null)
				{
					obj.SpkiHashCacheRecords = dictionary;
				}
			}
		}
		if (obj == null)
		{
			SpkiHashCache created = new SpkiHashCache();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes three int32 fields as varints: FunnelVersion as 1, LastCompletedFunnelEvent as 2 and
	/// TimeSpentSoFarOnCurrentEvent as 3. All three are written even when zero, and a negative
	/// value takes ten bytes because protobuf sign-extends int32 varints to 64 bits.
	/// </summary>
	private static void Write(FunnelPersistence data, ProtoWriter writer)
	{
		if (data.GetType() != typeof(FunnelPersistence))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FunnelPersistence), data.GetType());
		}
		int funnelVersion = data.FunnelVersion;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(funnelVersion, writer);
		int lastCompletedFunnelEvent = data.LastCompletedFunnelEvent;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(lastCompletedFunnelEvent, writer);
		int timeSpentSoFarOnCurrentEvent = data.TimeSpentSoFarOnCurrentEvent;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(timeSpentSoFarOnCurrentEvent, writer);
	}

	/// <summary>
	/// Reads fields 1 to 3 into the matching int members. If a field number repeats, the later
	/// value wins, and a missing field leaves the member as the constructor set it.
	/// </summary>
	private static FunnelPersistence Read(FunnelPersistence obj, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			// readValue is shared by all branches and holds only the value just decoded.
			int readValue;
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (obj == null)
						{
							FunnelPersistence created = new FunnelPersistence();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							FunnelPersistence created = new FunnelPersistence();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						readValue = reader.ReadInt32();
						obj.TimeSpentSoFarOnCurrentEvent = readValue;
					}
				}
				else
				{
					if (obj == null)
					{
						FunnelPersistence created = new FunnelPersistence();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					readValue = reader.ReadInt32();
					obj.LastCompletedFunnelEvent = readValue;
				}
			}
			else
			{
				if (obj == null)
				{
					FunnelPersistence created = new FunnelPersistence();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				readValue = reader.ReadInt32();
				obj.FunnelVersion = readValue;
			}
		}
		if (obj == null)
		{
			FunnelPersistence created = new FunnelPersistence();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Same layout as the funnel record: UIBehaviorEntrySource is field 1, UIBehaviorType field 2
	/// and TimeSpentSoFarOnCurrentEvent field 3, all plain int32 varints written unconditionally.
	/// </summary>
	private static void Write(UIBehaviorProgressPersistence data, ProtoWriter writer)
	{
		if (data.GetType() != typeof(UIBehaviorProgressPersistence))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UIBehaviorProgressPersistence), data.GetType());
		}
		int uibehaviorEntrySource = data.UIBehaviorEntrySource;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(uibehaviorEntrySource, writer);
		int uibehaviorType = data.UIBehaviorType;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(uibehaviorType, writer);
		int timeSpentSoFarOnCurrentEvent = data.TimeSpentSoFarOnCurrentEvent;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(timeSpentSoFarOnCurrentEvent, writer);
	}

	/// <summary>
	/// The if-chain checks field 1, then 2, then 3, and any other number falls through to
	/// SkipField.
	/// </summary>
	private static UIBehaviorProgressPersistence Read(UIBehaviorProgressPersistence obj, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			int readValue;
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (obj == null)
						{
							UIBehaviorProgressPersistence created = new UIBehaviorProgressPersistence();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							UIBehaviorProgressPersistence created = new UIBehaviorProgressPersistence();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						readValue = reader.ReadInt32();
						obj.TimeSpentSoFarOnCurrentEvent = readValue;
					}
				}
				else
				{
					if (obj == null)
					{
						UIBehaviorProgressPersistence created = new UIBehaviorProgressPersistence();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					readValue = reader.ReadInt32();
					obj.UIBehaviorType = readValue;
				}
			}
			else
			{
				if (obj == null)
				{
					UIBehaviorProgressPersistence created = new UIBehaviorProgressPersistence();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				readValue = reader.ReadInt32();
				obj.UIBehaviorEntrySource = readValue;
			}
		}
		if (obj == null)
		{
			UIBehaviorProgressPersistence created = new UIBehaviorProgressPersistence();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Unlike the other writers, this one makes no runtime type check. IsHero is always written as
	/// field 1, while Id is written as field 2 only when it is non-null.
	/// </summary>
	private static void Write(BoosterPackContents obj, ProtoWriter writer)
	{
		bool isHero = obj.IsHero;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(isHero, writer);
		string id = obj.Id;
		if (id != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(id, writer);
		}
	}

	/// <summary>
	/// Sets members directly on obj and returns it, and, unlike the other readers, creates and
	/// registers no instance. Unknown fields are skipped.
	/// </summary>
	private static BoosterPackContents Read(BoosterPackContents obj, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (field != 2)
				{
					reader.SkipField();
				}
				else
				{
					string id = reader.ReadString();
					// A null string from the reader leaves the current Id unchanged.
					if (id != null)
					{
						obj.Id = id;
					}
				}
			}
			else
			{
				bool isHero = reader.ReadBoolean();
				obj.IsHero = isHero;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes PackTypeId as field 1 when non-null, then each Contents item as a repeated
	/// length-delimited field 2 encoded by the BoosterPackContents writer.
	/// </summary>
	private static void Write(UnopenedBoosterPack data, ProtoWriter writer)
	{
		if (data.GetType() != typeof(UnopenedBoosterPack))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnopenedBoosterPack), data.GetType());
		}
		string packTypeId = data.PackTypeId;
		if (packTypeId != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(packTypeId, writer);
		}
		List<BoosterPackContents> contents = data.Contents;
		if (contents == null)
		{
			// Returning here skips nothing, because Contents is the final field.
			return;
		}
		List<BoosterPackContents> list = contents;
		using (List<BoosterPackContents>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				BoosterPackContents item = enumerator.Current;
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				GalveTix.Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Reads PackTypeId from field 1 and appends field 2 items to Contents, keeping any items
	/// already in an existing list.
	/// </summary>
	private static UnopenedBoosterPack Read(UnopenedBoosterPack obj, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (obj == null)
					{
						UnopenedBoosterPack created = new UnopenedBoosterPack();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						UnopenedBoosterPack created = new UnopenedBoosterPack();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					List<BoosterPackContents> contents = obj.Contents;
					List<BoosterPackContents> list = contents;
					if (contents == null)
					{
						contents = new List<BoosterPackContents>();
					}
					int fieldNumber = reader.FieldNumber;
					do
					{
						List<BoosterPackContents> list2 = contents;
						// Each element begins as default(BoosterPackContents) and is filled by its
						// own reader within the sub-item bounds.
						BoosterPackContents boosterPackContents = default(BoosterPackContents);
						BoosterPackContents boosterPackContents2 = boosterPackContents;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						BoosterPackContents boosterPackContents3 = GalveTix.Read(boosterPackContents2, reader);
						ProtoReader.EndSubItem(token, reader);
						list2.Add(boosterPackContents3);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// As with the maps, the setter runs only when a new list had to be created.
					list = list == contents ? null : contents;
					if (list != null)
					{
						obj.Contents = list;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					UnopenedBoosterPack created = new UnopenedBoosterPack();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				string packTypeId = reader.ReadString();
				if (packTypeId != null)
				{
					obj.PackTypeId = packTypeId;
				}
			}
		}
		if (obj == null)
		{
			UnopenedBoosterPack created = new UnopenedBoosterPack();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes Points, Started and Done as int32 varint fields 1, 2 and 3, always present in the
	/// output.
	/// </summary>
	private static void Write(EventProgress data, ProtoWriter writer)
	{
		if (data.GetType() != typeof(EventProgress))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(EventProgress), data.GetType());
		}
		int points = data.Points;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(points, writer);
		int started = data.Started;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(started, writer);
		int done = data.Done;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(done, writer);
	}

	/// <summary>
	/// Reads fields 1 to 3 into Points, Started and Done. Skipped or absent fields leave the
	/// constructor values.
	/// </summary>
	private static EventProgress Read(EventProgress obj, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			int readValue;
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (obj == null)
						{
							EventProgress created = new EventProgress();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							EventProgress created = new EventProgress();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						readValue = reader.ReadInt32();
						obj.Done = readValue;
					}
				}
				else
				{
					if (obj == null)
					{
						EventProgress created = new EventProgress();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					readValue = reader.ReadInt32();
					obj.Started = readValue;
				}
			}
			else
			{
				if (obj == null)
				{
					EventProgress created = new EventProgress();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				readValue = reader.ReadInt32();
				obj.Points = readValue;
			}
		}
		if (obj == null)
		{
			EventProgress created = new EventProgress();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}

	/// <summary>
	/// Writes the whole inventory in field order 1 to 12. Null collections are skipped inline
	/// instead of ending the method, because scalar and map fields follow them. The layout is: 1
	/// Cards, 2 Heroes, 3 UnopenedBoosterPacks, 4 to 7 the gem and silver counters, 8 InstallDate,
	/// 9 BatchIdentifier, 10 Sparks, 11 Events and 12 EventPoints.
	/// </summary>
	private static void Write(PlayerInventory data, ProtoWriter writer)
	{
		if (data.GetType() != typeof(PlayerInventory))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerInventory), data.GetType());
		}
		Dictionary<int, int> cards = data.Cards;
		Dictionary<int, int> dictionary;
		// One token variable serves every sub-item, which is sound because each StartSubItem is
		// closed before the next opens.
		SubItemToken token;
		if (cards != null)
		{
			dictionary = cards;
			using (Dictionary<int, int>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<int, int> item = enumerator.Current;
					// The int-to-int Cards map goes out as repeated field 1, one entry per key.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					token = ProtoWriter.StartSubItem(null, writer);
					GalveTix.Write(item, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		Dictionary<string, int> heroes = data.Heroes;
		if (heroes != null)
		{
			Dictionary<string, int> heroDictionary = heroes;
			using (Dictionary<string, int>.Enumerator enumerator = heroDictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, int> item2 = enumerator.Current;
					// Heroes entries use field 2, with string keys and int values.
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					token = ProtoWriter.StartSubItem(null, writer);
					GalveTix.Write(item2, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		List<UnopenedBoosterPack> unopenedBoosterPacks = data.UnopenedBoosterPacks;
		if (unopenedBoosterPacks != null)
		{
			List<UnopenedBoosterPack> list = unopenedBoosterPacks;
			using (List<UnopenedBoosterPack>.Enumerator enumerator2 = list.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					UnopenedBoosterPack unopenedBoosterPack = enumerator2.Current;
					ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
					// Packs pass the object itself to StartSubItem, while map entries pass null.
					token = ProtoWriter.StartSubItem(unopenedBoosterPack, writer);
					GalveTix.Write(unopenedBoosterPack, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		// The counters are written unconditionally, so zero values still appear on the wire.
		int gemsEarned = data.GemsEarned;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteInt32(gemsEarned, writer);
		int gemsPurchased = data.GemsPurchased;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		ProtoWriter.WriteInt32(gemsPurchased, writer);
		int silverAcquired = data.SilverAcquired;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
		ProtoWriter.WriteInt32(silverAcquired, writer);
		int silverSpent = data.SilverSpent;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
		ProtoWriter.WriteInt32(silverSpent, writer);
		long installDate = data.InstallDate;
		// InstallDate is the only 64-bit field and is written with WriteInt64 as a varint.
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
		ProtoWriter.WriteInt64(installDate, writer);
		string batchIdentifier = data.BatchIdentifier;
		if (batchIdentifier != null)
		{
			// BatchIdentifier is optional on the wire: a null value writes no field 9 at all.
			ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
			ProtoWriter.WriteString(batchIdentifier, writer);
		}
		int sparks = data.Sparks;
		ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
		ProtoWriter.WriteInt32(sparks, writer);
		Dictionary<string, EventProgress> events = data.Events;
		if (events != null)
		{
			Dictionary<string, EventProgress> dictionary2 = events;
			using (Dictionary<string, EventProgress>.Enumerator enumerator3 = dictionary2.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					KeyValuePair<string, EventProgress> keyValuePair = enumerator3.Current;
					// Each Events entry pairs a string key with an EventProgress, and both are
					// written by the KeyValuePair overload.
					ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
					token = ProtoWriter.StartSubItem(null, writer);
					GalveTix.Write(keyValuePair, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		int eventPoints = data.EventPoints;
		ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
		ProtoWriter.WriteInt32(eventPoints, writer);
	}
}
