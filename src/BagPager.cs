/*
 * Builds a bag screen with two scrolling grids, owned cards on the left and owned gifts on the
 * right. Init first caches the UI references and wires the back button. It then reads the player's
 * comma-separated CardSum and GiftSum strings, clones a frame template into each grid, and fills
 * slot i with the i-th owned entry by matching it against world numbers. Images and sounds for
 * each matched world load asynchronously over HTTP. A slot becomes clickable, opening the info
 * panel and playing its sound, only once both have arrived.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameStructure;
using GameFramework.GameObjects.Components;
using Qiniu.Util;
using GameFramework.GameObjects;

public class BagPager : SingleFrameworkWithPrefab<BagPager>
{

    // ##### 资源路径

    private const string _resources_Path = "Sprites/TreasureBox/";
    private const string _resources_CardPath = "Sprites/CardSprites/";

    // ##### 控件
    // 左面
    private Transform _Trans_ScrollView_LeftStar;
    private const string _str_Image_ScrollView_LeftStar = "BagPage/BagPanel/Imagebag_bg/Left/ScrollView_LeftStar";

    private Transform _Trans_CardContent;


    private Transform _Trans_CardFrame;
    private const string _str_trans_imageCard = "BagPage/BagPanel/Imagebag_bg/Left/CardPrefab/Image_0";



    // 右边
    private Transform _Trans_ScrollView_RightGift;
    private const string _str_Image_ScrollView_RightGift = "BagPage/BagPanel/Imagebag_bg/Right/ScrollView_RightGift";

    private Transform _Trans_GiftContent;


    private Transform _Trans_GiftFrame;
    private const string _str_Image_Image_0 = "BagPage/BagPanel/Imagebag_bg/Right/GiftPrefab/Image_0";

    // 返回按钮
    private Button _Btn_Back;
    private const string _str_Btn_Back = "BagPage/BagPanel/BtnGroup/ButtonBack";

    GameObject infoPanel;
    Image infoImg;
    Text infoText;
    public event Action BeforeHideEvent;

    public override void Init()
    {
        // Makes MainManager's external close path call this page's hide; the back button clears
        // this again before hiding.
        SingleFramework<MainManager>.Instance.closeUiAction = hide;

        // Order matters: LoadHaveImage relies on the content transforms and frame templates that
        // InitComponent caches.
        InitComponent();
        BindingEvent();
        LoadHaveImage();
    }

    // 初始化界面组件
    private void InitComponent()
    {
        _Trans_ScrollView_LeftStar = transform.Find(_str_Image_ScrollView_LeftStar);
        // Frames are instantiated under this content transform, so child i of it is the slot for
        // owned entry i.
        _Trans_CardContent = _Trans_ScrollView_LeftStar.GetComponent<ScrollRect>().content;

        _Trans_CardFrame = transform.Find(_str_trans_imageCard);


        _Trans_ScrollView_RightGift = transform.Find(_str_Image_ScrollView_RightGift);
        _Trans_GiftContent = _Trans_ScrollView_RightGift.GetComponent<ScrollRect>().content;


        _Trans_GiftFrame = transform.Find(_str_Image_Image_0);


        _Btn_Back = transform.Find(_str_Btn_Back).GetComponent<Button>();

        infoPanel = GameObjectHelper.GetChildNamedGameObject(gameObject, "infoPanel", true);
        infoImg = GameObjectHelper.GetChildNamedGameObject(gameObject, "infoImg", true).GetComponent<Image>();
        infoText = GameObjectHelper.GetChildNamedGameObject(gameObject, "infoText", true).GetComponent<Text>();
    }

    // 绑定按钮事件
    private void BindingEvent()
    {
        _Btn_Back.onClick.AddListener(delegate () {
            // Plays the effect clip at index 2 of the shared effects list as the click sound.
            Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1f, 1f);
            SingleFramework<MainManager>.Instance.closeUiAction = null;
            this.hide();
        });
    }

    private void LoadHaveImage()
    {
        string strCardName = Singleton<GameManager>.Instance.Player.CardSum;
        // Empty entries are dropped, so "KP_1,,KP_3," yields two names and an empty string yields
        // none.
        string[] strCardArr = strCardName.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        string strGiftName = Singleton<GameManager>.Instance.Player.GiftSum;
        string[] strGiftArr = strGiftName.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        // These are minimum slot counts: 10 owned cards still give 45 frames, while 50 owned cards
        // give 50, so every entry has a slot.
        int countCard = 45, countGift = 35;
        {
            countCard = Math.Max(countCard, strCardArr.Length);
            countGift = Math.Max(countGift, strGiftArr.Length);
            LoadFrameImage(countCard, countGift);

            LoadAllCard(strCardArr);
            LoadAllGift(strGiftArr);
        }

    }

    // 加载全部的世界瓷片
    private void LoadAllGift(string[] strGiftNames)
    {
        int starCount = strGiftNames.Length;
        for (int i = 0; i < starCount; i++)
        {
            InitstrGiftName(strGiftNames[i], i);
        }
    }

    private void InitstrGiftName(string strGiftName, int index) {
        int i;
        CustomWorld world = null;

        // The loop does not stop at a match, so if several worlds share a number the last one
        // wins; a number of 7 matches the name "TB_7".
        for (i = 0; i < Singleton<GameManager>.Instance.Worlds.Items.Length; i++)
        {
            if ("TB_" + Singleton<GameManager>.Instance.Worlds.Items[i].number == strGiftName)
            {
                world = Singleton<GameManager>.Instance.Worlds.Items[i] as CustomWorld;
            }
        }
        // An unmatched name leaves its slot as an empty frame but still uses up its index, so
        // later entries keep their positions.
        if (world == null) { return; }

        // Fetched before the async load, so the callback writes into this slot even though it runs
        // later.
        Image imageTemp = _Trans_GiftContent.GetChild(index).GetChild(0).GetComponent<Image>();
        SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, world.giftimage, (e) => {
            if (e != null)
            {
                Sprite sprTemp = Sprite.Create(e, new Rect(0, 0, e.width, e.height), Vector2.zero);
                if (sprTemp != null && imageTemp != null)
                {
                    imageTemp.sprite = sprTemp;
                    // The click handler is added only if the sound also loads; a gift whose sound
                    // fails shows its image but does nothing when clicked.
                    SingleFramework<ABManager>.Instance.LoadHttpAudioClip(Http.PicPrefix, world.giftsoundfile, (audioClip) => {
                        if (audioClip != null && _Trans_GiftContent != null)
                        {
                            // Each successful load adds one listener, and it passes "gifts" so
                            // ShowInfo shows the gift name.
                            _Trans_GiftContent.GetChild(index).GetComponent<Button>().onClick.AddListener(delegate () { ShowInfo("gifts", sprTemp, world, audioClip); });
                        }
                    });
                }
            }
        }, gameObject);
    }

    // 加载全部的扑克牌
    private void LoadAllCard(string[] strCardNames)
    {
        int cardCount = strCardNames.Length;
        for (int i = 0; i < cardCount; i++)
        {
            InitstrCardNames(strCardNames[i], i);
        }
    }

    private void InitstrCardNames(string strCardName, int index) {
        int i;
        CustomWorld world = null;

        for (i = 0; i < Singleton<GameManager>.Instance.Worlds.Items.Length; i++)
        {
            if ("KP_" + Singleton<GameManager>.Instance.Worlds.Items[i].number == strCardName)
            {
                world = Singleton<GameManager>.Instance.Worlds.Items[i] as CustomWorld;
            }
        }
        if (world == null) { return; }

        Transform item = _Trans_CardContent.GetChild(index);
        // Child 0 of a card slot is hidden as soon as a matching world is found, before the card
        // image has loaded.
        item.GetChild(0).gameObject.SetActive(false);

        Image imageTemp = _Trans_CardContent.GetChild(index).GetChild(1).GetComponent<Image>();

        SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, world.cardimage, (e) => {
            if (e != null && imageTemp != null)
            {
                // The card image child is enabled only once a texture arrives, so a failed
                // download leaves the slot showing neither child.
                imageTemp.enabled = true;
                Sprite sprTemp = Sprite.Create(e, new Rect(0, 0, e.width, e.height), Vector2.zero);
                if (sprTemp != null)
                {
                    imageTemp.sprite = sprTemp;

                    SingleFramework<ABManager>.Instance.LoadHttpAudioClip(Http.PicPrefix, world.cardsoundfile, (a) => {
                        // Also checks the Button, since card slots may lack one; without it the
                        // card stays display-only.
                        if (a != null && item != null && item.GetComponent<Button>() != null)
                        {
                            item.GetComponent<Button>().onClick.AddListener(delegate () { ShowInfo("cards", sprTemp, world, a); });
                        }
                    });
                }
            }
        }, gameObject);
    }

    /// <summary>
    /// The type string picks which name to show; any value other than "gifts" or "cards" leaves the
    /// previous text in place.
    /// </summary>
    private void ShowInfo(string type, Sprite sprTemp, CustomWorld world, AudioClip audioClip = null) {
        infoPanel.SetActive(true);
        infoImg.sprite = sprTemp;
        if (type == "gifts")
        {
            infoText.text = world.giftname;
        }
        else if (type == "cards")
        {
            infoText.text = world.cardname;
        }
        // The clip defaults to null when the caller omits it.
        Singleton<GameManager>.Instance.PlayEffect(audioClip, 1f, 1f);
    }

    // 加载最大框数量的图片(不含后期拓展的100)
    private void LoadFrameImage(int cardNum, int giftNum)
    {
        for (int i = 0; i < cardNum; i++)
        {
            // Each clone is parented, then has its local position and scale reset, because
            // SetParent keeps the world transform by default.
            Transform trfinstance = GameObject.Instantiate(_Trans_CardFrame);
            trfinstance.SetParent(_Trans_CardContent);
            trfinstance.localPosition = Vector3.zero;
            trfinstance.localScale = Vector3.one;
            // Activated explicitly so the clones show whatever the template's own active state is.
            trfinstance.gameObject.SetActive(true);
        }

        for (int i = 0; i < giftNum; i++)
        {
            Transform trfinstance = GameObject.Instantiate(_Trans_GiftFrame);
            trfinstance.SetParent(_Trans_GiftContent);
            trfinstance.localPosition = Vector3.zero;
            trfinstance.localScale = Vector3.one;
            trfinstance.gameObject.SetActive(true);
        }
    }

    public override void hide()
    {
        // Subscribers run at most once per hide because the event is cleared afterwards; they must
        // subscribe again before the next hide.
        if (BeforeHideEvent != null)
        {
            BeforeHideEvent();
            BeforeHideEvent = null;
        }
        base.hide();
    }
}
