namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A TurnBasedMultiplayer match callback.
    /// </summary>
    /// <param name='match'>the Turn based match for this callback.</param>
    /// <param name='shouldAutoLaunch'>Set to true if the match reason suggests that the user is trying to play the match now; 
    /// false if it can wait.</param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
