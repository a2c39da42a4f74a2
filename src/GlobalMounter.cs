/*
 * Singleton holding a public UI camera field and a camera path constant.
 */
using UnityEngine;
using XLua;


public class GlobalMounter : SingleFramework<GlobalMounter>
{
    private const string UICameraPath = "/Root_UI/UI_NineCellCamera";
    public Camera UICamera;
}
