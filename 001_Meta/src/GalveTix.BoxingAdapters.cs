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
	/// Each of these methods adapts one type to an untyped reader call. A non-null `a` is an
	/// existing value to read into. A null `a` means nothing exists yet, so reading starts from the
	/// type's default. The result comes back as object, and callers must keep it rather than `a`:
	/// for value types, unboxing copies, so `a` itself never changes.
	/// </summary>
	internal static object _328(object a, ProtoReader b)
	{
		if (a != null)
		{
			// The cast succeeds only if `a` holds exactly this type (an enum boxed as its
			// underlying int is also accepted). Any other boxed type throws InvalidCastException
			// before anything is read.
			return Read((EffectTag)a, b);
		}
		// For an enum, default is the value 0 whether or not a named member has that value. For a
		// class type it is null.
		return Read(default(EffectTag), b);
	}
	internal static object _341(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((BoosterPackContents)a, b);
		}
		return Read(default(BoosterPackContents), b);
	}
	internal static object _378(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((DeckResponseDto)a, b);
		}
		return Read(default(DeckResponseDto), b);
	}
	internal static object _385(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((InAdjacentLaneQuery.Direction)a, b);
		}
		return Read(default(InAdjacentLaneQuery.Direction), b);
	}
	internal static object _386(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((StatComparisonOperator)a, b);
		}
		return Read(default(StatComparisonOperator), b);
	}
	internal static object _387(object a, ProtoReader b)
	{
		if (a != null)
		{
			// The default pair has key 0 and a null list. The Read overload receives that null
			// list when no existing pair is passed in.
			return Read((KeyValuePair<int, List<int>>)a, b);
		}
		return Read(default(KeyValuePair<int, List<int>>), b);
	}
	internal static object _388(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((RarityValue)a, b);
		}
		return Read(default(RarityValue), b);
	}
	internal static object _389(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((LaneType)a, b);
		}
		return Read(default(LaneType), b);
	}
	internal static object _390(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<int, bool>)a, b);
		}
		// Starting point when there is no existing pair: key 0, value false.
		return Read(default(KeyValuePair<int, bool>), b);
	}
	internal static object _391(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<EffectValue, EffectValue>)a, b);
		}
		// Both halves start as default(EffectValue), so whatever that type's default means applies
		// to the key and the value alike.
		return Read(default(KeyValuePair<EffectValue, EffectValue>), b);
	}
	internal static object _392(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<int, int>)a, b);
		}
		return Read(default(KeyValuePair<int, int>), b);
	}
	internal static object _393(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((FactionType)a, b);
		}
		return Read(default(FactionType), b);
	}
	internal static object _394(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((EffectDuration)a, b);
		}
		return Read(default(EffectDuration), b);
	}
	internal static object _395(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((ActivationTime)a, b);
		}
		return Read(default(ActivationTime), b);
	}
	internal static object _396(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((DeckPosition)a, b);
		}
		return Read(default(DeckPosition), b);
	}
	internal static object _397(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((GrantableAbilityType)a, b);
		}
		return Read(default(GrantableAbilityType), b);
	}
	internal static object _398(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((TargetSelectionType)a, b);
		}
		return Read(default(TargetSelectionType), b);
	}
	internal static object _399(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((TargetScopeType)a, b);
		}
		return Read(default(TargetScopeType), b);
	}
	internal static object _400(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((TargetScopeSortValue)a, b);
		}
		return Read(default(TargetScopeSortValue), b);
	}
	internal static object _401(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((TargetScopeSortMethod)a, b);
		}
		return Read(default(TargetScopeSortMethod), b);
	}
	internal static object _402(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((AdditionalTargetType)a, b);
		}
		return Read(default(AdditionalTargetType), b);
	}
	internal static object _403(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((QueryEntityConditionEvaluationType)a, b);
		}
		return Read(default(QueryEntityConditionEvaluationType), b);
	}
	internal static object _404(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((EffectValue)a, b);
		}
		return Read(default(EffectValue), b);
	}
	internal static object _405(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((EffectTagType)a, b);
		}
		return Read(default(EffectTagType), b);
	}
	internal static object _406(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<int, NodeWinLossRecord>)a, b);
		}
		return Read(default(KeyValuePair<int, NodeWinLossRecord>), b);
	}
	internal static object _407(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<int, ProgressionNodeRecord>)a, b);
		}
		return Read(default(KeyValuePair<int, ProgressionNodeRecord>), b);
	}
	internal static object _408(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<string, string>)a, b);
		}
		// The default pair has a null key and a null value. Unless the stream supplies them, the
		// result can carry nulls.
		return Read(default(KeyValuePair<string, string>), b);
	}
	internal static object _409(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<string, int>)a, b);
		}
		return Read(default(KeyValuePair<string, int>), b);
	}
	internal static object _410(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<string, EventProgress>)a, b);
		}
		return Read(default(KeyValuePair<string, EventProgress>), b);
	}
	internal static object _411(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<string, Dictionary<string, Int64>>)a, b);
		}
		// The default pair holds a null dictionary, so nothing here creates the inner map up
		// front.
		return Read(default(KeyValuePair<string, Dictionary<string, Int64>>), b);
	}
	internal static object _412(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<string, DateTime>)a, b);
		}
		// The default value is DateTime.MinValue with key null.
		return Read(default(KeyValuePair<string, DateTime>), b);
	}
	internal static object _413(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<FactionType, KeyValuePair<string, string>>)a, b);
		}
		// The inner pair starts as its own default too: null key and null value under faction
		// value 0.
		return Read(default(KeyValuePair<FactionType, KeyValuePair<string, string>>), b);
	}
	internal static object _414(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((PvpMode)a, b);
		}
		return Read(default(PvpMode), b);
	}
	internal static object _415(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<FactionType, List<KeyValuePair<string, string>>>)a, b);
		}
		// Both the faction (0) and the list (null) start empty. An existing pair, if given, keeps
		// its list reference.
		return Read(default(KeyValuePair<FactionType, List<KeyValuePair<string, string>>>), b);
	}
	internal static object _416(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((PlayerDataLevel)a, b);
		}
		return Read(default(PlayerDataLevel), b);
	}
	internal static object _417(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<string, List<CustomDeckList>>)a, b);
		}
		return Read(default(KeyValuePair<string, List<CustomDeckList>>), b);
	}
	internal static object _418(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((QuestType)a, b);
		}
		return Read(default(QuestType), b);
	}
	internal static object _419(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((QuestProgression.ProgressionState)a, b);
		}
		return Read(default(QuestProgression.ProgressionState), b);
	}
	internal static object _420(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<string, FriendInformation>)a, b);
		}
		return Read(default(KeyValuePair<string, FriendInformation>), b);
	}
	internal static object _421(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<string, Dictionary<int, NewCardData>>)a, b);
		}
		return Read(default(KeyValuePair<string, Dictionary<int, NewCardData>>), b);
	}
	internal static object _422(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((PlayType)a, b);
		}
		return Read(default(PlayType), b);
	}
	internal static object _423(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<string, Dictionary<int, int>>)a, b);
		}
		return Read(default(KeyValuePair<string, Dictionary<int, int>>), b);
	}
	internal static object _424(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((TargetingPhase)a, b);
		}
		return Read(default(TargetingPhase), b);
	}
	internal static object _425(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<TriggerData, List<Effect>>)a, b);
		}
		// The default key is default(TriggerData) and the default list is null.
		return Read(default(KeyValuePair<TriggerData, List<Effect>>), b);
	}
	internal static object _426(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<string, long>)a, b);
		}
		return Read(default(KeyValuePair<string, long>), b);
	}
	internal static object _427(object a, ProtoReader b)
	{
		if (a != null)
		{
			return Read((KeyValuePair<int, NewCardData>)a, b);
		}
		return Read(default(KeyValuePair<int, NewCardData>), b);
	}
}
