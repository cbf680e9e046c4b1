/*
 * Holds the app's user-facing text as public static fields, each filled by passing a string key to
 * I18nMgr.Localized when the class is first used. The static initializer resolves the fields in
 * declaration order. Callers only read them, and nothing here looks a key up again. A field
 * therefore keeps the text returned at that moment unless some code assigns it a new value. Every
 * field uses a key spelled the same as its own name, except Title_ARPhotoStudio, which is a fixed
 * literal, and DELETE_BOOK_CANCEL, which reuses another field's key.
 */
using Mirenor.TalnoDex.I18n;

/// <summary>
/// Being static, the strings are shared across the process with no instance. The type initializer
/// runs once. If any Localized call throws during it, the runtime wraps that in a
/// TypeInitializationException, and every later access to any member of this class fails the same
/// way.
/// </summary>
public static class LocalLanguage
{
	/// <summary>
	/// Static field initializers run top to bottom, so this is the first Localized call made when
	/// the class is touched. Reading any single field triggers every lookup below, not only its
	/// own, so the cost of all the lookups is paid on first access.
	/// </summary>
	public static string NO_NETWORK_INFO = I18nMgr.Localized("NO_NETWORK_INFO");
	public static string NETWORK_ERROR_INFO = I18nMgr.Localized("NETWORK_ERROR_INFO");
	public static string NETWORK_TIME_OUT = I18nMgr.Localized("NETWORK_TIME_OUT");
	public static string LOAD_OVERDUE = I18nMgr.Localized("LOAD_OVERDUE");
	public static string REGISTER_PASSPORT_SUCCESS = I18nMgr.Localized("REGISTER_PASSPORT_SUCCESS");
	public static string GET_PRODUCTS_LIST_FAILED = I18nMgr.Localized("GET_PRODUCTS_LIST_FAILED");
	public static string NEED_LOGIN_ACCOUNT_TIP = I18nMgr.Localized("NEED_LOGIN_ACCOUNT_TIP");
	/// <summary>
	/// Resolved like the rest at type initialization, so any placeholders in the looked-up text are
	/// left for the caller to fill in when it uses the string.
	/// </summary>
	public static string DOWNLOAD_NUM = I18nMgr.Localized("DOWNLOAD_NUM");
	public static string BAD_GATEWAY = I18nMgr.Localized("BAD_GATEWAY");
	public static string DOWNLOAD_IN_CARRIER_MODE_TIPS = I18nMgr.Localized("DOWNLOAD_IN_CARRIER_MODE_TIPS");
	public static string WAITING_OTHER_DOWNLOAD_TASK = I18nMgr.Localized("WAITING_OTHER_DOWNLOAD_TASK");
	public static string LOCAL_MUSIC_INFO_ERROR = I18nMgr.Localized("LOCAL_MUSIC_INFO_ERROR");
	public static string UNREACHABLE_NETWORK = I18nMgr.Localized("UNREACHABLE_NETWORK");
	public static string WAITING_OTHER_FILE_DOWNLOAD = I18nMgr.Localized("WAITING_OTHER_FILE_DOWNLOAD");
	public static string DOWNLOADING = I18nMgr.Localized("DOWNLOADING");
	/// <summary>
	/// From here through USER_CANCEL_PAY the keys are named for orders, payment, receipts and
	/// restoring purchases. Each is a separate lookup, so a key absent from the table affects only
	/// its own field, and that field gets whatever Localized returns for an unknown key.
	/// </summary>
	public static string PAY_FAILED_INFO = I18nMgr.Localized("PAY_FAILED_INFO");
	public static string CREATE_ORDER_FAILED = I18nMgr.Localized("CREATE_ORDER_FAILED");
	public static string WAITING_PRODUCT = I18nMgr.Localized("WAITING_PRODUCT");
	public static string REQUEST_DOWN_URL_FAILED = I18nMgr.Localized("REQUEST_DOWN_URL_FAILED");
	public static string PRODUCT_RESTORE_FAILED = I18nMgr.Localized("PRODUCT_RESTORE_FAILED");
	public static string RESTORE_CONFIRM_TIPS = I18nMgr.Localized("RESTORE_CONFIRM_TIPS");
	public static string RESTORING_PRODUCT_TIPS = I18nMgr.Localized("RESTORING_PRODUCT_TIPS");
	public static string RESTORED_PRODUCT_SUCCESS = I18nMgr.Localized("RESTORED_PRODUCT_SUCCESS");
	/// <summary>
	/// Two parallel keys differing only in the server named, kept as separate fields so their texts
	/// can be changed independently.
	/// </summary>
	public static string WAITING_APPSTORE_SERVER_RESPONSE = I18nMgr.Localized("WAITING_APPSTORE_SERVER_RESPONSE");
	public static string WAITING_MIRENOR_SERVER_RESPONSE = I18nMgr.Localized("WAITING_MIRENOR_SERVER_RESPONSE");
	public static string RESTORED_SUCCESS_BUT_REFRESHFAILED = I18nMgr.Localized("RESTORED_SUCCESS_BUT_REFRESHFAILED");
	public static string RECEIPT_VERIFY = I18nMgr.Localized("RECEIPT_VERIFY");
	public static string RECEIPT_VERIFY_FAILED = I18nMgr.Localized("RECEIPT_VERIFY_FAILED");
	public static string RESTORE_ORDER_FAILED = I18nMgr.Localized("RESTORE_ORDER_FAILED");
	public static string CANCEL_PRODUCT = I18nMgr.Localized("CANCEL_PRODUCT");
	public static string CONFIRM_CONNECT_NETWORK = I18nMgr.Localized("CONFIRM_CONNECT_NETWORK");
	public static string CREATE_ORDER = I18nMgr.Localized("CREATE_ORDER");
	public static string GET_PRODUCTS_INFO = I18nMgr.Localized("GET_PRODUCTS_INFO");
	public static string BUY_PRODUCT_FAILED = I18nMgr.Localized("BUY_PRODUCT_FAILED");
	public static string BUY_PRODUCT_SUCCESS = I18nMgr.Localized("BUY_PRODUCT_SUCCESS");
	public static string REPEATE_REQUEST_PAY = I18nMgr.Localized("REPEATE_REQUEST_PAY");
	public static string PAY_RESULT_UNKONW = I18nMgr.Localized("PAY_RESULT_UNKONW");
	public static string NET_WORK_ERROR = I18nMgr.Localized("NET_WORK_ERROR");
	/// <summary>
	/// Fetched through the localization table rather than written here, so the currency sign shown
	/// is whatever text the table holds for this key when the class initializes.
	/// </summary>
	public static string MONEY_SYMBOL = I18nMgr.Localized("MONEY_SYMBOL");
	public static string GET_VERIFY_DATA_FAILED = I18nMgr.Localized("GET_VERIFY_DATA_FAILED");
	public static string USER_CANCEL_PAY = I18nMgr.Localized("USER_CANCEL_PAY");
	/// <summary>
	/// The QR code keys that follow mix all-caps and mixed-case spellings. Because each key matches
	/// its field name, the exact casing of the field is also the key that must exist in the table.
	/// </summary>
	public static string QRCODE_VERIFY_DEVICE_LIMIT = I18nMgr.Localized("QRCODE_VERIFY_DEVICE_LIMIT");
	public static string BIND_QRCODE_INFO = I18nMgr.Localized("BIND_QRCODE_INFO");
	public static string QRCODE_VERIFICATION_INFO = I18nMgr.Localized("QRCODE_VERIFICATION_INFO");
	public static string NO_VERIFICATION_QRCODE = I18nMgr.Localized("NO_VERIFICATION_QRCODE");
	public static string QRCodeVerifySuccess = I18nMgr.Localized("QRCodeVerifySuccess");
	public static string VERIFICATION_REMAIN = I18nMgr.Localized("VERIFICATION_REMAIN");
	public static string QRCODE_FREE_GOODS_TIPS = I18nMgr.Localized("QRCODE_FREE_GOODS_TIPS");
	public static string CancelProductOrderSuccess = I18nMgr.Localized("CancelProductOrderSuccess");
	public static string CancelProductOrderFailed = I18nMgr.Localized("CancelProductOrderFailed");
	public static string DownLoadMusicsCompleted = I18nMgr.Localized("DownLoadMusicsCompleted");
	public static string NOT_YET_BIND_QRCODE_TIPS = I18nMgr.Localized("NOT_YET_BIND_QRCODE_TIPS");
	public static string NORMAL_ERROR = I18nMgr.Localized("NORMAL_ERROR");
	/// <summary>
	/// A separate key from SHARE_NOT_INSTALL_WECHAT below. The two fields may carry different text,
	/// and changing one does not change the other.
	/// </summary>
	public static string NOT_INSTALL_WECHAT = I18nMgr.Localized("NOT_INSTALL_WECHAT");
	public static string REMAIN_BIND_DEVICE_NUM = I18nMgr.Localized("REMAIN_BIND_DEVICE_NUM");
	public static string REMAIN_BIND_DEVICE_NUM_BRIEF = I18nMgr.Localized("REMAIN_BIND_DEVICE_NUM_BRIEF");
	public static string SHARE_NOT_INSTALL_QQ = I18nMgr.Localized("SHARE_NOT_INSTALL_QQ");
	public static string SHARE_NOT_INSTALL_QZone = I18nMgr.Localized("SHARE_NOT_INSTALL_QZone");
	public static string SHARE_NOT_INSTALL_WECHAT = I18nMgr.Localized("SHARE_NOT_INSTALL_WECHAT");
	public static string SHARE_NOT_INSTALL_SINAWEIBO = I18nMgr.Localized("SHARE_NOT_INSTALL_SINAWEIBO");
	/// <summary>
	/// Sharing outcome texts are three separate fields: success, cancel and failure. A caller must
	/// choose among them itself, since nothing here maps a result to a string.
	/// </summary>
	public static string SHARE_SUCCESS = I18nMgr.Localized("SHARE_SUCCESS");
	public static string SHARE_CANCEL = I18nMgr.Localized("SHARE_CANCEL");
	public static string SHARE_FAILURE = I18nMgr.Localized("SHARE_FAILURE");
	public static string SHARE_TITLE = I18nMgr.Localized("SHARE_TITLE");
	public static string SHARE_CONTENT = I18nMgr.Localized("SHARE_CONTENT");
	public static string SAVE_PHOTO_NAME = I18nMgr.Localized("SAVE_PHOTO_NAME");
	public static string SAVE_PHOTO_SUCCESS = I18nMgr.Localized("SAVE_PHOTO_SUCCESS");
	public static string REMOVE_IMAGE = I18nMgr.Localized("REMOVE_IMAGE");
	public static string SAVE_PHOTO_FAILURE = I18nMgr.Localized("SAVE_PHOTO_FAILURE");
	/// <summary>
	/// The permission keys come as two button labels (go to settings, cancel) plus one message per
	/// permission named. A prompt for a new permission needs its own field and key.
	/// </summary>
	public static string PERMISSION_SET_GO = I18nMgr.Localized("PERMISSION_SET_GO");
	public static string PERMISSION_CANCEL = I18nMgr.Localized("PERMISSION_CANCEL");
	public static string PERMISSION_CAMERA = I18nMgr.Localized("PERMISSION_CAMERA");
	public static string PERMISSION_PHOTO = I18nMgr.Localized("PERMISSION_PHOTO");
	public static string PERMISSION_MICROPHONE = I18nMgr.Localized("PERMISSION_MICROPHONE");
	public static string CAMERA_OPEN_ERROR = I18nMgr.Localized("CAMERA_OPEN_ERROR");
	public static string VUFORIA_INIT_ERROR = I18nMgr.Localized("VUFORIA_INIT_ERROR");
	public static string NOT_ENOUGHT_SPACE = I18nMgr.Localized("NOT_ENOUGHT_SPACE");
	/// <summary>
	/// From here through UPLOADING_CARD the keys are paired title and content strings used in card
	/// dialogs. Each half is looked up on its own, so a dialog reads two fields.
	/// </summary>
	public static string DELETE_UV_CARD_TITLE = I18nMgr.Localized("DELETE_UV_CARD_TITLE");
	public static string DELETE_UV_CARD_CONTENT = I18nMgr.Localized("DELETE_UV_CARD_CONTENT");
	public static string UPLOADED_CARD = I18nMgr.Localized("UPLOADED_CARD");
	public static string UPLOAD_CARD = I18nMgr.Localized("UPLOAD_CARD");
	public static string REPORT_CARD = I18nMgr.Localized("REPORT_CARD");
	public static string GET_UV_CARD_INFO = I18nMgr.Localized("GET_UV_CARD_INFO");
	public static string REPORT_CARD_TIPS = I18nMgr.Localized("REPORT_CARD_TIPS");
	public static string REPORT_CARD_TITLE = I18nMgr.Localized("REPORT_CARD_TITLE");
	public static string REPORT_CARD_CONTENT = I18nMgr.Localized("REPORT_CARD_CONTENT");
	public static string USED_SUCCESS_TITLE = I18nMgr.Localized("USED_SUCCESS_TITLE");
	public static string USED_SUCCESS_CONTENT = I18nMgr.Localized("USED_SUCCESS_CONTENT");
	public static string UPLOAD_SUCCESS_TITLE = I18nMgr.Localized("UPLOAD_SUCCESS_TITLE");
	public static string UPLOAD_SUCCESS_CONTENT = I18nMgr.Localized("UPLOAD_SUCCESS_CONTENT");
	public static string UPLOADING_CARD = I18nMgr.Localized("UPLOADING_CARD");
	/// <summary>
	/// Mixed-case names continue here. A rename of a field in this file must be matched by the same
	/// rename of its key string, or the field will still be looked up under the old key.
	/// </summary>
	public static string Title_AccoutPage = I18nMgr.Localized("Title_AccoutPage");
	public static string Title_ScoreInfo = I18nMgr.Localized("Title_ScoreInfo");
	public static string Title_AboutPage = I18nMgr.Localized("Title_AboutPage");
	public static string Title_Usage = I18nMgr.Localized("Title_Usage");
	public static string Title_Version = I18nMgr.Localized("Title_Version");
	public static string STORY_BOARD_TITLE = I18nMgr.Localized("STORY_BOARD_TITLE");
	public static string Title_Msg = I18nMgr.Localized("Title_Msg");
	/// <summary>
	/// A fixed literal, not passed to Localized, so this title stays the same text whatever
	/// language the other fields resolve to. It is still a public mutable field and can be
	/// reassigned like the others.
	/// </summary>
	public static string Title_ARPhotoStudio = "AR照相馆";
	public static string AR_INTERACTION_FINISH = I18nMgr.Localized("AR_INTERACTION_FINISH");
	public static string RESOUSE_LOAD_ERROR = I18nMgr.Localized("RESOUSE_LOAD_ERROR");
	public static string CONFIRM_BTN_TXT = I18nMgr.Localized("CONFIRM_BTN_TXT");
	public static string CANCEL_BTN_TXT = I18nMgr.Localized("CANCEL_BTN_TXT");
	/// <summary>
	/// Each dialog here uses a set of four keys: Title, Content, Confirm and Cancel. The four are
	/// independent lookups, so a dialog reads four fields, and a missing key blanks only its own
	/// part.
	/// </summary>
	public static string Comment_Panel_Title = I18nMgr.Localized("Comment_Panel_Title");
	public static string Comment_Panel_Content = I18nMgr.Localized("Comment_Panel_Content");
	public static string Comment_Panel_Confirm = I18nMgr.Localized("Comment_Panel_Confirm");
	public static string Comment_Panel_Cancel = I18nMgr.Localized("Comment_Panel_Cancel");
	public static string ActiveBookTitle = I18nMgr.Localized("ActiveBookTitle");
	public static string ActiveBookContent = I18nMgr.Localized("ActiveBookContent");
	public static string ActiveBookConfirm = I18nMgr.Localized("ActiveBookConfirm");
	public static string ActiveBookCancel = I18nMgr.Localized("ActiveBookCancel");
	public static string Download_Panel_Title = I18nMgr.Localized("Download_Panel_Title");
	public static string Download_Panel_Content = I18nMgr.Localized("Download_Panel_Content");
	public static string Download_Panel_Confirm = I18nMgr.Localized("Download_Panel_Confirm");
	public static string Download_Panel_Cancel = I18nMgr.Localized("Download_Panel_Cancel");
	/// <summary>
	/// Carrier network tips come as a title, a content string and a third text keyed for the AR
	/// book case, each resolved separately.
	/// </summary>
	public static string CARRIR_NETWORK_TIPS_TITLE = I18nMgr.Localized("CARRIR_NETWORK_TIPS_TITLE");
	public static string CARRIR_NETWORK_TIPS_CONTENT = I18nMgr.Localized("CARRIR_NETWORK_TIPS_CONTENT");
	public static string CARRIR_NETWORK_TIPS_ARBOOK = I18nMgr.Localized("CARRIR_NETWORK_TIPS_ARBOOK");
	public static string DownloadInProgress = I18nMgr.Localized("DownloadInProgress");
	public static string DELETE_BOOK_TITLE = I18nMgr.Localized("DELETE_BOOK_TITLE");
	public static string DELETE_BOOK_CONTENT = I18nMgr.Localized("DELETE_BOOK_CONTENT");
	public static string DELETE_BOOK_CONFIRM = I18nMgr.Localized("DELETE_BOOK_CONFIRM");
	/// <summary>
	/// Looked up with the Download_Panel_Cancel key, so this field holds the same text as
	/// Download_Panel_Cancel. Any DELETE_BOOK_CANCEL entry in the table is never read by this line.
	/// </summary>
	public static string DELETE_BOOK_CANCEL = I18nMgr.Localized("Download_Panel_Cancel");
	public static string LoadingTip_Download = I18nMgr.Localized("LoadingTip_Download");
	public static string LoadingTip_Load = I18nMgr.Localized("LoadingTip_Load");
	public static string TRY_LISTENER = I18nMgr.Localized("TRY_LISTENER");
	public static string LOGOUT_TIPS = I18nMgr.Localized("LOGOUT_TIPS");
	public static string Score = I18nMgr.Localized("Score");
	public static string GYRO_TIPS_TITLE = I18nMgr.Localized("GYRO_TIPS_TITLE");
	public static string GYRO_TIPS_CONTENT = I18nMgr.Localized("GYRO_TIPS_CONTENT");
	/// <summary>
	/// From here through INPUT_PASSPORT_NOT_MATCH the keys are named for sign-in, registration,
	/// input checks and server replies. Each is still a plain lookup with no mapping from a code to
	/// a message, so callers pick the field directly.
	/// </summary>
	public static string GET_VERIFY_CODE = I18nMgr.Localized("GET_VERIFY_CODE");
	public static string PHONE_NUMBER_FORMAT_ERROR = I18nMgr.Localized("PHONE_NUMBER_FORMAT_ERROR");
	public static string PHONE_NUMBER_REGISTED = I18nMgr.Localized("PHONE_NUMBER_REGISTED");
	public static string EXISTED_USER = I18nMgr.Localized("EXISTED_USER");
	public static string NOT_EXIST_USER = I18nMgr.Localized("NOT_EXIST_USER");
	public static string PASSWD_ERROR = I18nMgr.Localized("PASSWD_ERROR");
	public static string PASSWD_NOT_SAME = I18nMgr.Localized("PASSWD_NOT_SAME");
	public static string WRONG_VERIFY_CODE = I18nMgr.Localized("WRONG_VERIFY_CODE");
	public static string PHONE_EMPTY = I18nMgr.Localized("PHONE_EMPTY");
	public static string PHONE_NUMBER_WRONG = I18nMgr.Localized("PHONE_NUMBER_WRONG");
	public static string EMAIL_WRONG = I18nMgr.Localized("EMAIL_WRONG");
	public static string PASSWORD_TOOLONG_OR_TOOSHORT = I18nMgr.Localized("PASSWORD_TOOLONG_OR_TOOSHORT");
	public static string HANDLE_FAILED = I18nMgr.Localized("HANDLE_FAILED");
	public static string NICK_NAME_EXIST = I18nMgr.Localized("NICK_NAME_EXIST");
	public static string ILLEGAL_NICK_NAME = I18nMgr.Localized("ILLEGAL_NICK_NAME");
	/// <summary>
	/// Only the key name refers to three attempts. No count is kept here, so any limit lives in the
	/// caller and in the text the table returns.
	/// </summary>
	public static string LOGIN_ERROR_THREE_TIMES = I18nMgr.Localized("LOGIN_ERROR_THREE_TIMES");
	public static string LOGIN_SUCCESS = I18nMgr.Localized("LOGIN_SUCCESS");
	public static string VERIFY_INPUT_ERROR = I18nMgr.Localized("VERIFY_INPUT_ERROR");
	public static string PASSWORD_LENGTH_ERROR = I18nMgr.Localized("PASSWORD_LENGTH_ERROR");
	public static string DEBUG_VERIFY_TIP = I18nMgr.Localized("DEBUG_VERIFY_TIP");
	public static string ACCOUNT_OR_PASSWD_ERROR = I18nMgr.Localized("ACCOUNT_OR_PASSWD_ERROR");
	/// <summary>
	/// Server-side error texts follow. They are fetched once like the rest, so switching language
	/// after first use leaves these in the earlier language unless reassigned.
	/// </summary>
	public static string MSG_ADDRESS_ERROR = I18nMgr.Localized("MSG_ADDRESS_ERROR");
	public static string MSG_REQUEST_NUM_MAX_LIMIT = I18nMgr.Localized("MSG_REQUEST_NUM_MAX_LIMIT");
	public static string APP_ID_ERROR = I18nMgr.Localized("APP_ID_ERROR");
	public static string SIGN_ERROR = I18nMgr.Localized("SIGN_ERROR");
	public static string NO_ACCESS_RIGHT = I18nMgr.Localized("NO_ACCESS_RIGHT");
	public static string PHONE_NUMBER_ERROR = I18nMgr.Localized("PHONE_NUMBER_ERROR");
	public static string PASSWORD_CANT_EMPTY = I18nMgr.Localized("PASSWORD_CANT_EMPTY");
	public static string REGISTER_SUCCESS = I18nMgr.Localized("REGISTER_SUCCESS");
	public static string LOGIN_FAILED_UID_ERROR = I18nMgr.Localized("LOGIN_FAILED_UID_ERROR");
	public static string LOGIN_OVERDUE = I18nMgr.Localized("LOGIN_OVERDUE");
	public static string NETWORK_ERROR = I18nMgr.Localized("NETWORK_ERROR");
	public static string VISOTOR = I18nMgr.Localized("VISOTOR");
	public static string PROTOCOL_LINK_TEXT = I18nMgr.Localized("PROTOCOL_LINK_TEXT");
	public static string DOWNLOAD_FAILED = I18nMgr.Localized("DOWNLOAD_FAILED");
	public static string DOWNLOAD_URI_ERROR = I18nMgr.Localized("DOWNLOAD_URI_ERROR");
	public static string VERIFY_CODE_SEND = I18nMgr.Localized("VERIFY_CODE_SEND");
	public static string MODIFY_PWD_SUCCESS = I18nMgr.Localized("MODIFY_PWD_SUCCESS");
	public static string ARGUMENTS_ERROR = I18nMgr.Localized("ARGUMENTS_ERROR");
	public static string SOURCE_NOT_FOUND = I18nMgr.Localized("SOURCE_NOT_FOUND");
	public static string SOURCE_NOT_ENOUGHT = I18nMgr.Localized("SOURCE_NOT_ENOUGHT");
	public static string OPERATOR_NOT_CORRECT = I18nMgr.Localized("OPERATOR_NOT_CORRECT");
	public static string NO_PERMISSION = I18nMgr.Localized("NO_PERMISSION");
	public static string REPEATE_OPERATOR = I18nMgr.Localized("REPEATE_OPERATOR");
	public static string OPERATOR_FAILED = I18nMgr.Localized("OPERATOR_FAILED");
	public static string VERIFY_FAILED = I18nMgr.Localized("VERIFY_FAILED");
	public static string PAY_FAILED = I18nMgr.Localized("PAY_FAILED");
	public static string CREATE_PRODUCT_FAILED = I18nMgr.Localized("CREATE_PRODUCT_FAILED");
	public static string MAYBE_NET_LOST = I18nMgr.Localized("MAYBE_NET_LOST");
	public static string SERVER_DATA_ERROR = I18nMgr.Localized("SERVER_DATA_ERROR");
	public static string CHANNEL_ERROR = I18nMgr.Localized("CHANNEL_ERROR");
	public static string ADDRESS_ERROR = I18nMgr.Localized("ADDRESS_ERROR");
	public static string NOT_FOUND_SERVER = I18nMgr.Localized("NOT_FOUND_SERVER");
	public static string INPUT_PASSPORT_NOT_MATCH = I18nMgr.Localized("INPUT_PASSPORT_NOT_MATCH");
	public static string VedioRecord_Saved = I18nMgr.Localized("VedioRecord_Saved");
	public static string MAX_RECORDING_MIN_LENGTH = I18nMgr.Localized("MAX_RECORDING_MIN_LENGTH");
	/// <summary>
	/// Tutorial steps are numbered separate keys, four for the AR set and three for the Creation
	/// set. Adding a step means adding a field and its key, since nothing here iterates a numbered
	/// series.
	/// </summary>
	public static string PhotoStudioTutorialTitle_AR = I18nMgr.Localized("PhotoStudioTutorialTitle_AR");
	public static string PhotoStudioTutorialContent1_AR = I18nMgr.Localized("PhotoStudioTutorialContent1_AR");
	public static string PhotoStudioTutorialContent2_AR = I18nMgr.Localized("PhotoStudioTutorialContent2_AR");
	public static string PhotoStudioTutorialContent3_AR = I18nMgr.Localized("PhotoStudioTutorialContent3_AR");
	public static string PhotoStudioTutorialContent4_AR = I18nMgr.Localized("PhotoStudioTutorialContent4_AR");
	public static string PhotoStudioTutorialTitle_Creation = I18nMgr.Localized("PhotoStudioTutorialTitle_Creation");
	public static string PhotoStudioTutorialContent1_Creation = I18nMgr.Localized("PhotoStudioTutorialContent1_Creation");
	public static string PhotoStudioTutorialContent2_Creation = I18nMgr.Localized("PhotoStudioTutorialContent2_Creation");
	public static string PhotoStudioTutorialContent3_Creation = I18nMgr.Localized("PhotoStudioTutorialContent3_Creation");
	public static string GOT_COUPON_SUCCESS = I18nMgr.Localized("GOT_COUPON_SUCCESS");
	public static string SKIP = I18nMgr.Localized("SKIP");
	/// <summary>
	/// Last initializer in the class. Once it returns, every field above has been assigned and the
	/// type counts as initialized.
	/// </summary>
	public static string FOUCS_TARGET_CENTER_TIPS = I18nMgr.Localized("FOUCS_TARGET_CENTER_TIPS");
}
