/// <summary>
/// Named integer codes for camera capture, activity results, dialog outcomes, months, ad banners,
/// in-app results, achievements, leaderboards, connections, requests, logging, app state, quests
/// and real-time messages. Every member has an explicit value, so casting to or from int gives
/// these numbers and not declaration positions. Several enums start at 1 or skip numbers, so 0 or
/// an unlisted integer cast to them names no member.
/// </summary>
public enum AN_CameraCaptureType
{
	Thumbnail = 0,
	FullSizePhoto = 1
}

/// <summary>
/// RESULT_OK is -1 and RESULT_CANCELED is 0, the same values as Android's activity result
/// constants, so a raw result code can be cast straight to this enum.
/// </summary>
public enum AdroidActivityResultCodes
{
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}

public enum AndroidDialogResult
{
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5
}

/// <summary>
/// Months are zero-based, so a one-based month number such as 3 for March must be lowered by one
/// before casting, giving MARCH = 2.
/// </summary>
public enum AndroidMonth
{
	JANUARY = 0,
	FEBRUARY = 1,
	MARCH = 2,
	APRIL = 3,
	MAY = 4,
	JUNE = 5,
	JULY = 6,
	AUGUST = 7,
	SEPTEMBER = 8,
	OCTOBER = 9,
	NOVEMBER = 10,
	DECEMBER = 11
}

/// <summary>
/// Values start at 1, so default(GADBannerSize), which is 0, is not one of the listed sizes.
/// </summary>
public enum GADBannerSize
{
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}

public enum GADInAppResolution
{
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3
}

public enum GPAchievementState
{
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}

public enum GPAchievementType
{
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}

/// <summary>
/// Members are declared in reverse order of value, so sorting by value gives TODAY (0), WEEK (1),
/// ALL_TIME (2).
/// </summary>
public enum GPBoardTimeSpan
{
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}

public enum GPCollectionType
{
	GLOBAL = 0,
	FRIENDS = 1
}

public enum GPConnectionState
{
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3
}

/// <summary>
/// There is no member for 0, so an unset field of this type matches neither gift nor wish.
/// </summary>
public enum GPGameRequestType
{
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}

public enum GPLogLevel
{
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}

/// <summary>
/// The codes jump from 7 to 14 and then to the 2000-2003 range, so a cast of, for example, 8 yields
/// an unnamed value.
/// </summary>
public enum GP_AppStateStatusCodes
{
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	STATUS_DEVELOPER_ERROR = 7,
	STATUS_INTERRUPTED = 14,
	STATUS_TIMEOUT = 15,
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}

public enum GP_GamesActivityResultCodes
{
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
	RESULT_RECONNECT_REQUIRED = 10001,
	RESULT_SIGN_IN_FAILED = 10002,
	RESULT_LICENSE_FAILED = 10003,
	RESULT_APP_MISCONFIGURED = 10004,
	RESULT_LEFT_ROOM = 10005,
	RESULT_NETWORK_FAILURE = 10006,
	RESULT_SEND_REQUEST_FAILED = 10007,
	RESULT_INVALID_ROOM = 10008
}

public enum GP_QuestSortOrder
{
	SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
	SORT_ORDER_ENDING_SOON_FIRST = 1
}

/// <summary>
/// State values 1-6 line up one-to-one with the first six GP_QuestsSelect values.
/// </summary>
public enum GP_QuestState
{
	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6
}

public enum GP_QuestsSelect
{
	SELECT_UPCOMING = 1,
	SELECT_OPEN = 2,
	SELECT_ACCEPTED = 3,
	SELECT_COMPLETED = 4,
	SELECT_EXPIRED = 5,
	SELECT_FAILED = 6,
	/// <summary>
	/// These two selectors sit outside the 1-6 range shared with GP_QuestState, so they have no
	/// matching quest state.
	/// </summary>
	SELECT_COMPLETED_UNCLAIMED = 101,
	SELECT_ENDING_SOON = 102
}

/// <summary>
/// GP_RTM_MessageType and GP_RTM_PackageType use the same 0 and 1, so a cast through int converts
/// one to the other.
/// </summary>
public enum GP_RTM_MessageType
{
	Reliable = 0,
	Unreliable = 1
}

public enum GP_RTM_PackageType
{
	RELIABLE = 0,
	UNRELIABLE = 1
}

public enum GP_RTM_ParticipantStatus
{
	STATUS_NOT_INVITED_YET = 0,
	STATUS_INVITED = 1,
	STATUS_JOINED = 2,
	STATUS_DECLINED = 3,
	STATUS_LEFT = 4,
	STATUS_FINISHED = 5,
	STATUS_UNRESPONSIVE = 6
}
