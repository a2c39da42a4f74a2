/*
 * Holds global switches as inspector fields: logging, class display, world downloads, Lua and
 * resource loading, hotfix and server choice. Awake then forces several of them to fixed values.
 */
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Game;
using LitJson;
using GameFramework.GameStructure;

public class TestManager : SingleFramework<TestManager> {

    public bool Log_W;                      //LOG显示开关
    public ShowPartType ShowClassType;       //显示类型的选择正式还是测试
	public DownLoadShowType WorldDownLoadShowType;//世界界面是否显示下载的按钮
	public ClassType ClassShowType;         //显示班级的类型，正式班级还是测试班级
    public string PacketNum = "1";          //最大世界数
    public string TestIp = "http://10.0.0.31:8080/"; //测试环境的IP
    public SerType serType;                 //连接服务器的类型，外教 内教 
    public SerType ser2Type;                //连接服务器的类型，外教 内教 

    public HotfixSwitch HotfixSwitch;       //热更新打开或者关闭
    public LuaLoadType LuaLoadType;         //Lua脚本的加载方式
    public ResourcesLoadType resourcesLoadType; //资源加载方式

	public ClassLock ClassLock;
    //内网IP
    public string TestSer2 = "http://v3t.test-server.example";




    void Awake()
    {
        // These seven assignments replace whatever the inspector set, and the other fields keep
        // their serialized values; global:: selects the enum type where a field shares its name.
        Log_W = false;
        ShowClassType = ShowPartType.后台配置;
		WorldDownLoadShowType = DownLoadShowType.开启;
		ClassShowType = ClassType.加载线上资源场景;
		LuaLoadType = global::LuaLoadType.加载线上资源文件新方式;
        HotfixSwitch = global::HotfixSwitch.开启;
        resourcesLoadType = ResourcesLoadType.加载线上配置;
    }
}
