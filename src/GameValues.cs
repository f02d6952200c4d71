/*
 * Keeps the scene's object references, the current player with its components, and the flags of
 * the current game. playAgain starts a match: offline it clears the field with reset, builds the
 * hero with createPlayer, puts it at the map centre, sets level 1, spawns food, and starts either
 * the guide or the AI. Online it only shows the joysticks and starts the room timer, because the
 * hero comes from server data. playAgainByRevive does the same with createPlayer(true). clear
 * resets the per-match beat list and coin ratio, and online also clears TempNetData.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's game object references (UI root, joysticks, camera, panels; set in the scene) and
/// the flags of the current game: online, team battles, test player.
/// </summary>
public class GameValues : Singleton<GameValues>
{
    // 场景里的对象
    public GameObject UIRoot;
    public GameObject UITipsPanel;
    public GameObject camera;
    public GameObject moveJoy;
    public GameObject arrowJoy;
    public GameObject AIObjects;
    public GameObject skyPanel;
    public GameObject quitGameBtn;
    public UILabel quitBtnLabel;
    public GameObject rankObject;
    public GameObject rank5V5Object;
    public GameObject teamkilling5V5;
    public GameObject screenshadow1;
    public GameObject playerPrefab;

    // 当前玩家
    public GameObject player;
    public PlayerEvent m_playerEvent;
    public SkillController m_skillController;
    /// <summary>
    /// Emptied by clear before each match, together with coinRatio going back to 1.
    /// </summary>
    public List<BeatData> m_beatList = new List<BeatData>();
    public float coinRatio = 1f;

    // 状态
    public bool OnNet;
    public bool TeamBattle;
    public bool Team5V5Battle;
    public bool isTestPlayer;
    public bool isTesting;
    public bool isUpdateNetFood;

    public void showMoveJoy(bool show)
    {
        if (moveJoy != null)
        {
            moveJoy.SetActive(show);
        }
    }

    public void showArrowJoy(bool show)
    {
        if (arrowJoy != null)
        {
            arrowJoy.SetActive(show);
        }
    }

    // 随机名字
    public string getRandomName()
    {
        // Random.Range with ints excludes the upper bound, so the result runs from Player100000 to
        // Player999999 and always has six digits.
        return "Player" + Random.Range(100000, 1000000);
    }

    // 开局前清理上一局的数据；联网时连房间数据一起清掉
    public void clear(bool onNet = false)
    {
        m_beatList.Clear();
        coinRatio = 1f;
        if (onNet)
        {
            // Room data is only dropped for online games; an offline clear leaves TempNetData as
            // it is.
            Singleton<TempNetData>.Instance.clear();
        }
    }

    // 清掉场上的玩家和 AI
    public void reset()
    {
        if (player != null)
        {
            // Object.Destroy only removes the object at the end of the frame, so the references
            // are nulled right after it to keep later code off the dying hero.
            Object.Destroy(player);
        }
        player = null;
        m_playerEvent = null;
        m_skillController = null;
        if (AIObjects != null)
        {
            // All spawned AI live under AIObjects, so destroying its children removes every AI
            // while keeping the container for the next match.
            NGUITools.DestroyChildren(AIObjects.transform);
        }
    }

    // 重置并隐藏摇杆
    public void resetAndPause(bool hideMoveJoy, bool hideArrowJoy)
    {
        reset();
        if (hideMoveJoy)
        {
            showMoveJoy(false);
        }
        if (hideArrowJoy)
        {
            showArrowJoy(false);
        }
    }

    // 5v5 结束时弹宝箱前暂停
    public void goGiftBox5v5Pause()
    {
        showMoveJoy(false);
        showArrowJoy(false);
    }

    public GameObject createPlayer(bool isRelive)
    {
        if (playerPrefab == null)
        {
            return null;
        }
        // Every call replaces the player field and its component references; destroying any
        // earlier hero is left to reset.
        player = Object.Instantiate(playerPrefab) as GameObject;
        m_playerEvent = player.GetComponent<PlayerEvent>();
        m_skillController = player.GetComponent<SkillController>();
        // 技能即可学 (复活时立刻补回; 联网时在服务器列出的技能之前, EnemyManager.createPlayer), 移动摇杆按英雄的速度移动它
        m_skillController.check();
        if (isRelive)
        {
            // A revived hero gets the current level from LevelManager instead of starting from
            // level 1.
            m_skillController.updateLevel(Singleton<LevelManager>.Instance.getLevel());
        }
        m_skillController.updateBaseAttributes();
        EasyJoystick joystick = moveJoy != null ? moveJoy.GetComponent<EasyJoystick>() : null;
        if (joystick != null)
        {
            joystick.XAxisTransform = player.transform;
            joystick.YAxisTransform = player.transform;
        }
        return player;
    }

    // 开始一局
    public void playAgain()
    {
        // 联网时英雄已按服务器数据创建 (BattleManager.onCreateHeros -> EnemyManager.createPlayer)
        if (!OnNet)
        {
            // Runs before createPlayer so the previous hero and the AI are gone before the new
            // hero appears.
            reset();
            createPlayer(false);
            player.transform.position = new Vector3(0f, 1f, 0f);   // 地图中心, 英雄的高度为1
            // 单机: 等级从1开始, 放食物; 首局是新手引导, 其他局有AI
            Singleton<TempNetData>.Instance.gameState = GameState.E_Game_In_Game;
            Singleton<EnemyManager>.Instance.isShowingMachine = false;
            // setLevel(1, 0) also sets totalCount to 0, because no passed levels are summed when
            // the level is 1.
            Singleton<LevelManager>.Instance.setLevel(1, 0f);
            Singleton<FoodsManager>.Instance.createOfflineFoods();
            // Only the first game takes the guide branch, which clears the AI; every later offline
            // game spawns AI.
            if (Singleton<UserDataManager>.Instance.getIsFirstGame())
            {
                Singleton<AIManager>.Instance.clear();
                Singleton<GuideManager>.Instance.startGuide();
            }
            else
            {
                Singleton<AIManager>.Instance.createAIs();
            }
        }
        // The joysticks are shown online and offline alike.
        showMoveJoy(true);
        showArrowJoy(true);
        // 房间倒计时 (联网) / 隐藏 (单机)
        if (GameLogic.UITimeController != null)
        {
            GameLogic.UITimeController.startTime();
        }
    }

    // 复活后继续 (联网时英雄已按服务器数据创建: BattleManager.createPlayerByData)
    public void playAgainByRevive()
    {
        // Online, the revived hero is already created from server data, so only the joysticks are
        // shown again.
        if (!OnNet)
        {
            createPlayer(true);
        }
        showMoveJoy(true);
        showArrowJoy(true);
    }
}
