/*
 * Dismisses the won screen in two ways: the animator entering the AnimFinished state, or a call to
 * HandleButtonPressed. Both dispatch YouWonScreenDismissedSignal, and the game-over flow moves on
 * only at the first dispatch; later ones change nothing.
 */
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine;
using BravoNor.Common;

namespace BravoNor.GameOver {
    /// <summary>
    /// View for the YouWon screen.
    /// </summary>
    public class YouWonScreenView : View {
        private static readonly AnimationParameter AnimFinished = new AnimationParameter(){Name = "AnimFinished"};

        public Animator Animator;
        public StateMachineBehaviourListener StateMachineBehaviourListener;
        
        [Inject]
        public YouWonScreenDismissedSignal YouWonScreenDismissedSignal { private get; set; }

        protected override void Awake() {
            base.Awake();
            StateMachineBehaviourListener.SetAnimator(Animator);
            StateMachineBehaviourListener.RegisterEnterAction(AnimFinished.Id, HandleAnimFinished);
        }

        protected override void OnDestroy() {
            base.OnDestroy();
            // Removing the enter action on destroy means the listener keeps no handler of a
            // destroyed view.
            StateMachineBehaviourListener.UnRegisterEnterAction(AnimFinished.Id, HandleAnimFinished);
        }

        private void HandleAnimFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs) {
            // A finished animation dismisses the screen just as the button does.
            HandleButtonPressed();
        }

        public void HandleButtonPressed() {
            YouWonScreenDismissedSignal.Dispatch();
        }
    }
}
