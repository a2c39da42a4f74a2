/*
 * Holds a loaded AssetBundle alongside an integer field V.
 */
using UnityEngine;
using XLua;

public class AssetBundleData
{
    public int V;
    public AssetBundle A;
}
