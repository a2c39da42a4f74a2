using UnityEngine;

/// <summary>
/// A sum's answer slot: whether the piece dropped on it is right.
/// </summary>
public class CalculateItemScript : MonoBehaviour
{
    public bool isCorrect;
}
