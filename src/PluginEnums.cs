/*
 * Declares the integer-backed enums and one interface used by the plugin's Android, Google Play,
 * iOS, ad, in-app and OneSignal code, grouped by region. Most members have explicit values, so a
 * number from native code can be cast straight to the enum. Enums without explicit values number
 * their members from 0 in declaration order. Nothing here holds state or logic.
 */
using UnityEngine;
/// <summary>
/// With no explicit values, Thumbnail is 0 and FullSizePhoto is 1, so reordering the members
/// changes the numbers they map to.
/// </summary>
public enum AN_CameraCaptureType: int {
	Thumbnail,
	FullSizePhoto
};
public enum AN_SoomlaSocialProvider: int  {
	/// <summary>
	/// Values start at 1, so default(AN_SoomlaSocialProvider), which is 0, matches no named member.
	/// </summary>
	FACEBOOK = 1,
	TWITTER = 2,
	GOOGLE = 3,
	INSTAGRAM = 4
};
public enum AN_SoomlaEventType: int  {
	SOOMLA_EVENT_STARTED = 1,
	SOOMLA_EVENT_FINISHED =2,
	SOOMLA_EVENT_CNACELED = 3,
	SOOMLA_EVENT_FAILED = 4
};
#region GP
public enum GooglePurchaseState: int  {
	PURCHASED = 0,
	CANCELED = 1,
	REFUNDED   = 2
};
public enum GP_GamesActivityResultCodes: int  {
	/// <summary>
	/// RESULT_OK is -1 and RESULT_CANCELED is 0, so success must be tested against the member, not
	/// by checking for a non-zero or non-negative code.
	/// </summary>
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
	RESULT_INVALID_ROOM	= 10008
};

public enum GP_AppStateStatusCodes: int  {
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
	/// <summary>
	/// The write and key statuses jump to 2000 and up, leaving gaps; casting an unlisted number
	/// gives an unnamed value rather than an error.
	/// </summary>
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
};

public enum GPGameRequestType: int  {
	TYPE_GIFT 	= 1,
	TYPE_WISH   = 2
};

public enum GPLogLevel: int  {
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
};

public enum GPAchievementType: int  {
	TYPE_STANDARD 		= 0,
	TYPE_INCREMENTAL 	= 1
};

public enum GPAchievementState: int  {
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
};

public enum GPBoardTimeSpan: int  {
	/// <summary>
	/// Members are listed from ALL_TIME down but numbered from TODAY = 0 up, so numeric order is
	/// TODAY, WEEK, ALL_TIME.
	/// </summary>
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
};

public enum GPCollectionType:  int {
	GLOBAL = 0,
	FRIENDS = 1
};

public enum GoogleGender: int  {
	Unknown = 0,
	Male 	= 1,
	Female  = 2
};

public enum GPConnectionState : int{
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING   = 2,
	STATE_CONNECTED    = 3
};

#region GP_RTM

public enum GP_RTM_ParticipantStatus: int  {
	STATUS_NOT_INVITED_YET = 0,
	STATUS_INVITED = 1,
	STATUS_JOINED = 2,
	STATUS_DECLINED = 3,
	STATUS_LEFT = 4,
	STATUS_FINISHED = 5,
	STATUS_UNRESPONSIVE = 6
};

public enum GP_RTM_RoomStatus: int {
	/// <summary>
	/// ROOM_VARIANT_DEFAULT is -1, below the room statuses, which run from 0 to 3.
	/// </summary>
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING = 2,
	ROOM_STATUS_ACTIVE = 3
};

/// <summary>
/// GP_RTM_MessageType and GP_RTM_PackageType use the same values, so one converts to the other by
/// casting through int, e.g. Reliable and RELIABLE are both 0.
/// </summary>
public enum GP_RTM_MessageType: int  {
	Reliable = 0,
	Unreliable = 1
};
public enum GP_RTM_PackageType: int  {
	RELIABLE = 0,
	UNRELIABLE = 1
};

#endregion

#region GP_TBM
public enum GP_TBM_MatchStatus: int{
	MATCH_STATUS_AUTO_MATCHING = 0,
	MATCH_STATUS_ACTIVE = 1,
	MATCH_STATUS_COMPLETE = 2,
	MATCH_STATUS_EXPIRED = 3,
	MATCH_STATUS_CANCELED = 4
};


public enum GP_TBM_MatchTurnStatus: int{
	MATCH_TURN_STATUS_INVITED = 0,
	MATCH_TURN_STATUS_MY_TURN = 1,
	MATCH_TURN_STATUS_THEIR_TURN = 2,
	MATCH_TURN_STATUS_COMPLETE = 3
};

public enum GP_TBM_MatchesSortOrder: int {
	SORT_ORDER_MOST_RECENT_FIRST = 0,
	SORT_ORDER_SOCIAL_AGGREGATION = 1
};
#endregion

#region GP_Quests

public enum GP_QuestState: int{
	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6
};

public enum GP_QuestSortOrder: int{
	SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
	SORT_ORDER_ENDING_SOON_FIRST = 1
};

