/// <summary>
/// Shared result constants that ReturnData inherits. The integers mark outcomes: 1 means success, 0
/// means failure or no error code, and 1 and 100 are specific error codes. The strings are short
/// ad-failure codes that ReturnData stores as ad_code. Each is a letter, and some have a number
/// added, to tell one failure case from another; an empty string means no ad error.
/// </summary>
public class ReturnDataConstant
{
    public const int SUCCESS = 1;
    public const int FAIL = 0;
    public const int NOT_ERROR_CODE = 0;
    public const int ERROR_CODE_UNHEARD = 1;
    public const int ERROR_CODE_NOT_GOOGLE = 100;
    public const string AD_ERROR_CODE_NULL = "";
    public const string AD_ERROR_CODE_INNER_PUSH_ERROR = "A";
    public const string AD_ERROR_CODE_SUPERSONIC_NEED_TOU_TIAO_IS_TAPTAP_NOT_CAN_SHOW = "B01";
    public const string AD_ERROR_CODE_SUPERSONIC_NEED_TOU_TIAO_NOT_IS_TAPTAP = "B02";
    public const string AD_ERROR_CODE_SUPERSONIC_NEED_TOU_TIAO_IS_IOS = "B11";
    public const string AD_ERROR_CODE_SUPERSONIC_NEED_TOU_TIAO_IS_IOS_AND_OTHER_NOT_PREPARE_TOO = "B12";
    public const string AD_ERROR_CODE_SUPERSONIC_NOT_TOU_TIAO_IS_YOMOB = "B13";
    public const string AD_ERROR_CODE_SUPERSONIC_NOT_TOU_TIAO_IS_IOS = "B14";
    public const string AD_ERROR_CODE_SUPERSONIC_NOT_TOU_TIAO_IS_IOS_AND_OTHER_NOT_PREPARE_TOO = "B15";
    public const string AD_ERROR_CODE_SUPERSONIC_NOT_TOU_TIAO_IS_ANDROID = "B20";
    public const string AD_EROR_CODE_INSERT_SCREEN_ERROR = "C";
    public const string AD_EROR_CODE_JINSHAN_ERROR = "D";
    public const string AD_EROR_CODE_CHANNEL_ERROR = "E";
    public const string AD_ERROR_CODE_VIDEO_CHANNEL_LIST_ALL_NOT_CAN_SHOW = "F";
    public const string OPPO_YIYONGBAO_NOT_PREPARE = "Z1";
    public const string AD_ERROR_CODE_YOMOB_NOT_PREPARE = "Z2";
}
