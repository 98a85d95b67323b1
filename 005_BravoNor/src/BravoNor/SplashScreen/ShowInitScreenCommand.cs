/*
 * Places the init screen prefab under the context view and keeps the command retained until the
 * end of the current frame, so the screen can be drawn before the command is released.
 */
using System.Collections;
using BravoNor.Application;
using BravoNor.Engine.Utilities;
using UnityEngine;
using strange.extensions.context.api;

namespace BravoNor.SplashScreen
{
    public class ShowInitScreenCommand : HeroesCommand
    {
        [Inject] public ResourceInstantiator ResourceInstantiator { private get; set; }
        [Inject] public IRoutineRunner IRoutineRunner { private get; set; }
        [Inject(ContextKeys.CONTEXT_VIEW)] public GameObject ContextView { private get; set; }

        public override void Execute()
        {
            // Retain keeps the command from finishing when Execute returns; the coroutine's
            // Release ends it.
            Retain();

            ResourceInstantiator.InstantiatePrefabWithoutContextAdd("Prefabs/UI/InitScreenUI", ContextView).GetComponent<InitScreenView>();

            IRoutineRunner.StartCoroutine(WaitAFrameSoInitScreenIsVisibleDuringLoad());
        }
        
        private IEnumerator WaitAFrameSoInitScreenIsVisibleDuringLoad()
        {
            yield return new WaitForEndOfFrame();
            Release();
        }
    }
}
