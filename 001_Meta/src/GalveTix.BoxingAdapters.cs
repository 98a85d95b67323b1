/*
 * Gives a long list of types in this TypeModel, many of them KeyValuePair pairings, a uniform read
 * entry point that takes and returns `object` over a ProtoReader. Every method follows one
 * pattern. It casts the incoming `value` to its exact type, or takes that type's default when
 * `value` is null. It then passes that with the reader to the matching typed Read overload and
 * returns the result as `object`. The methods are static and touch no fields, so the reader alone
 * carries stream position, and each call consumes whatever the typed Read takes from it.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using System;
using System.Collections.Generic;

public sealed partial class GalveTix : TypeModel
{
	/// <summary>
	/// Each of these methods adapts one type to an untyped reader call. A non-null `value` is an
	/// existing value to read into. A null `value` means nothing exists yet, so reading starts from the
	/// type's default. The result comes back as object, and callers must keep it rather than `value`:
	/// for value types, unboxing copies, so `value` itself never changes.
	/// </summary>
	internal static object ReadBoxedEffectTag(object value, ProtoReader reader)
	{
		// A boxed default, such as a boxed zero or a boxed empty pair, is not null and so takes
		// this branch; only a missing value falls through to the default path below.
		if (value != null)
		{
			// The cast succeeds only if `value` holds exactly this type (an enum boxed as its
			// underlying int is also accepted). Any other boxed type throws InvalidCastException
			// before anything is read.
			return Read((EffectTag)value, reader);
		}
		// Reached only for a null `value`: default(EffectTag) is the zero value of a struct or
		// enum, or null for a class, so the typed Read gets a blank starting point instead of an
		// exception.
		return Read(default(EffectTag), reader);
	}
	internal static object ReadBoxedBoosterPackContents(object value, ProtoReader reader)
	{
		// The null test is the only check made before the cast, so a `value` of the wrong type is
		// caught only by the cast itself.
		if (value != null)
		{
			return Read((BoosterPackContents)value, reader);
		}
		return Read(default(BoosterPackContents), reader);
	}
	internal static object ReadBoxedDeckResponseDto(object value, ProtoReader reader)
	{
		if (value != null)
		{
			// If DeckResponseDto is a class, the cast passes the same instance on rather than a
			// copy, so the copy rule above applies only to value types.
			return Read((DeckResponseDto)value, reader);
		}
		// When DeckResponseDto is a class, its default is null, so Read is given null here, just
		// as the caller gave it.
		return Read(default(DeckResponseDto), reader);
	}
	internal static object ReadBoxedInAdjacentLaneQueryDirection(object value, ProtoReader reader)
	{
		if (value != null)
		{
			// Direction is nested inside InAdjacentLaneQuery, and the cast names that nested type;
			// a boxed value of a same-named type declared elsewhere fails the cast.
			return Read((InAdjacentLaneQuery.Direction)value, reader);
		}
		return Read(default(InAdjacentLaneQuery.Direction), reader);
	}
	internal static object ReadBoxedStatComparisonOperator(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((StatComparisonOperator)value, reader);
		}
		return Read(default(StatComparisonOperator), reader);
	}
	internal static object ReadBoxedInt32ToInt32ListPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			// Unboxing a KeyValuePair needs the exact type arguments, so a boxed KeyValuePair<int,
			// int> throws InvalidCastException here. The copied pair still shares its List<int>
			// with `value`, because copying a struct copies only the list reference.
			return Read((KeyValuePair<int, List<int>>)value, reader);
		}
		// default gives Key 0 and a null Value, so the starting pair holds no list.
		return Read(default(KeyValuePair<int, List<int>>), reader);
	}
	internal static object ReadBoxedRarityValue(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((RarityValue)value, reader);
		}
		return Read(default(RarityValue), reader);
	}
	internal static object ReadBoxedLaneType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((LaneType)value, reader);
		}
		return Read(default(LaneType), reader);
	}
	internal static object ReadBoxedInt32ToBooleanPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			// Example: a boxed (3, true) unboxes to a copy (3, true). KeyValuePair has no setters,
			// so the key and value read from the stream come back only in the pair Read returns,
			// which is then boxed anew.
			return Read((KeyValuePair<int, bool>)value, reader);
		}
		// A null `value` starts the read from the pair (0, false).
		return Read(default(KeyValuePair<int, bool>), reader);
	}
	internal static object ReadBoxedEffectValueToEffectValuePair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			// Both halves are EffectValue, the type ReadBoxedEffectValue reads alone; a boxed
			// single EffectValue does not pass this pair cast.
			return Read((KeyValuePair<EffectValue, EffectValue>)value, reader);
		}
		return Read(default(KeyValuePair<EffectValue, EffectValue>), reader);
	}
	internal static object ReadBoxedInt32ToInt32Pair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<int, int>)value, reader);
		}
		// A null `value` starts the read from the pair (0, 0).
		return Read(default(KeyValuePair<int, int>), reader);
	}
	internal static object ReadBoxedFactionType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((FactionType)value, reader);
		}
		return Read(default(FactionType), reader);
	}
	internal static object ReadBoxedEffectDuration(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((EffectDuration)value, reader);
		}
		return Read(default(EffectDuration), reader);
	}
	internal static object ReadBoxedActivationTime(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((ActivationTime)value, reader);
		}
		return Read(default(ActivationTime), reader);
	}
	internal static object ReadBoxedDeckPosition(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((DeckPosition)value, reader);
		}
		return Read(default(DeckPosition), reader);
	}
	internal static object ReadBoxedGrantableAbilityType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((GrantableAbilityType)value, reader);
		}
		return Read(default(GrantableAbilityType), reader);
	}
	internal static object ReadBoxedTargetSelectionType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((TargetSelectionType)value, reader);
		}
		return Read(default(TargetSelectionType), reader);
	}
	internal static object ReadBoxedTargetScopeType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((TargetScopeType)value, reader);
		}
		return Read(default(TargetScopeType), reader);
	}
	internal static object ReadBoxedTargetScopeSortValue(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((TargetScopeSortValue)value, reader);
		}
		return Read(default(TargetScopeSortValue), reader);
	}
	internal static object ReadBoxedTargetScopeSortMethod(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((TargetScopeSortMethod)value, reader);
		}
		return Read(default(TargetScopeSortMethod), reader);
	}
	internal static object ReadBoxedAdditionalTargetType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((AdditionalTargetType)value, reader);
		}
		return Read(default(AdditionalTargetType), reader);
	}
	internal static object ReadBoxedQueryEntityConditionEvaluationType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((QueryEntityConditionEvaluationType)value, reader);
		}
		return Read(default(QueryEntityConditionEvaluationType), reader);
	}
	internal static object ReadBoxedEffectValue(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((EffectValue)value, reader);
		}
		return Read(default(EffectValue), reader);
	}
	internal static object ReadBoxedEffectTagType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((EffectTagType)value, reader);
		}
		return Read(default(EffectTagType), reader);
	}
	internal static object ReadBoxedInt32ToNodeWinLossRecordPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			// If NodeWinLossRecord is a class, the unboxed copy and `value` share the same record
			// instance as Value.
			return Read((KeyValuePair<int, NodeWinLossRecord>)value, reader);
		}
		return Read(default(KeyValuePair<int, NodeWinLossRecord>), reader);
	}
	internal static object ReadBoxedInt32ToProgressionNodeRecordPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<int, ProgressionNodeRecord>)value, reader);
		}
		return Read(default(KeyValuePair<int, ProgressionNodeRecord>), reader);
	}
	internal static object ReadBoxedStringToStringPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, string>)value, reader);
		}
		// default(KeyValuePair<string, string>) has both Key and Value null.
		return Read(default(KeyValuePair<string, string>), reader);
	}
	internal static object ReadBoxedStringToInt32Pair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, int>)value, reader);
		}
		return Read(default(KeyValuePair<string, int>), reader);
	}
	internal static object ReadBoxedStringToEventProgressPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, EventProgress>)value, reader);
		}
		return Read(default(KeyValuePair<string, EventProgress>), reader);
	}
	internal static object ReadBoxedStringToStringToInt64DictionaryPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			// Int64 here and long in ReadBoxedStringToInt64Pair are the same type, so either
			// spelling matches; a pair holding Dictionary<string, int> does not match and fails
			// the cast.
			return Read((KeyValuePair<string, Dictionary<string, Int64>>)value, reader);
		}
		return Read(default(KeyValuePair<string, Dictionary<string, Int64>>), reader);
	}
	internal static object ReadBoxedStringToDateTimePair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, DateTime>)value, reader);
		}
		// The default pair has a null Key and default(DateTime) as its Value.
		return Read(default(KeyValuePair<string, DateTime>), reader);
	}
	internal static object ReadBoxedFactionTypeToStringToStringPairPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			// The inner KeyValuePair<string, string> is stored inline in the outer pair, so
			// unboxing copies both levels at once, and all three type arguments must match for the
			// cast to succeed.
			return Read((KeyValuePair<FactionType, KeyValuePair<string, string>>)value, reader);
		}
		return Read(default(KeyValuePair<FactionType, KeyValuePair<string, string>>), reader);
	}
	internal static object ReadBoxedPvpMode(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((PvpMode)value, reader);
		}
		return Read(default(PvpMode), reader);
	}
	internal static object ReadBoxedFactionTypeToStringToStringPairListPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			// Here the Value is a List of pairs rather than one inline pair, so only the list
			// reference is copied and the list itself stays shared with `value`.
			return Read((KeyValuePair<FactionType, List<KeyValuePair<string, string>>>)value, reader);
		}
		return Read(default(KeyValuePair<FactionType, List<KeyValuePair<string, string>>>), reader);
	}
	internal static object ReadBoxedPlayerDataLevel(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((PlayerDataLevel)value, reader);
		}
		return Read(default(PlayerDataLevel), reader);
	}
	internal static object ReadBoxedStringToCustomDeckListListPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, List<CustomDeckList>>)value, reader);
		}
		return Read(default(KeyValuePair<string, List<CustomDeckList>>), reader);
	}
	internal static object ReadBoxedQuestType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((QuestType)value, reader);
		}
		return Read(default(QuestType), reader);
	}
	internal static object ReadBoxedQuestProgressionState(object value, ProtoReader reader)
	{
		if (value != null)
		{
			// ProgressionState is nested inside QuestProgression, and the cast requires that
			// nested type exactly.
			return Read((QuestProgression.ProgressionState)value, reader);
		}
		return Read(default(QuestProgression.ProgressionState), reader);
	}
	internal static object ReadBoxedStringToFriendInformationPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, FriendInformation>)value, reader);
		}
		return Read(default(KeyValuePair<string, FriendInformation>), reader);
	}
	internal static object ReadBoxedStringToInt32ToNewCardDataDictionaryPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			// ReadBoxedInt32ToNewCardDataPair further down reads a single int-to-NewCardData
			// entry; this one reads a whole dictionary of them under a string key.
			return Read((KeyValuePair<string, Dictionary<int, NewCardData>>)value, reader);
		}
		return Read(default(KeyValuePair<string, Dictionary<int, NewCardData>>), reader);
	}
	internal static object ReadBoxedPlayType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((PlayType)value, reader);
		}
		return Read(default(PlayType), reader);
	}
	internal static object ReadBoxedStringToInt32ToInt32DictionaryPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, Dictionary<int, int>>)value, reader);
		}
		// default leaves the Dictionary<int, int> Value null, so the read starts with no
		// dictionary.
		return Read(default(KeyValuePair<string, Dictionary<int, int>>), reader);
	}
	internal static object ReadBoxedTargetingPhase(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((TargetingPhase)value, reader);
		}
		return Read(default(TargetingPhase), reader);
	}
	internal static object ReadBoxedTriggerDataToEffectListPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<TriggerData, List<Effect>>)value, reader);
		}
		// TriggerData is the Key here, so if it is a class, the default pair starts with a null
		// key as well as a null List<Effect>.
		return Read(default(KeyValuePair<TriggerData, List<Effect>>), reader);
	}
	internal static object ReadBoxedStringToInt64Pair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, long>)value, reader);
		}
		// long and Int64 name one type, so a boxed KeyValuePair<string, Int64> passes this cast.
		return Read(default(KeyValuePair<string, long>), reader);
	}
	internal static object ReadBoxedInt32ToNewCardDataPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<int, NewCardData>)value, reader);
		}
		// default gives Key 0 and default(NewCardData) as Value, which is null if NewCardData is a
		// class.
		return Read(default(KeyValuePair<int, NewCardData>), reader);
	}
}
