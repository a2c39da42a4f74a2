/*
 * Per-type singleton store that maps names to _Sprite entries, each holding an ID, a name and a
 * Sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

public class Sprites_Cool<T> : SingleFramework<Sprites_Cool<T>>
{
    public Dictionary<string, _Sprite> dicSprites = new Dictionary<string, _Sprite>();

    public _Sprite GetSpriteByName( string IndexName )
    {
        // A missing name returns null, so callers must check the result.
        if( dicSprites.ContainsKey( IndexName ) ) {
            return dicSprites[IndexName];
        }
        return null;
    }
}

[System.Serializable]
public class _Sprite
{
    public int sprite_ID;
    public string sprite_Name;
    public Sprite sprite;

    public _Sprite( int id, string name, Sprite sp )
    {
        this.sprite_ID = id;
        this.sprite_Name = name;
        this.sprite = sp;
    }
}
