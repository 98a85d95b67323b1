using System.Collections;

namespace BravoNor.Engine.Utilities {
    /// <summary>
    /// Runs coroutines for code that is not itself a behaviour.
    /// </summary>
    public interface IRoutineRunner {
        void StartCoroutine(IEnumerator routine);
        void StopCoroutine(IEnumerator routine);
    }
}
