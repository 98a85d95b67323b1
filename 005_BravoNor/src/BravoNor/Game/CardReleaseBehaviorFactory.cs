/*
 * Chooses how a card released from the local hand is passed on. Initialize must run before Create:
 * it builds one CardReleaseExecutor and one DelayedReleaseExecutor that wraps it, and Create hands
 * back one of these same two instances on each call. CardReleaseExecutor dispatches the release
 * position shifted by the view's drag collision offset, then sends OnDragReleased to the hand
 * state machine. DelayedReleaseExecutor runs that same step after the configured fake latency.
 */
using BravoNor.Cheats;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Game
{
    public class CardReleaseBehaviorFactory
    {
        [Inject]
        public CardInHandReleasedSignal CardInHandReleasedSignal { private get; set; }

        [Inject]
        public TweenFactory Tweener { private get; set; }

        [Inject]
        public DebugConfig Config { private get; set; }

        private LocalHandViewComponent View;
        private CardInHandStateMachine StateMachine;
        private CardReleaseExecutor ExecuteImmediately;
        private DelayedReleaseExecutor Delayed;

        public void Initialize(LocalHandViewComponent view, CardInHandStateMachine stateMachine)
        {
            View = view;
            StateMachine = stateMachine;
            ExecuteImmediately = new CardReleaseExecutor(CardInHandReleasedSignal, StateMachine, View);
            Delayed = new DelayedReleaseExecutor(Tweener, ExecuteImmediately, Config);
        }

        public VectorExecutable Create()
        {
            // The config is read on each Create, so a change in latency affects later releases.
            // Any value above zero picks the delayed executor; zero or a negative value picks the
            // immediate one.
            if(Config.FakePvpLatencyTimeInMilliseconds > 0)
            {
                return Delayed;
            }
            else
            {
                return ExecuteImmediately;
            }
        }
    }

    public class DelayedReleaseExecutor : VectorExecutable
    {
        private readonly TweenFactory Tweener;
        private readonly CardReleaseExecutor ExecuteImmediately;
        private readonly DebugConfig Config;

        public DelayedReleaseExecutor(TweenFactory tweener, CardReleaseExecutor executeImmediately, DebugConfig config)
        {
            Tweener = tweener;
            ExecuteImmediately = executeImmediately;
            Config = config;
        }

        public void Execute(Vector3 releasePosition)
        {
            // Milliseconds become seconds for DelayedCall and are read at release time, so 250
            // gives a 0.25 s delay. The lambda captures releasePosition, and the later call uses
            // the point as it was at release.
            var delay = Config.FakePvpLatencyTimeInMilliseconds / 1000.0f;
            Tweener.DelayedCall(delay, () =>
                ExecuteImmediately.Execute(releasePosition)
            );
        }
    }

    public class CardReleaseExecutor : VectorExecutable
    {
        private readonly CardInHandReleasedSignal CardInHandReleasedSignal;
        private readonly CardInHandStateMachine StateMachine;
        private readonly LocalHandViewComponent View;

        public CardReleaseExecutor(CardInHandReleasedSignal cardInHandReleasedSignal,
                                   CardInHandStateMachine stateMachine,
                                   LocalHandViewComponent view)
        {
            CardInHandReleasedSignal = cardInHandReleasedSignal;
            StateMachine = stateMachine;
            View = view;
        }

        public void Execute(Vector3 releasePosition)
        {
            // The signal is dispatched before OnDragReleased is sent to the state machine.
            CardInHandReleasedSignal.Dispatch(releasePosition + View.DragCollisionOffset);
            StateMachine.Event(CardInHandStateMachine.DragEvent.OnDragReleased);
        }
    }
}
