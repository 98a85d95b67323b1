/*
 * Exception whose message reports a failed PopToScreen, followed by the screen name.
 */
using UnityEngine;
using System;

namespace BravoNor
{
    public class ScreenNotFoundOnStackException : Exception
    {
        public ScreenNotFoundOnStackException(string screenName) : 
            base("Cannot PopToScreen: " +
                screenName)
        {
        }
    }
}
