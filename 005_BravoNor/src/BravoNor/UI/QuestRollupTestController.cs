/*
 * Drives the quest rollup presentation against a test HUD. Awake subscribes to its own gem and
 * silver increase signals and sets the HUD counters to their starting amounts. It then builds a
 * reward tween util wired to those signals and the HUD, creates the presentation controller, and
 * queues the inspector presentations. StartPresentation begins playback. While rewards fly, the
 * signal handlers raise target totals, and Update counts the displayed numbers up toward them one
 * step per frame.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Quests;
using UnityEngine;

namespace BravoNor.UI
{
  public class QuestRollupTestController : MonoBehaviour
  {
    public QuestRollupScreenView QuestRollupScreenView;
    public GameObject QuestPanelPrefab;
    public QuestPanelConfig QuestPanelConfig;
    public HudView TestHudView;

    public List<QuestRollupQuestPresentation> TestPresentations = new List<QuestRollupQuestPresentation>();

    private QuestRollupPresentationController Controller;

    /// <summary>
    /// These same instances go to the tween util in CreateTweenUtil, so its dispatches reach the
    /// handlers below.
    /// </summary>
    private readonly AnimateGemIncreaseSignal TestAnimateGemIncreaseSignal = new AnimateGemIncreaseSignal();
    private readonly AnimateSilverIncreaseSignal TestAnimateSilverIncreaseSignal = new AnimateSilverIncreaseSignal();

    /// <summary>
    /// The displayed amount and the target start out equal, so Update changes nothing until a
    /// signal raises the target.
    /// </summary>
    private int TestGemAmount = 100;
    private int TargetGemAmount = 100;
    private int TestSilverAmount = 999;
    private int TargetSilverAmount = 999;

    public void Awake()
    {
      TestAnimateGemIncreaseSignal.AddListener(HandleAnimateGemIncrease);
      TestAnimateSilverIncreaseSignal.AddListener(HandleAnimateSilverIncrease);

      TestHudView.GemCounterView.SetGemCount(TestGemAmount);
      TestHudView.SilverCounterView.SetSilverCount(TestSilverAmount);

      var tweenUtil = CreateTweenUtil();
      Controller = new QuestRollupPresentationController(QuestRollupScreenView, QuestPanelPrefab, QuestPanelConfig, tweenUtil);

      // When all rewards are collected, the controller moves on to its new-quest roll-ins on its
      // own.
      Controller.OnAllRewardsCollectedSignal.AddListener(Controller.StartNewQuestRollins);

      for (int i = 0; i < TestPresentations.Count; i++)
      {
        // IsNewQuest is derived from Type and overwrites whatever was serialized, so the
        // presentation type alone decides it.
        TestPresentations[i].PanelData.IsNewQuest = TestPresentations[i].Type == QuestRollupQuestPresentationType.NewQuest; // so test controller can specify.
        Controller.AddQuestPresentation(TestPresentations[i]);
      }
    }

    private IQuestRewardTweenUtil CreateTweenUtil()
    {
      var topHudProvider = CreateTopHudProvider();
      var tweenUtil = new QuestRewardTweenTweenUtil()
      {
        TopHudProvider = topHudProvider,
        AnimateGemIncreaseSignal = TestAnimateGemIncreaseSignal,
        AnimateSilverIncreaseSignal = TestAnimateSilverIncreaseSignal
      };

      return tweenUtil;
    }

    private TopHudProvider CreateTopHudProvider()
    {
      var topHudProvider = new TopHudProvider();
      topHudProvider.SetTopHud(TestHudView);

      return topHudProvider;
    }

    private void HandleAnimateGemIncrease(int gemCount)
    {
      // Only the target moves here; the displayed count catches up over the following frames in
      // Update.
      TargetGemAmount += gemCount;
    }

    private void HandleAnimateSilverIncrease(int silverCount)
    {
      TargetSilverAmount += silverCount;
    }

    //This is being used to simulate incrementing the gem count towards
    //the goal as the gems fly to the top hud indicator.
    private void Update()
    {
      // The count rises by exactly one per frame and only moves upward; a 100-gem reward takes 100
      // frames to count up.
      if (TargetGemAmount != TestGemAmount)
      {
        TestGemAmount++;
        TestHudView.GemCounterView.SetGemCount(TestGemAmount);
      }

      if (TargetSilverAmount != TestSilverAmount)
      {
        TestSilverAmount++;
        TestHudView.SilverCounterView.SetSilverCount(TestSilverAmount);
      }
    }

    public void StartPresentation()
    {
      Controller.StartPresentation();
    }
  }
}
