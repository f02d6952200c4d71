/*
 * Shows a promoted game card on the result screen: Start reads the card JSON from DeviceHelper and
 * passes it to Refresh, which sets the title and subtitle and loads the icon from a local file by
 * coroutine. Update scrolls the labels upward each frame; when one passes the top limit it jumps
 * back to the reset height, and all scrolling pauses until StopStay clears the flag after the stay
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class MoreGameComponent : MonoBehaviour
{
    private const string STOP_STAY_METHOD_NAME = "StopStay";

    [Tooltip("Icon")]
    [SerializeField]
    UITexture _icon;

    [SerializeField, Tooltip("元素列表")]
    List<Transform> _lableList;

    [Tooltip("移动速度")]
    [SerializeField]
    float _speed;

    [Tooltip("上边界Y坐标")]
    [SerializeField]
    float _topLimitY;


    [Tooltip("重置Y坐标")]
    [SerializeField]
    float _resetPosY;

    [SerializeField, Tooltip("停留时间")]
    float _stayTime;

    [SerializeField, Tooltip("标题")]
    UILabel _title;


    [SerializeField, Tooltip("副标题")]
    UILabel _subTitle;



    bool isStay;


    innerPushGameData _innerPushData;


    IEnumerator _coroutine;
    void Start()
    {
        Refresh(JsonMapper.ToObject<innerPushGameData>(DeviceHelper.getResultInnerCardData()));

    }


    /// <summary>
    /// Does nothing until Refresh has stored card data; the click sends that card's JSON back to
    /// DeviceHelper.
    /// </summary>
    public void OnClick()
    {
        if (_innerPushData != null)
            DeviceHelper.clickResultInnerCard(_innerPushData.getJsonString());
    }

    public void Refresh(innerPushGameData innerPushGameData_)
    {
        _innerPushData = innerPushGameData_;
        _coroutine = loadImage(_icon, _innerPushData.icon_image_path);
        StartCoroutine(_coroutine);
        _title.text = _innerPushData.title;
        _subTitle.text = _innerPushData.subtitle;

    }
    void Update()
    {
        if (isStay)
            return;
        // Distance for this frame, shared by all labels; e.g. speed 50 at 0.02 s per frame moves
        // each label 1 unit.
        float temp = Time.deltaTime * _speed;
        for (int i = 0; i < _lableList.Count; i++)
        {
            var item = _lableList[i];
            item.Translate(0, temp, 0);
            if (item.localPosition.y >= _topLimitY)
            {
                Vector3 newVec3 = item.localPosition;
                newVec3.y = _resetPosY;
                item.localPosition = newVec3;
                // Cancelling first keeps a single pending StopStay, so the pause always lasts the
                // full stay time from the latest wrap.
                CancelInvoke(STOP_STAY_METHOD_NAME);
                isStay = true;
                Invoke(STOP_STAY_METHOD_NAME, _stayTime);
            }
        }
    }

    void StopStay()
    {
        isStay = false;
    }



    IEnumerator loadImage(UITexture ui_texture, string imagePath)
    {
        WWW www = new WWW("file://" + imagePath);
        yield return www;

        // On a load error the icon keeps its current texture.
        if (null != www && string.IsNullOrEmpty(www.error))
        {
            ui_texture.mainTexture = www.texture;
        }
    }
}
