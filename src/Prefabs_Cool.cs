/*
 * Per-type singleton store that maps names to _Prefab entries, each holding an ID, a name and a
 * GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

public class Prefabs_Cool<T> : SingleFramework<Prefabs_Cool<T>>
{
    public Dictionary<string, _Prefab> dicPrefabs = new Dictionary<string, _Prefab>();

    public _Prefab GetPrefabByName( string IndexName )
    {
        // A missing name returns null rather than throwing.
        if( dicPrefabs.ContainsKey( IndexName ) ) {
            return dicPrefabs[IndexName];
        }
        return null;
    }
}

[System.Serializable]
public partial class _Prefab
{
    public int prefab_ID;
    public string prefab_Name;

    /// <summary>
    /// Stores the GameObject into prefab_GameObject, which is declared in another part of this
    /// partial class.
    /// </summary>
    public _Prefab( int id, string name, GameObject prefab )
    {
        this.prefab_ID = id;
        this.prefab_Name = name;
        this.prefab_GameObject = prefab;
    }
}
