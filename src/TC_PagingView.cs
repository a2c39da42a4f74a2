/*
 * Declares an empty MonoBehaviour that holds no fields and no methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;
using Qiniu;

public class TC_PagingView : MonoBehaviour
{
}
