#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using GameFramework.GameObjects;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using DG.Tweening;
using System.IO;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;

#endif

using System;
using System.Collections;
using System.IO;
using XLua;
using DG.Tweening;

    public partial class LC_ChangeName : SingleFrameworkWithPrefab<LC_ChangeName>
    {
        private UnityEngine.UI.InputField input_Setname;
        private UnityEngine.UI.Button btn_over;
        private UnityEngine.UI.RawImage Icon_Image;

        public override void Init ()
        {	
            Icon_Image = transform.Find ("headIcon/mask/icon").gameObject.GetComponent<RawImage> ();
            int iconId = int.Parse(LC_HeadIconManager.Instance.GetAIIconId ());
            userIcon = iconId.ToString();
            Icon_Image.texture = LC_HeadIconManager.Instance.GetAIIcon (iconId.ToString ()).texture;

            _obj_getPhoto = transform.Find("get_photo").gameObject;

            GameObject btn_1 = _obj_getPhoto.transform.Find ("btn_1").gameObject;
            GameObject btn_2 = _obj_getPhoto.transform.Find ("btn_2").gameObject;

            C_EventTrigger.Add_PointEvent(btn_1, C_TriggerType_Point.PointerDown, GotoCamera);
            C_EventTrigger.Add_PointEvent(btn_2, C_TriggerType_Point.PointerDown, GotoPhotoLibrary);

            input_Setname = GameObjectHelper.GetChildComponentOnNamedGameObject<InputField>(this.gameObject, "input_name");
            if (Global.userInfo.Name != string.Empty)
            {
                input_Setname.text = Global.userInfo.Name;
            }

            _trans_setting = transform.Find("LC_Setting");
            SettingInitComponent();
            SettingBindingEvent();

            if (GameObject.Find("GallerySDKCallBack") == null)
            {
                GalleryManager.Instance.Init();
            }
        }

        public void Btn_over_SetChangeName()
        {
            if (string.IsNullOrEmpty(input_Setname.text))
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请输入名称", 1.5f);
                return;
            }
            if (ToolKit.ChackName(input_Setname.text))
            {
                SaveUserData();
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请输入宝贝的中文昵称", 1.5f);
            }
        }

        private void SaveUserData()
        {
            Hashtable _table = new Hashtable();
            _table.Add("baby_name", input_Setname.text);
            if (userIcon != string.Empty)
            {
                _table.Add("user_icon_image", userIcon);
            }
            SingleFramework<DataManager>.Instance.SaveUserMulti_Data(_table,
                () =>
                {
                    if (userIcon != string.Empty)
                    {
                        Global.userInfo.UserIcon = userIcon;
                        LC_PersistentData.Instance.SelfInfo.headIcon = userIcon;
                    }
                    SingleFrameworkWithPrefab<LC_GameHall>.Instance.UpdateUI();
                    Global.userInfo.Name = input_Setname.text;

                    GameObject.Destroy(this.gameObject);
                });
        }

        public void ChangeUserAvatar()
        {
            _obj_getPhoto.SetActive(true);
        }

        void InitImage_IOS()
        {
        }

        private void InitImage(Texture2D texture)
        {
            CutTextureTool.simpleShow(this.transform.parent);
            CutTextureTool.Instance.SetTex(texture, e =>
            {
                string strname = ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime) + "_" + Global.userInfo.UID + ".jpg";
                SingleFramework<DataManager>.Instance.UpLoadQiNiuPic(e, strname, e1 =>
                {
                    this.Icon_Image.texture = texture;
                    userIcon = "/usericon/" + strname;
					
					this.m_info.headIcon = this.userIcon;
					
					this.m_headIcon.InitItem(this.userIcon);
					
                }, ("usericon/"));
            });
        }

        //调用系统摄像机拍照
        private void GotoCamera(PointerEventData p)
        {
            bool _allow = PlayerPrefs.GetInt("CameraAuthorization", -1) == 1;
            if (!_allow)
            {
                requestUserAuthorization.gameObject.SetActive(true);
                requestUserAuthorization.Open(AuthorizationType.Camera, this.TakePhoto);
                return;
            }
            TakePhoto();
        }

        void TakePhoto()
        {
            _obj_getPhoto.SetActive(false);

            PlayerPrefs.SetInt("CameraAuthorization", 1);
            PlayerPrefs.SetInt("PhotoLibraryAuthorization", 1);

            _obj_getPhoto.SetActive(false);

            if (PlayerPrefs.GetInt("CameraAuthorization_F", 0) == 0)
            {
                FileInfo photoF = new FileInfo(Application.persistentDataPath + "//UNITY_GALLERY_PICTUER.png");
                if (!photoF.Exists)
                {
                    StreamWriter sw = photoF.CreateText();
                    sw.Close();
                }
            }

            GalleryManager.Instance.GetPhoto(GetPhotoType.Camera, InitImage_ANDROID);
        }

        //在相册中选择照片
        private void GotoPhotoLibrary(PointerEventData p)
        {
            bool _allow =
                PlayerPrefs.GetInt("PhotoLibraryAuthorization", -1) == 1;
            if (!_allow)
            {
                requestUserAuthorization.gameObject.SetActive(true);
                requestUserAuthorization.Open(AuthorizationType.PhotoLibrary, this.GotoPhotoLibrary);
                return;
            }
            GotoPhotoLibrary();
        }

        void GotoPhotoLibrary()
        {
            _obj_getPhoto.SetActive(false);
            PlayerPrefs.SetInt("PhotoLibraryAuthorization", 1);
            GalleryManager.Instance.GetPhoto(GetPhotoType.Gallery, InitImage_ANDROID);
        }

        void InitImage_ANDROID(Texture texture)
        {
            InitImage((Texture2D)texture);
        }

        public void Btn_Close_Close()
        {
            if (string.IsNullOrEmpty(input_Setname.text))
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请输入名称", 1.5f);
                return;
            }
            SaveUserData();
        }

		Transform _trans_setting;
		
		void SettingInitComponent()
		{
			m_btn_head = _trans_setting.Find("btn_head").gameObject;
			m_btn_boy = _trans_setting.Find("btn_boy").gameObject;
			m_btn_girl = _trans_setting.Find("btn_girl").gameObject;
			m_btn_save = _trans_setting.Find("btn_save").gameObject;
			
			m_trans_checkmark = _trans_setting.Find("Checkmark");
			m_input_name = _trans_setting.Find("InputField_name").GetComponent<InputField>();
			m_headIcon = _trans_setting.Find("headIcon").GetComponent<LC_HeadIcon>();
		}
		
		void SettingBindingEvent()
		{
			C_EventTrigger.Add_PointEvent(m_btn_head, C_TriggerType_Point.PointerDown, (PointerEventData p) =>
			{
				EditorHead();
			});
			C_EventTrigger.Add_PointEvent(m_btn_boy, C_TriggerType_Point.PointerDown, (PointerEventData p) =>
			{
				EditorSex(Sex_Type.Boy);
			});
			C_EventTrigger.Add_PointEvent(m_btn_girl, C_TriggerType_Point.PointerDown, (PointerEventData p) =>
			{
				EditorSex(Sex_Type.Girl);
			});
			C_EventTrigger.Add_PointEvent(m_btn_save, C_TriggerType_Point.PointerDown, (PointerEventData p) =>
			{
				Save();
			});
		}
		
		public void InitSetting()
		{
			_trans_setting.gameObject.SetActive(true);
			m_info = new LC_PlayerInfo();
			m_info.name = LC_PersistentData.Instance.SelfInfo.name;
			m_info.sex = LC_PersistentData.Instance.SelfInfo.sex;
			m_info.headIcon = LC_PersistentData.Instance.SelfInfo.headIcon;

            InitCheckmark();
			m_input_name.text = m_info.name;

            m_headIcon.InitItem(m_info.headIcon);
		}

        void OnDisable()
        {
            m_info = null;
        }
		
		Transform m_trans_checkmark;
		InputField m_input_name;
		LC_HeadIcon m_headIcon;
		LC_PlayerInfo m_info;
		
		void InitCheckmark()
		{
			switch(m_info.sex)
			{
			case Sex_Type.Girl: m_trans_checkmark.position = m_btn_girl.transform.position;break;
			case Sex_Type.Boy: m_trans_checkmark.position = m_btn_boy.transform.position;break;
			}
		}
		
		void EditorHead()
		{
			ChangeUserAvatar();
		}
		
		void EditorSex(	Sex_Type _sex_Type)
		{
			if(m_info.sex == _sex_Type)
			{
				return;
			}
			
			m_info.sex = _sex_Type;
			
			InitCheckmark();
		}
		
		void Save()
		{
			if (string.IsNullOrEmpty(m_input_name.text))
			{
				SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请输入名称", 1.5f);
				return;
			}
			
			if (!ToolKit.ChackName(m_input_name.text))
			{
				SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请输入宝贝的中文昵称", 1.5f);
				return;
			}
			m_info.name = m_input_name.text;
			
			Action SaveOther = () =>
			{
				if(IsChangeName() || IsChangeHead() )
				{
					this.SaveOther();
				}
				else
				{
					SingleFrameworkWithPrefab<LC_ChangeName>.simpleHide();
				}
			};
			
			if(IsChangeSex())
			{
				SaveSex(() =>
				{
					SaveOther();
				});
			}
			else
			{
				SaveOther();
			}
		}
		
		bool IsChangeSex()
		{
			if(m_info.sex != LC_PersistentData.Instance.SelfInfo.sex)
			{
				return true;
			}
			return false;
		}
		
		bool IsChangeName()
		{
			if(m_info.name != LC_PersistentData.Instance.SelfInfo.name)
			{
				return true;
			}
			return false;
		}
		
		bool IsChangeHead()
		{
			if(m_info.headIcon != LC_PersistentData.Instance.SelfInfo.headIcon)
			{
				return true;
			}
			return false;
		}
		
		void SaveSex(Action call)
		{
			LC_HttpMgr.Instance.PostUserGender(m_info.sex, () =>
			{
				LC_PersistentData.Instance.SelfInfo.sex = m_info.sex;
				if(call != null)
				{
					call();
				}
			}, true);
		}
		
		void SaveOther()
		{
			Hashtable _table = new Hashtable();
			if(IsChangeHead())
			{
				_table.Add("user_icon_image", userIcon);
			}
			if(IsChangeName())
			{
				_table.Add("baby_name", m_info.name);
			}
			
			SingleFramework<DataManager>.Instance.SaveUserMulti_Data(_table, () =>
			{
				if(IsChangeHead())
				{
					LC_PersistentData.Instance.SelfInfo.headIcon = userIcon;
					Global.userInfo.UserIcon = userIcon;
				}
				if(IsChangeName())
				{
					Global.userInfo.Name = m_info.name;
					LC_PersistentData.Instance.SelfInfo.name = m_info.name;
				}
				
				SingleFrameworkWithPrefab<LC_GameHall>.Instance.UpdateUI();
				SingleFrameworkWithPrefab<LC_ChangeName>.simpleHide();
			});
		}

        string userIcon;

        public RequestUserAuthorization requestUserAuthorization;
    }
