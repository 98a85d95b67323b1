/*
 * Runs the progression map screen. On register it loads the nodes of the progression named by
 * GameConfig's current node, adds one localized button per node and listens for presses. A press
 * writes the chosen node back into GameConfig, resets the player identity fields and dispatches
 * ShowGameSignal. Button ids are list positions, so the node list must stay unchanged while the
 * view is live.
 */
using System.Collections.Generic;
using BravoNor.PVE;
using BravoNor.Progression;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	public class ProgressionMapMediator : Mediator
	{
		/// <summary>
		/// Set in OnRegister and read by HandleButtonPressed, which indexes it with the pressed
		/// button's id.
		/// </summary>
		private List<ProgressionNode> ProgressionNodes;

		[Inject]
		public ProgressionMapView View
		{
			private get;
			set;
		}

		[Inject]
		public GameConfig GameConfig
		{
			private get;
			set;
		}

		[Inject]
		public ProgressionUtility ProgressionUtility
		{
			private get;
			set;
		}

		[Inject]
		public LocalizationMapper LocalizationMapper
		{
			private get;
			set;
		}

		[Inject]
		public ShowGameSignal ShowGameSignal
		{
			private get;
			set;
		}

		public override void OnRegister()
		{
			ProgressionNodes = ProgressionUtility.GetProgressionNodesForProgressionName(GameConfig.ProgressionNode.ProgressionName);
			AddNodeButtons();
			View.ButtonPressedSignal.AddListener(HandleButtonPressed);
		}

		public override void OnRemove()
		{
			View.ButtonPressedSignal.RemoveListener(HandleButtonPressed);
		}

		private void AddNodeButtons()
		{
			for (var nodeIndex = 0; nodeIndex < ProgressionNodes.Count; nodeIndex++)
			{
				var nodeNameKey = NodeStringKeys.GetNodeNameKey(ProgressionNodes[nodeIndex].NodeId);
				var nodeName = LocalizationMapper.TranslateString(nodeNameKey);
				// The loop index is the button id; pressing the third button, for example, reports
				// 2 and selects ProgressionNodes[2].
				View.AddNodeButton(nodeName, nodeIndex, nodeNameKey);
			}
		}

		private void HandleButtonPressed(int index)
		{
			GameConfig.ProgressionNode = ProgressionNodes[index];

			// Set the player identifiers so we don't pick up a random name from last time
			GameConfig.PlayerSelectionData.PlayerId = "10";
			// The local player plays as AI only when CheatPlayAsAI is set.
			GameConfig.LocalPlayerIsAI = GameConfig.CheatPlayAsAI;
			ShowGameSignal.Dispatch();
		}


	}
}
