#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS) || NATIVE_PLATFORM_STUB)

using GooglePlayGames.BasicApi.Quests;

namespace GooglePlayGames.BasicApi.Quests
{
    public enum MilestoneState
    {
        NotStarted = 1,
        NotCompleted = 2,
        CompletedNotClaimed = 3,
        Claimed = 4,
    }

    public enum QuestClaimMilestoneStatus
    {
        Success = 0,
        /// <summary>
        /// The service ran into a problem with the input.
        /// </summary>
        BadInput = 1,
        /// <summary>
        /// The service ran into a problem internally and can not continue.
        /// </summary>
        InternalError = 2,
        /// <summary>
        /// The request was deemed invalid or the caller was not authorized.
        /// </summary>
        NotAuthorized = 3,
        /// <summary>
        /// The service timed out waiting a necessary prerequisite.
        /// </summary>
        Timeout = 4,
        /// <summary>
        /// The service determined that the milestone has already been claimed.
        /// </summary>
        MilestoneAlreadyClaimed = 5,
        /// <summary>
        /// The service ran into a problem in claiming the milestone.
        /// </summary>
        MilestoneClaimFailed = 6,
    }

    public enum QuestAcceptStatus
    {
        /// <summary>
        /// The "accept quest" was succesfully completed.
        /// </summary>
        Success = 0,
        /// <summary>
        /// The service ran into a problem with the input.
        /// </summary>
        BadInput = 1,
        /// <summary>
        /// The service ran into a problem internally and can not continue.
        /// </summary>
        InternalError = 2,
        /// <summary>
        /// The request was deemed invalid or the caller was not authorized.
        /// </summary>
        NotAuthorized = 3,
        /// <summary>
        /// The service timed out waiting a necessary prerequisite.
        /// </summary>
        Timeout = 4,
        /// <summary>
        /// The quest has been deemed to have expired or have reached some other end state:
        /// failed, completed and reward claimed, etc.
        /// </summary>
        QuestNoLongerAvailable = 5,
        /// <summary>
        /// The service detects that the quest is not currently active.
        /// </summary>
        QuestNotStarted = 6,
    }
}
#endif
