/*
 * Loads the scene named by ToolKit.loadName behind a loading screen, and can first fetch asset
 * bundles for it. Start sets cache limits, frees the previous scene's resources and starts
 * wwwGetAssetBundles. That coroutine first asks for the scene directly. Only when that gives no
 * operation does it fetch the manifest bundle, then each dependency and then the target bundle,
 * keeping the target in the static ab before loading the scene. Any failure hands over to
 * loadScene. Update reads the shared www and async fields to fill the progress image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using System.IO;
using XLua;

[Hotfix]
public class LoadingDemo : MonoBehaviour
{
    // play like a movie .
    private float fps = 24;
    private float time = 0;
	public Slider s;
	public Image img;
    public Text text;
	public Text text2;

    public Texture2D[] animations;//动画集合

    private int nowFram = 0;//当前动画id
	/// <summary>
	/// Static so it outlives the scene change; the next ReleaseResource call unloads it with
	/// Unload(true), which also destroys objects loaded from it.
	/// </summary>
	private static AssetBundle ab;
	private AsyncOperation async;
	private WWW www;

	private static string url = "http://download.coursefiles.example";
	void Start()
	{
		Cache cache;
		cache = Caching.currentCacheForWriting;
		// 1024 * 1024 * 100 is 104,857,600 bytes (100 MiB). Once the recorded CacheData passes
		// that, both the writing cache and the global limit are set to 524,288,000 bytes (500
		// MiB); below it the limits stay unchanged.
		if (Global.setting.CacheData > 1024 * 1024 * 100)
		{
			cache.maximumAvailableStorageSpace = 1024 * 1024 * 500;
			Caching.maximumAvailableDiskSpace = 1024 * 1024 * 500;
		}

		Global.SetRequestedLandscapeOrientation();

        // Runs before any download so the last scene's bundle and unused assets are freed first.
        ReleaseResource();
		String filePath = string.Empty;
        
        // The manifest request adds another "/Android", so it fetches base/Android/Android, while
        // bundle files come from base/Android/<name>.
        filePath = url+"/Android";
		StartCoroutine (wwwGetAssetBundles (filePath, ToolKit.loadName));
    }

    private IEnumerator wwwGetAssetBundles(string filePath,string abFileName)
    {
		// When this returns an operation, the coroutine waits for the load and ends here, so the
		// download steps below run only when it returns null.
		this.async = SceneManager.LoadSceneAsync(ToolKit.loadName);
		if (this.async != null)
		{
			yield return this.async;
			yield break;
		}
		// Whole seconds since the Unix epoch, sent as a query value so the fresh manifest request
		// below gets a unique URL.
		TimeSpan cha = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
		long dtUtc = Convert.ToInt64(cha.TotalSeconds);
		// Cached version 0 is requested first. It is then replaced by a fresh uncached request,
		// and used again only if that request reports an error.
		www = WWW.LoadFromCacheOrDownload(filePath+ "/Android", 0);

		yield return www;
		www = new WWW(filePath + "/Android?version=" + dtUtc);
		text.text = "下载课程文件中…";
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError(www.error);
			www = WWW.LoadFromCacheOrDownload(filePath + "/Android", 0);
			yield return www;

		}

		if (string.IsNullOrEmpty(www.error))
		{
			// On mobile data without the download setting, a tip is shown and the scene loads with
			// no bundles fetched.
			if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork && !Global.setting.isNetDownload) {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("课程需要下载，使用移动网络下载请至爸妈专区设置", 1.5f);
                StartCoroutine(this.loadScene());
			} else {
				AssetBundle manifestBundle = www.assetBundle;

				if (manifestBundle != null) {
					AssetBundleManifest manifest = manifestBundle.LoadAsset<AssetBundleManifest> ("AssetBundleManifest");
					// Unload(false) frees the bundle but keeps the manifest object loaded from it
					// usable.
					manifestBundle.Unload (false);

					www.Dispose ();
					//当前AssetBundle的依赖关系
					string[] dependencies = manifest.GetAllDependencies (abFileName.ToLower());
					if (dependencies.Length > 0) {
						AssetBundle[] bundles = new AssetBundle[dependencies.Length];

						//加载所有依赖关系
						for (int i = 0; i < dependencies.Length; i++) {
							string absoluteFile = generateAbsoluteFile (filePath, dependencies [i]);
							Debug.Log (string.Format ("depends:{0}:{1}", i, dependencies [i]));

							Debug.Log (manifest.GetAssetBundleHash (dependencies [i]));
							// The manifest hash acts as the cache version, so a cached copy is
							// reused while its hash matches and downloaded again when it changes.
							www = WWW.LoadFromCacheOrDownload (absoluteFile, manifest.GetAssetBundleHash (dependencies [i]));
							yield return www;
							if (www.error == null)
							{
								// Adds the bytes fetched to CacheData, which Start compares with
								// the 100 MiB threshold on a later run.
								Global.setting.CacheData += www.bytesDownloaded;
								PlayerPrefs.Save();
								// Dependency bundles stay loaded so the target bundle's assets can
								// resolve their references to them.
								bundles[i] = www.assetBundle;
								www.Dispose();
							}
							else
							{
								// Any failed dependency abandons the chain and falls back to a
								// plain scene load.
								Debug.LogError(www.error);
								StartCoroutine(loadScene());
								yield break;
							}
						}
					}
					Debug.Log (manifest.GetAssetBundleHash (abFileName.ToLower()));
					www = WWW.LoadFromCacheOrDownload (generateAbsoluteFile (filePath, abFileName.ToLower()), manifest.GetAssetBundleHash (abFileName.ToLower()));
                    text.text = "下载课程文件中…";
                    yield return www;

					if (www.error == null)
					{
						// Kept in the static field so a later ReleaseResource can unload it.
						ab = www.assetBundle;
						Global.setting.CacheData += www.bytesDownloaded;
						PlayerPrefs.Save();
                        if (ab != null) {
							Debug.Log (ab.GetHashCode());
						}
						www.Dispose();


						this.async = SceneManager.LoadSceneAsync(ToolKit.loadName);
						text.text = "加载课程文件中…";
						yield return this.async;
                    }
					else
					{
						StartCoroutine(loadScene());
					}
                }
			}
        }
    }

	//检查缓存区
	private void CacheInit() {
		// The relative directory is created, then registered as a cache, and it becomes the write
		// target only if Unity reports it valid.
		string cacheName = "cysalix";
		Directory.CreateDirectory(cacheName);
		Cache cache = Caching.AddCache(cacheName);
		if (cache.valid) {
			Caching.currentCacheForWriting = cache;
		}
		Debug.Log(cache.spaceOccupied);
	}


	//获取当前本地的版本号
	private int GetLocalVersion() {
		// On first use this writes a Version.xml holding <version>1</version>, so a fresh install
		// reads back 1. int.Parse throws if the element text is not an integer.
		string xmlFilePath = Application.persistentDataPath + "//Version.xml";
		Debug.Log(xmlFilePath);
		if (!File.Exists(xmlFilePath)) {
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement element = xmlDoc.CreateElement("version");
			element.InnerText = "1";
			xmlDoc.AppendChild(element);
			xmlDoc.Save(xmlFilePath);

			Debug.Log("created xmlVersion successfully!");
		}

		XmlDocument xml = new XmlDocument();
		// With no resolver, loading does not fetch external resources the file refers to.
		xml.XmlResolver = null;
		xml.Load(xmlFilePath);
		XmlElement elementGet = xml.SelectSingleNode("version") as XmlElement;

		return int.Parse(elementGet.InnerText);
	}

	/// <summary>
	/// 加载主场景 100%
	/// </summary>
	/// <returns></returns>
	IEnumerator loadScene()
	{
		// Frees resources first. If the named scene gives no operation, "MainWorlds" is loaded
		// instead.
		this.ReleaseResource();
		this.async = SceneManager.LoadSceneAsync(ToolKit.loadName);
		if (this.async == null)
		{
			this.async = SceneManager.LoadSceneAsync("MainWorlds");
		}
		text.text = "加载课程文件中…";
		yield return this.async;
    }
	/// <summary>
	/// //获取目的文件下完整路径
	/// </summary>
	/// <returns></returns>
	private string generateAbsoluteFile (string filePath, string fileName)
	{
		return filePath + "/" + fileName;
	}

	//释放资源
	void ReleaseResource () {
        UnityEngine.Object[] loadedObjs = Resources.FindObjectsOfTypeAll(typeof(UnityEngine.Object));
        for (int i = 0; i < loadedObjs.Length; ++i) {
            loadedObjs[i] = null;
        }
        UnityEngine.Object[] loadedObjs_ = Resources.FindObjectsOfTypeAll(typeof(Texture));
        for (int i = 0; i < loadedObjs_.Length; ++i) {
            loadedObjs_[i] = null;
        }
        // Unload(true) also destroys the objects taken from the bundle. Then UnloadUnusedAssets
        // runs, and GC runs twice with finalizers in between so objects released by finalizers are
        // collected in the second pass.
        if (ab!=null) {
            ab.Unload(true);
        }
        

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        System.GC.Collect();
    }

    void OnGUI()
    {
    }

    void Awake()
    {
    }


    void OnDestroy()
    {
        async = null;
    }

    // Update is called once per frame
    void Update()
    {
        if(this.www != null || this.async != null)
        {
            // Scene progress takes priority over download progress; both range from 0 to 1, which
            // suits fillAmount.
            img.fillAmount = async != null ? async.progress : this.www.progress;
        }
    }

    /// <summary>
    /// Reads the manifest from a local file and makes a cache named after today's long date the
    /// write target. It then requests "bundleName" by its manifest hash. If the result lacks the
    /// wanted asset, it writes to the last cache and removes the dated one. It then tries older
    /// cached versions from the highest index down to 1 and stops at the first that has the asset.
    /// </summary>
    IEnumerator DownloadAndCacheAssetBundle(string uri, string manifestBundlePath)
    {
        AssetBundle bundle = AssetBundle.LoadFromFile(manifestBundlePath);
        AssetBundleManifest manifest = bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");

        //根据年月日天数生成一个新的有效asset bundle的缓存空间.
        //这样，我们就可以删掉任何不使用的旧的asset bundles.
        string cacheDir = DateTime.Today.ToLongDateString();
        System.IO.Directory.CreateDirectory(cacheDir);
        Cache cache = Caching.AddCache(cacheDir);
        if (cache.valid)
        {
            Caching.currentCacheForWriting = cache;
        }

        //只有二进制哈希不改变，asset bundle才不会被下载（或者由Unity自动更新，or by unity automatically updated.）
        Hash128 hash = manifest.GetAssetBundleHash("bundleName");

        using (UnityWebRequest request = UnityWebRequest.GetAssetBundle(uri, hash, 0))
        {
            yield return request.SendWebRequest();

            AssetBundle bundleToUse = DownloadHandlerAssetBundle.GetContent(request);
            while (!AssetBundleContainsAssetIWantToLoad(bundleToUse))
            {
                List<Hash128> cachedVersions = new List<Hash128>();
                Caching.GetCachedVersions(bundleToUse.name, cachedVersions);

                //强制设置用当前年月日天数命名的新的缓存目录，以便Caching.ClearOtherCachedVersions清理着other cache
                //directories
                //反正这一行，asset bundle至少下载最新的，信任它在该缓存区保存时，是已经衍生一个新的有效的文件名的
                Caching.currentCacheForWriting = Caching.GetCacheAt(Caching.cacheCount - 1);
                Caching.RemoveCache(cache);

                for (int i = cachedVersions.Count - 1; i > 0; --i)
                {
                    using (UnityWebRequest webRequest = UnityWebRequest.GetAssetBundle(uri, cachedVersions[i], 0))
                    {
                        yield return webRequest.SendWebRequest();
                        bundleToUse = DownloadHandlerAssetBundle.GetContent(webRequest);
                        if (AssetBundleContainsAssetIWantToLoad(bundleToUse))
                        {
                            break;
                        }
                    }
                }

                // This break means the while body runs at most once.
                break;
            }

            // Keeps at most five caches by removing the one at index 1; the one at index 0 is
            // never removed here.
            if (Caching.cacheCount > 5)
            {
                Caching.RemoveCache(Caching.GetCacheAt(1));
            }
        }
    }

    bool AssetBundleContainsAssetIWantToLoad(AssetBundle bundle)
    {
        // True only when a GameObject named "MyAsset" loads from the bundle.
        return bundle.LoadAsset<GameObject>("MyAsset") != null;
    }

}
