/*
 * Holds logging and test switches read elsewhere, plus two methods that send analytics events. The
 * const flags are fixed at build time and their values are copied into the code that reads them,
 * so a change needs a rebuild. The static flags can be flipped while the game runs.
 */
using UnityEngine;

public class GzLog  {

    
    public const bool LOG_SELECT_HERO = false;
    public const bool LOG_BABY = false;
    public const bool LOG_ACTIVE_SCORE_DATA = false;
    public const bool LOG_EGG = false;
    public const bool LOG_PET_PROTOCOL = false;
    public const bool LOG_RELIVE = false;
    public const bool AD_ERROR_LOG = false;
    /// <summary>
    /// LUA_LOG is the only flag set on; every other const and static flag here starts false.
    /// </summary>
    public const bool LUA_LOG = true;
    
     public const bool LOG_CREATE_ROLE_BUFF = false;



    public const bool LOG_NOTICE = false;
   /// <summary>
   /// BOSS战log
   /// </summary>
    public const bool BATTLE_BOSS_LOGOC = false;
   /// <summary>
   /// 少年战士活动log
   /// </summary>
    public const bool LOG_ACTIVE_NEW_PLAYER = false;
   /// <summary>
   /// 服装数据记录活动
   /// </summary>
    public const bool LOG_ACTIVE_SCORE = false;

   /// <summary>
   /// 道具相关的
   /// </summary>
    public const bool LOG_PROP = false;
  public  const  bool LOG_BATTLE_GAME_CREATE_HERO = false;

  public const bool LOG_BATTLE_ATTACK = false;

  
    /// <summary>
    /// Static rather than const, so other code or a debugger can switch it at runtime without
    /// rebuilding.
    /// </summary>
    public static bool TEST_BATTLE_CREATE_ROLE = false;
    /// <summary>
    /// 测试自再的id显示为player
    /// </summary>
    public static bool TEST_BATTLE_CREATE_ROLE_OF_SELF = false;

   
    public static bool TEST_BATTLE_CREATE_ROLE_OF_OTHER = false;

    /// <summary>
    /// Consts are copied into the code that reads them, so a change takes effect only after that
    /// code is rebuilt.
    /// </summary>
    public const bool DEBUG_NET = false;
    public const bool LOG_BATTLE_NET = false;

    public const bool LOG_SKILL_INIT = false;
    public const bool LOG_SKILL = false;
   public const bool LOG_SKILL_MARK= false;
    public const bool TEST_BATTLE_PRINT = false;
    public const bool TEST_BATTLE_KILL_PRINT = false;
    public const bool LOG_HALF_WEAPON = false;
    public const bool LOG_BATTLE_ROLE_DIE_LOGIC = false;
    public const bool LOG_BATTLE_AREA = false;
    public const bool LOG_BATTLE_CREATE_ARROW = false;



    public const bool LOG_WEAPON_DAMAGE = false;

    public const bool LOG_GZ_NET_DATA_MANAGE = false;
    public const bool LOG_SOCKET_LOGIC_m_bIsConnectSocket = false;
    public const bool LOG_GZ_NET_PROTOCOL_LEN = false;
    public const bool LOG_SOCKET = false;
    public const bool LOG_PROTOCOL = false;

    /// <summary>
    /// Separate switches for single protocols let one message type be traced without turning on
    /// LOG_PROTOCOL for all of them.
    /// </summary>
    public const bool LOG_PROTOCOL_OF_22 = false;
    public const bool LOG_PROTOCOL_63 = false;
    public const bool LOG_PROTOCOL_63_FULL_MESSAGE = false;

    public const bool LOG_JOY = false;
    public const bool LOG_LIGHT_SABER_UPDATE = false;
    public const bool LOG_BATTLE_SKIN = false;
    public const bool LOG_NEW_SKIN_EDITION = false;

    public const bool LOG_CONFIG = false;

    public const bool LOG_CDN = false;
    public const bool LOG_PLAYER_PREFS = false;

    public const bool DEBUG_5V5 = false;
    public const bool LOG_UI_OPEN = false;
    public const bool LOG_5V5 = false;
    public const bool LOG_INFOC = false;
    public const bool LOG_DEFALT = false;
    public const bool LOG_GAME_OVER = false;

    public const bool LOG_EXCEPTION = false;
    public const bool LOG_UMENG = false;

    public const bool LOG_EMAIL = false;

    public const bool LOG_NIAN_SHOU = false;

    public const bool LOG_OF_COIN = false;

    /// <summary>
    /// Static, so this analytics switch can be changed at runtime, unlike its const neighbours.
    /// </summary>
    public static bool LOG_TALKING_DATA = false;



    public const bool TEST_INSTANCE_PRINT = false;

    public const bool PLAYER_BUFFER_LOG = false;

    public const bool AD_TOUTIAO_LOG = false;

    public const bool AD_STRATEGY_LOG = false;

    

    public const bool AD_PROCESS_LOG = false;

    /// <summary>
    /// AD_LOG and AD_CHECK_LOG are static and can be toggled at runtime; the other AD_ flags above
    /// are const and fixed at build.
    /// </summary>
    public static bool AD_LOG = false;
    public static bool AD_CHECK_LOG = false;


    public const bool LOG_FOUCE_OPEN_PANEL = false;

    public const bool BUG_STUCK = false;
    public const bool LOG_LANGUAGE = false;

    /// <summary>
    /// Sends a purchase event through the Umeng GA API with an empty order string, currency amount
    /// 1 and price 100. The class has no state, so these methods need an instance only because they
    /// are not static.
    /// </summary>
    public void aa()
    {
        var  order = "";
        int currencyAmount = 1;
        int price = 100;
        Umeng.GA.Buy(order, currencyAmount, price);
    }

    /// <summary>
    /// Sends a single named analytics event with no extra attributes.
    /// </summary>
    public void testBuyUMen()
    {
        Umeng.Analytics.Event("mag_buy_new_card");
    }



}
