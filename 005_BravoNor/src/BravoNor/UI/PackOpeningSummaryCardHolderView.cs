using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.UI
{
    public class PackOpeningSummaryCardHolderView : CardGroupCardHolderView
    {
        public GameObject PlaceholderJunk;
        public Animator Animator;
        public List<GameObject> JunkToDeleteWhenDone;

        public void PlayReveal(string revealAnim, bool destroyJunkWhenDone)
        {
            // Layer -1 with normalizedTime 0 restarts the named state from its beginning.
            Animator.Play(revealAnim, -1, 0f);
            if (destroyJunkWhenDone)
            {
                StartCoroutine(OnAnimEnd(DestroyJunkWhenDone));
            }
        }

        private IEnumerator OnAnimEnd(Action toDo)
        {
            // force at least one frame wait to allow animator play the animation first. Otherwise animator could have nothing to wait for 
            // and just exit this coroutine before method invoker 
            yield return null;
           
            // Waits until layer 0's current state reaches its end, when normalizedTime reaches 1.
            yield return new WaitUntil(() => Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0);
            
            toDo();
        }

        /// <summary>
        /// to be called before adding card back as used holder from pack opening
        /// </summary>
        public void DestroyJunkBeforeStart()
        {
            if (PlaceholderJunk != null)
            {
                // Destroyed immediately so the placeholder is already gone when the holder is
                // reparented in the same frame.
                DestroyImmediate(PlaceholderJunk);
            }
            
            PlaceholderJunk = null;
        }
        /// <summary>
        /// Should be called after the animation that would be playing, has ended
        /// </summary>
        public void DestroyJunkWhenDone()
        {
            if (Animator != null)
            {
                // The animator is stopped before the objects it may animate are destroyed.
                Animator.enabled = false;
            }

            foreach (GameObject junk in JunkToDeleteWhenDone)
            {
                Destroy(junk);
            }
            // Cleared so a second call destroys nothing more.
            JunkToDeleteWhenDone.Clear();
        }
    }
}
