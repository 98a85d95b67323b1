/*
 * Base view for screens that animate in and out. Awake binds the close button, plays the start
 * animation and calls OnViewReady when it ends. Close plays the end animation, then dispatches
 * OnViewClosedSignal and destroys the GameObject. PlayAnimation stores one pending callback, and
 * Update polls the animator's base layer each frame to fire it once that state has played through.
 * With no animator or no matching state, the callback runs at once.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class ScreenView : View
    {
        [SerializeField]
        public UnityEngine.UI.Button CloseButton;

        [SerializeField]
        public string StartAnimation = "Start";

        [SerializeField]
        public string EndAnimation = "End";

        protected Animator Animator;

        public Signal OnCloseButtonClickedSignal = new Signal();
        public Signal OnViewClosedSignal = new Signal();

    	private bool Playing;
    	private int CurrentAnimationHash;
    	private System.Action CurrentOnDoneAction;

        protected override void Awake()
        {
            ViewUtils.BindSignalToButton(CloseButton, OnCloseButtonClickedSignal);

            base.Awake();

            Playing = false;
            Animator = GetComponentInChildren<Animator>();
            // If the start state is missing, OnViewReady runs synchronously inside Awake.
            PlayAnimation(StartAnimation, OnViewReady);
        }

        protected virtual void OnViewReady()
        {}

        public virtual bool CanForceClose()
        {
            return true;
        }

        public virtual void Close()
        {
            PlayAnimation(EndAnimation, OnCloseDone);   
        }

        /// <summary>
        /// Skips the end animation but still dispatches OnViewClosedSignal and destroys the object.
        /// </summary>
        public virtual void CloseImmediately()
        {
            OnCloseDone();
        }

        protected virtual void OnCloseDone()
        {
            OnViewClosedSignal.Dispatch();
            Destroy(gameObject);
        }

        protected void PlayAnimation(string animation, System.Action OnDone)
    	{
            // Looks only at layer 0; a state on another layer counts as missing.
            if ((Animator != null) && Animator.HasState(0, Animator.StringToHash(animation)))
            {
        		Playing = true;
        		// Only one pending animation is tracked, so a second call replaces the earlier
        		// callback and that callback never runs.
        		CurrentOnDoneAction = OnDone;
        		CurrentAnimationHash = Animator.StringToHash(animation);
        		Animator.Play(animation);
            }
            else
            {
                OnDone();
            }
        }

    	public void Update()
    	{
            if(Playing && Animator != null)
            {
        		AnimatorStateInfo stateInfo = Animator.GetCurrentAnimatorStateInfo(0);
        		// The hash check ignores frames where another state is current. normalizedTime
        		// reaches 1 once the state has played through one time.
        		if(stateInfo.shortNameHash == CurrentAnimationHash && stateInfo.normalizedTime >= 1)
        		{
        			Playing = false;
        			CurrentOnDoneAction();
        		}
            }
    	}
    }
}
