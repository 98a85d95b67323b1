/*
 * Lets injected code that is not a MonoBehaviour run Unity coroutines by delegating to an empty
 * behaviour added to the context view GameObject once injection is done.
 */
using System.Collections;
using BravoNor.Engine.Utilities;
using strange.extensions.context.api;
using UnityEngine;

namespace IxlaRia
{
	public class CoroutineRunner : IRoutineRunner
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		RoutineRunnerBehaviour mb;

		[PostConstruct]
		public void PostConstruct()
		{
			// Done in PostConstruct because contextView is only set after injection; coroutines
			// stop if that GameObject is destroyed.
			mb = contextView.AddComponent<RoutineRunnerBehaviour>();
			
		}

		public void StartCoroutine(IEnumerator routine)
		{
			mb.StartCoroutine(routine);			
		}

		public void StopCoroutine(IEnumerator routine)
		{
			mb.StopCoroutine(routine);
		}


	}

	public class RoutineRunnerBehaviour : MonoBehaviour
	{

	}
}
