/*
 * Debug menu entry that lists cards by name; picking one dispatches NewCardSignal with that card's
 * int value. It offers the list in two ways: as child notifier nodes built once in the
 * constructor, and as IMGUI buttons that DrawControls draws every frame.
 */
using System.Collections.Generic;
using strange.extensions.signal.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Utilities
{
    public class PickNextCardDebugEntryNode : DebugEntryNode
    {
        private readonly List<KeyValuePair<string, int>> CardNamesAndGuids;
        public Signal<int> NewCardSignal { get; private set; }

        private Vector2 ControlsScrollPos;

        public PickNextCardDebugEntryNode(List<KeyValuePair<string, int>> cardNamesAndRecords)
        {
            NewCardSignal = new Signal<int>();
            // The list is kept by reference, so later changes show up in DrawControls but not in
            // the children already built from it.
            CardNamesAndGuids = cardNamesAndRecords;
            AddChildrenForUguiMenuRenderer();
        }

        private void AddChildrenForUguiMenuRenderer()
        {
            foreach (KeyValuePair<string, int> cardRecord in CardNamesAndGuids)
            {
                // Copied to a local so each click lambda captures its own pair.
                var selectedCardNameAndGuid = cardRecord;

                NotifierDebugEntryNode entryNode = new NotifierDebugEntryNode
                {
                    Depth = Depth + 1,
                    Parent = this,
                    Name = cardRecord.Key
                };

                entryNode.Clicked.AddListener(() => 
                {
                    NewCardSignal.Dispatch(selectedCardNameAndGuid.Value);
                });

                Children.Add(entryNode);
            }
        }

        public override bool Draw(bool active)
        {
            // Returns true only on the frame when this button is clicked.
            var renderButton = GUILayout.Button(FormattedName(active), GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight));

            return renderButton;
        }

        public override void DrawControls()
        {
            // The scroll position is kept in a field so it survives from one frame to the next.
            ControlsScrollPos = GUILayout.BeginScrollView(ControlsScrollPos);

            var layoutOption = GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight);

            foreach (KeyValuePair<string, int> element in CardNamesAndGuids)
            {
                if (GUILayout.Button(element.Key, layoutOption))
                {
                    NewCardSignal.Dispatch(element.Value);
                }
            }

            GUILayout.EndScrollView();
        }
    }
}
