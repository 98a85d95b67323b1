using UnityEngine;

namespace IxlaRia
{
    /// <summary>
    /// A social view's event: the view's object, its layer and what happened.
    /// </summary>
    public class SocialViewStatusParams
    {
        public SocialViewStatusParams(GameObject viewObject, SocialViewLayer view, SocialViewAction action)
        {
            ViewObject = viewObject;
            View = view;
            Action = action;
        }

        public GameObject ViewObject { get; private set; }

        public SocialViewLayer View { get; private set; }

        public SocialViewAction Action { get; private set; }
    }
}
