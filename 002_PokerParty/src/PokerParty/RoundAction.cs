using System;

namespace PokerParty
{   
    /// <summary>
    /// Action that will take place when the time comes
    /// </summary>
    public enum RoundAction
    {
        /// <summary>
        /// The next round starts
        /// </summary>
        Play,

        /// <summary>
        /// It's break time
        /// </summary>
        Break
    }
}
