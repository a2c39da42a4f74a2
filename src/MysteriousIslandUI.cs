/*
 * Declares MysteriousIslandUI on the SingleFrameworkWithPrefab base, with no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class MysteriousIslandUI : SingleFrameworkWithPrefab<MysteriousIslandUI>
{
}
