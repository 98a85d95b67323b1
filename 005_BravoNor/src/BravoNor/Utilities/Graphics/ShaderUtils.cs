using UnityEngine;

namespace BravoNor.Utilities.Graphics
{
	/// <summary>
	/// The game's shader property ids.
	/// </summary>
	public static class ShaderUtils
	{
		public static class Properties
		{
			public static readonly int AlphaSplitEnabled = Shader.PropertyToID("_AlphaSplitEnabled");
			public static readonly int AlphaTexture = Shader.PropertyToID("_AlphaTex");
		}
	}
}
