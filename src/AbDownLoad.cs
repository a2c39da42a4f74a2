/*
 * Pairs an asset bundle's config record with the web request that fetches it.
 */
using UnityEngine;
using UnityEngine.Networking;
using XLua;

public class AbDownLoad
{
    public AbDownLoad(AbConfig config, UnityWebRequest uwr)
    {
        Abconfig = config;
        Uwr = uwr;
    }

    public AbConfig Abconfig;
    public UnityWebRequest Uwr;
}
