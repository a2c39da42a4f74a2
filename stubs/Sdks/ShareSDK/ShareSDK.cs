// Stand-in for ShareSDK for Unity (MobTech): sign-in and share answer on a later frame, one stand-in WeChat account per device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        WeChat = 22,
        WeChatMoments = 23,
        QQ = 24
    }

    public enum ResponseState
    {
        Success = 1,
        Fail = 2,
        Cancel = 3
    }

    /// <summary>Share kinds, as the ints SetShareType takes.</summary>
    public class ContentType
    {
        public const int Image = 2;
        public const int Webpage = 4;
    }

    public class ShareContent
    {
        internal string title;
        internal string text;
        internal string url;
        internal string titleUrl;
        internal string siteUrl;
        internal string imageUrl;
        internal int shareType;

        public void SetTitle(string title)
        {
            this.title = title;
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        public void SetUrl(string url)
        {
            this.url = url;
        }

        public void SetTitleUrl(string titleUrl)
        {
            this.titleUrl = titleUrl;
        }

        public void SetSiteUrl(string siteUrl)
        {
            this.siteUrl = siteUrl;
        }

        public void SetImageUrl(string imageUrl)
        {
            this.imageUrl = imageUrl;
        }

        public void SetShareType(int shareType)
        {
            this.shareType = shareType;
        }

        /// <summary>Null when the content can be sent, else what is missing.</summary>
        internal string Missing()
        {
            switch (shareType)
            {
                case ContentType.Image:
                    return string.IsNullOrEmpty(imageUrl) ? "image" : null;
                case ContentType.Webpage:
                    if (string.IsNullOrEmpty(title))
                        return "title";
                    return string.IsNullOrEmpty(url) ? "url" : null;
                default:
                    if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(text) && string.IsNullOrEmpty(imageUrl) && string.IsNullOrEmpty(url))
                        return "content";
                    return null;
            }
        }

        public override string ToString()
        {
            return "type=" + shareType + " title=" + title + " text=" + text + " url=" + url + " image=" + imageUrl;
        }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler shareHandler;
        public EventHandler authHandler;

        // Answers wait for a later frame, as the native SDK's do.
        struct Answer
        {
            public int frame;
            public bool auth;
            public int reqID;
            public ResponseState state;
            public PlatformType type;
            public Hashtable data;
        }

        readonly List<Answer> answers = new List<Answer>();
        static int lastReqID;

        public int Authorize(PlatformType platform)
        {
            int reqID = ++lastReqID;
            Hashtable user = StandInUser();
            Debug.Log("[ShareSDK] Authorize " + platform + " -> Success, openid " + user["openid"]);
            // Authorize always answers Success, without asking the user. The real SDK goes through
            // the user's sign-in and can answer Fail or Cancel.
            Post(true, reqID, ResponseState.Success, platform, user);
            return reqID;
        }

        public int ShareContent(PlatformType platform, ShareContent content)
        {
            int reqID = ++lastReqID;
            string missing = content == null ? "content" : content.Missing();
            if (missing == null)
            {
                // Content that passes Missing always succeeds here. The real SDK can also answer
                // Cancel when the user backs out of sharing.
                Debug.Log("[ShareSDK] ShareContent " + platform + " " + content + " -> Success");
                Post(false, reqID, ResponseState.Success, platform, new Hashtable());
            }
            else
            {
                Debug.Log("[ShareSDK] ShareContent " + platform + " " + content + " -> Fail (no " + missing + ")");
                Hashtable error = new Hashtable();
                error["msg"] = "share content has no " + missing;
                error["stack"] = string.Empty;
                Post(false, reqID, ResponseState.Fail, platform, error);
            }
            return reqID;
        }

        void Post(bool auth, int reqID, ResponseState state, PlatformType type, Hashtable data)
        {
            answers.Add(new Answer { frame = Time.frameCount, auth = auth, reqID = reqID, state = state, type = type, data = data });
        }

        void Update()
        {
            for (int i = 0; i < answers.Count; i++)
            {
                Answer a = answers[i];
                if (a.frame >= Time.frameCount)
                    continue;
                answers.RemoveAt(i--);
                // The handler is read when the answer arrives: the page that set it last gets it.
                EventHandler handler = a.auth ? authHandler : shareHandler;
                if (handler != null)
                    handler(a.reqID, a.state, a.type, a.data);
                else
                    Debug.Log("[ShareSDK] " + (a.auth ? "auth" : "share") + " answer " + a.state + " has no handler");
            }
        }

        /// <summary>The WeChat user fields the game reads and posts, for this device's one account.</summary>
        static Hashtable StandInUser()
        {
            string device = SystemInfo.deviceUniqueIdentifier;
            string openid = "o" + Hex(device + "/openid", 27);
            Hashtable user = new Hashtable();
            user["openid"] = openid;
            user["unionid"] = "u" + Hex(device + "/unionid", 27);
            user["nickname"] = "微信用户" + Hex(device + "/nickname", 4);
            user["headimgurl"] = "http://wx.avatar.example/" + openid + "/132";
            return user;
        }

        static string Hex(string s, int length)
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(s));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString(0, length);
            }
        }
    }

    public class MobSDK : MonoBehaviour
    {
        public void submitPolicyGrantResult(bool granted)
        {
            // This only logs. The real MobSDK passes the user's privacy-policy choice on to its
            // service.
            Debug.Log("[MobSDK] submitPolicyGrantResult " + granted);
        }
    }
}
