/*
 * Lets code that is not a MonoBehaviour run coroutines. PostConstruct adds an empty
 * RoutineRunnerBehaviour to the context view and forwards start and stop calls to it, so calls
 * must come after injection. The Implements attribute binds this class as IRoutineRunner across
 * contexts.
 */
using BravoNor.Engine.Utilities;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using UnityEngine;

namespace BravoNor.Utilities
{
    [Implements(typeof(IRoutineRunner), InjectionBindingScope.CROSS_CONTEXT)]
    public class RoutineRunner : IRoutineRunner
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject ContextView { get; set; }

        private RoutineRunnerBehaviour Behaviour;

        [PostConstruct]
        public void PostConstruct()
        {
            Behaviour = ContextView.AddComponent<RoutineRunnerBehaviour>();
        }

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Behaviour.StartCoroutine(routine);
        }

        public void StopCoroutine(System.Collections.IEnumerator coroutine)
        {
            // Stopping by IEnumerator works only with the same enumerator instance that was passed
            // to StartCoroutine.
            Behaviour.StopCoroutine(coroutine);
        }
    }

    public class RoutineRunnerBehaviour : MonoBehaviour
    {

    }
}