#endregion

#region GP_Invitations

public enum GP_InvitationType: int{
	INVITATION_TYPE_REAL_TIME = 0, 
	INVITATION_TYPE_TURN_BASED = 1
};

#endregion
#endregion
#region IOS
/// <summary>
/// The implicit values 0 to 8 lay out a three-by-three grid row by row, so value = row * 3 +
/// column; LowerMiddle is 2 * 3 + 1 = 7.
/// </summary>
public enum ScreenPosition: int  {
	UpperLeft,
	UpperMiddle,
	UpperRight,
	Left,
	Middle,
	Right,
	LowerLeft,
	LowerMiddle,
	LowerRight
};
public enum FacebookProfileImageSize: int  {
	/// <summary>
	/// ToString returns these lowercase names exactly as written, e.g. "square".
	/// </summary>
	large,
	normal,
	small,
	square
};
public enum InstagramPostResult: int  {
	RESULT_OK = 0,
	NO_APPLICATION_INSTALLED = 1,
	USER_CANCELLED = 2,
	SYSTEM_VERSION_ERROR = 3,
	INTERNAL_EXCEPTION = 4
};
#endregion

#region AD
	/// <summary>
	/// Values start at 1, so 0 names no banner size.
	/// </summary>
	public enum GADBannerSize: int
	{
		BANNER = 1,
		SMART_BANNER = 2,
		FULL_BANNER = 3,
		LEADERBOARD = 4,
		MEDIUM_RECTANGLE = 5
	}
	public enum GADInAppResolution: int
	{
		RESOLUTION_SUCCESS = 0,
		RESOLUTION_FAILURE = 1,
		RESOLUTION_INVALID_PRODUCT = 2,
		RESOLUTION_CANCELLED = 3
	}
#endregion
#region Android Utils
public enum AndroidCameraImageFormat: int  {
	JPG,
	PNG
};
public enum AndroidDialogResult: int  {
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5
};
#endregion
#region Google Analytics
public enum AN_Bool: int  {
	/// <summary>
	/// Yes is 0 and No is 1, the reverse of the usual false 0, true 1 pairing, so the value must
	/// not be built by treating a flag as a number.
	/// </summary>
	Yes = 0,
	No = 1
};

#endregion
#region Android  
public enum AdroidActivityResultCodes: int  {
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
};
public enum AN_LicenseRequestResult: int  {
	RESULT_LICENSED = 0,
	RESULT_RETRY = 1,
	RESULT_NOT_LICENSED	= 2,
	ERROR_CHECK_IN_PROGRESS = 3,
	ERROR_INVALID_PACKAGE_NAME = 4,
	ERROR_INVALID_PUBLIC_KEY = 5,
	ERROR_MISSING_PERMISSION = 6,
	ERROR_NON_MATCHING_UID = 7,
	ERROR_NOT_MARKET_MANAGED = 8,
	ERROR_UNKNOWN = 9
};
public enum AN_PlusBtnAnnotation: int  {
	ANNOTATION_NONE	= 0,
	ANNOTATION_BUBBLE = 1,
	ANNOTATION_INLINE = 2
};

public enum AN_PlusBtnSize: int  {
	SIZE_SMALL = 0,
	SIZE_MEDIUM = 1,
	SIZE_TALL = 2,
	SIZE_STANDARD = 3
};
#endregion
#region IN-APPS

public enum AN_InAppType: int  {
	Consumable = 0,
	NonConsumable   = 1,
	Subscription    = 2
};
public enum FBAppRequestActionType: int  {
	Send = 0,
	AskFor = 1,
	Turn = 2,
	Undefined = 3
};


public enum FBAppRequestState: int  {
	Pending = 0,
	Deleted = 1
};
#endregion
#region One SIGNAL
/// <summary>
/// Every method returns void, so GetTags and IdsAvailable cannot hand data back through a return
/// value; an implementation supplies the platform calls behind each operation.
/// </summary>
public interface OneSignalPlatform {

	void SetLogLevel(OneSignal.LOG_LEVEL logLevel, OneSignal.LOG_LEVEL visualLevel);
	void RegisterForPushNotifications();
	void SendTag(string tagName, string tagValue);
	void SendTags(System.Collections.Generic.IDictionary<string, string> tags);
	void GetTags();
	void DeleteTag(string key);
	void DeleteTags(System.Collections.Generic.IList<string> keys);
	void OnApplicationPause(bool paused);
	void IdsAvailable();
	void FireNotificationReceivedEvent(string jsonString, OneSignal.NotificationReceived notificationReceived);
}
#endregion

#region Native Dialogs
namespace NativeDialogModes
{
	/// <summary>
	/// The only type here inside a namespace, so code elsewhere names it NativeDialogModes.eModes;
	/// WEBVIEW_DIALOG_MODE is 0.
	/// </summary>
	public enum eModes: int  {
		WEBVIEW_DIALOG_MODE,
		FAST_APP_SWITCH_SHARE_DIALOG
	};
}
#endregion
