/*
 * Declares integer-backed enums for room update status, snapshot conflict policy, quest and
 * milestone states, and toast placement, each member with an explicit value.
 */
namespace Prime31
{
	public enum GPGRoomUpdateStatus
	{
        STATUS_OK = 0,
        STATUS_INTERNAL_ERROR = 1,
	    STATUS_CLIENT_RECONNECT_REQUIRED = 2,
		STATUS_MULTIPLAYER_DISABLED = 6003,
        STATUS_REAL_TIME_CONNECTION_FAILED = 7000,
	    STATUS_IOS_DOESNT_HAVE_THIS = 666
	}

	public enum GPGSnapshotConflictPolicy
	{
		/// <summary>
		/// Numbering starts at 2, so this enum's default value, 0, matches no named member.
		/// </summary>
		LastKnownGood = 2,
		MostRecentlyModified = 3
	}

	public enum GPGQuestState
	{
		Upcoming = 0,
		Open = 1,
		Accepted = 2,
		Completed = 3,
		Expired = 4,
		Failed = 5
	}

	public enum GPGQuestMilestoneState
	{
		NotCompleted = 0,
		CompletedNotClaimed = 1,
		Claimed = 2
	}

	public enum GPGToastPlacement
	{
		Top = 0,
		Bottom = 1,
		Center = 2
	}	
}
