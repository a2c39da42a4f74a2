/*
 * Holds MMHome's scene references: keke and its children, many further single objects, and the
 * tapped-object group. Only suanpan and balancePanel are serialized and set in the scene; every
 * other field stays null until code assigns it.
 */
using UnityEngine;

public partial class MMHome
{
    private GameObject keke;
    // Children of keke.
    private GameObject crown;
    private GameObject bubble;
    private GameObject lightEffect;
    private GameObject turnEffect;
    private GameObject dunEffect;
    private GameObject fangyuEffect;

    private GameObject lightning;
    private GameObject lightningSkill;
    private GameObject lightningSkill2;
    private GameObject cardEffect;
    private GameObject ben;
    private GameObject benbenObj;
    private GameObject badu;
    private GameObject baduObj;
    [SerializeField] private GameObject suanpan;
    private GameObject suanpanIcon;
    private GameObject balanceIcon;
    [SerializeField] private GameObject balancePanel;
    private GameObject gift;
    private GameObject smoke;
    private GameObject moveSmoke;
    // The object hit by the last tap, and the cards picked from it.
    private GameObject clickObj;
    private GameObject card1Obj;
    private GameObject card2Obj;
    private GameObject card3Obj;
}
