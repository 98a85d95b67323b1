/*
 * Checks that starting the host yields an "ApplicationRoot" object whose AppRoot holds an
 * AppContext, bound as that context's view, and that the host's tree dump lists it.
 */
using BravoNor.Application;
using strange.extensions.context.api;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests
{
	public class StartTests : Scene
	{
		[Fact]
		public void HostCreatesApplicationRootWhoseAppRootLaunchesTheAppContext()
		{
			Host.Host.Start();

			var root = GameObject.Find("ApplicationRoot");
			Assert.NotNull(root);
			var context = Assert.IsType<AppContext>(root.GetComponent<AppRoot>().context);
			// Same identity, not equality: the context must be bound to this very object.
			Assert.Same(root, context.injectionBinder.GetInstance<GameObject>(ContextKeys.CONTEXT_VIEW));
			Assert.Contains("ApplicationRoot [AppRoot", Host.Host.Tree());
		}
	}
}
