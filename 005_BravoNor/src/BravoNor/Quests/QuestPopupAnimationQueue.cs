/*
 * Queues quest popups and plays them one at a time. QueuePopup builds and fills a popup view right
 * away but only enqueues it; PlayQueue starts the next one, taking completion popups before any
 * new-quest popups. Each view's CompleteSignal leads to OnComplete, which destroys the active
 * view, clears Playing and calls PlayQueue again. This chain runs until both queues are empty, and
 * then CompleteSignal is dispatched. Playing and ActiveView are the shared state that keeps only
 * one popup on screen at a time.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using UnityEngine;
using BravoNor.Common;
using BravoNor.Identity;
using BravoNor.Multiplayer.Identity;
using BravoNor.Engine;
using BravoNor.Utilities;
using strange.extensions.context.api;

namespace BravoNor.Quests
{
    public class QuestPopupAnimationQueue
    {
        [Inject] public ResourceInstantiator ResourceInstantiator { private get; set; }
        [Inject(ContextKeys.CONTEXT_VIEW)] public GameObject ContextView { private get; set; }
        [Inject] public QuestDataService QuestDataService { private get; set; }
        [Inject] public QuestProvider QuestProvider { private get; set; }
        [Inject] public QuestUtils QuestUtils { private get; set; }
        [Inject] public AuthedIdentityProvider IdentityProvider { private get; set; }
        [Inject] public ObjectLifecycleManager ObjectLifecycleManager { private get; set; }
        [Inject] public LocalizationMapper LocalizationMapper { private get; set; }
        [Inject] public ChannelLogger ChannelLogger { private get; set; }

        /// <summary>
        /// PlayQueue dispatches this whenever it finds both queues empty, including when it is
        /// called with nothing queued.
        /// </summary>
        [Inject] public QuestPopupAnimationQueueCompleteSignal CompleteSignal { get; set; }

        private readonly Queue<QuestPopupView> CompletionPopups = new Queue<QuestPopupView>();
        private readonly Queue<QuestPopupView> NewQuestPopups = new Queue<QuestPopupView>();
        /// <summary>
        /// Set from the moment a view starts playing until its OnComplete runs; while it is set,
        /// PlayQueue returns at once.
        /// </summary>
        private bool Playing;
        private QuestPopupView ActiveView = null;

        /// <summary>
        /// The view is created and populated at queue time, so its quest text and progress reflect
        /// the moment of queuing, not of playing.
        /// </summary>
        public virtual void QueuePopup(string prefabPath, string questId, bool tapToContinue, bool completion)
        {
            ResourceInstantiator.LoadResource<GameObject>(prefabPath);
            QuestPopupView view = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(prefabPath, ContextView).GetComponent<QuestPopupView>();

            QuestConfig quest = QuestDataService.GetQuest(questId);
            string title = LocalizationMapper.TranslateString(quest.Title);
            string description = LocalizationMapper.TranslateString(quest.Description);

            view.Panel.PopulateData(
                title,
                description,
                quest.RewardTier,
                quest.RelevantFactions,
                QuestProvider.GetQuestReward(questId),
                QuestUtils.GetTotalQuestProgress(questId, IdentityProvider.GetIdentity()),
                QuestUtils.GetTotalQuestGoal(quest),
                false);

            UpdateRewardLevelSprite(view, quest);
            view.TapToContinue = tapToContinue;
            // OnComplete acts on ActiveView, so it relies on the signal coming from the view that
            // PlayQueue made active.
            view.CompleteSignal.AddListener(OnComplete);

            // Completion popups go to the queue PlayQueue drains first, so they play before every
            // waiting new-quest popup.
            Queue<QuestPopupView> queue = completion ? CompletionPopups : NewQuestPopups;
            queue.Enqueue(view);
        }

        private void UpdateRewardLevelSprite(QuestPopupView view, QuestConfig quest)
        {
            if (view.RewardImage == null)
            {
                return;
            }

            // Bounds check on the icon list: with three icons, tiers 0 to 2 get a sprite, while
            // tier 3 only logs a warning and leaves the image as it was.
            if (view.Panel.RewardLevelIcons.Count > quest.RewardTier)
            {
                view.RewardImage.sprite = view.Panel.RewardLevelIcons[quest.RewardTier];
            }
            else
            {
                ChannelLogger.LogWarning("QUESTS", string.Format("RewardLevelIcons for questId:{0} does not contain level for tier:{1}", quest.QuestId, quest.RewardTier));
            }
        }

        private void OnComplete()
        {
            // The listener is removed and the object destroyed before Playing is cleared, so the
            // following PlayQueue call can start the next view.
            ActiveView.CompleteSignal.RemoveListener(OnComplete);
            ObjectLifecycleManager.Destroy(ActiveView.gameObject);
            Playing = false;
            PlayQueue();
        }

        public void PlayQueue()
        {
            if (Playing)
            {
                return;
            }

            ActiveView = null;
            if (CompletionPopups.Count > 0)
            {
                ActiveView = CompletionPopups.Dequeue();
            }
            else if (NewQuestPopups.Count > 0)
            {
                ActiveView = NewQuestPopups.Dequeue();
            }

            if (ActiveView != null)
            {
                ActiveView.Play();
                Playing = true;
            }
            else
            {
                CompleteSignal.Dispatch();
            }
        }
        
        public virtual bool IsPlaying()
        {
            return Playing;
        }
    }
}
