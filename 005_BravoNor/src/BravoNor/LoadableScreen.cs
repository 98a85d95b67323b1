using System.Collections;

namespace BravoNor
{
	public interface LoadableScreen {
		
        /// <summary>
        /// Runs as an IEnumerator, so it must be driven as a Unity coroutine. The callback is
        /// optional and may be null.
        /// </summary>
        IEnumerator LoadScreenAsync(ResourceInstantiator resourceInstantiator, UnityEngine.GameObject rootObject, System.Action callback = null);
        
		void LoadScreenBlocking(ResourceInstantiator resourceInstantiator, UnityEngine.GameObject rootObject);

        /// <summary>
        /// Called when the screen is the top most screen.
        /// </summary>
		void OnScreenInteractive();
        
		void OnScreenLoaded();

		/// <summary>
		/// Called when the screen becomes visible.
		/// </summary>
		void OnScreenTransitionComplete();
        
		/// <summary>
		/// Queried separately from OnScreenInteractive, so a screen can report that it should not
		/// take input.
		/// </summary>
		bool IsShouldBeInteractive();

		bool WantsTouchScript();
        
		string GetName();

		strange.extensions.signal.impl.Signal GetScreenReadySignal();

		void OnDestroy();
	}
}
