// Stand-in for the FullSerializer JSON library: the converter attribute, direct converters whose
// members are stored as plain values, the data node and the result type, as EventProgress's
// converter uses them.
using System;
using System.Collections.Generic;

namespace FullSerializer
{
	/// <summary>Names the converter that reads and writes the marked type.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
	public sealed class fsObjectAttribute : Attribute
	{
		public Type Converter;
	}

	/// <summary>One value of the serialized data.</summary>
	public sealed class fsData
	{
		internal readonly object Value;

		internal fsData(object value)
		{
			Value = value;
		}
	}

	/// <summary>Success or failure of a step; adding two results fails if either failed.</summary>
	public struct fsResult
	{
		public static readonly fsResult Success = new fsResult();

		readonly string error;

		fsResult(string error)
		{
			this.error = error;
		}

		public bool Failed { get { return error != null; } }

		internal static fsResult Fail(string error)
		{
			return new fsResult(error);
		}

		public static fsResult operator +(fsResult a, fsResult b)
		{
			return a.Failed ? a : b;
		}

		public override string ToString()
		{
			return Failed ? error : "success";
		}
	}

	/// <summary>A converter that writes a T as a dictionary of named members and reads it back.</summary>
	public abstract class fsDirectConverter<T>
	{
		public virtual object CreateInstance(fsData data, Type storageType)
		{
			return Activator.CreateInstance(storageType);
		}

		protected abstract fsResult DoSerialize(T model, Dictionary<string, fsData> serialized);

		protected abstract fsResult DoDeserialize(Dictionary<string, fsData> data, ref T model);

		protected fsResult SerializeMember<TMember>(Dictionary<string, fsData> data, string name, TMember value)
		{
			data[name] = new fsData(value);
			return fsResult.Success;
		}

		protected fsResult DeserializeMember<TMember>(Dictionary<string, fsData> data, string name, out TMember value)
		{
			value = default(TMember);
			fsData member;
			if (!data.TryGetValue(name, out member))
			{
				return fsResult.Fail("no member " + name);
			}
			try
			{
				value = (TMember)Convert.ChangeType(member.Value, typeof(TMember));
				return fsResult.Success;
			}
			catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
			{
				return fsResult.Fail(name + ": " + e.Message);
			}
		}
	}
}
