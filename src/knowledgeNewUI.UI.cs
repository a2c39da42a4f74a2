/*
 * Adds two unserialized GameObject fields, btn1 and btn2, assigned by code.
 */
using UnityEngine;

public partial class knowledgeNewUI
{
    private GameObject btn1;
    private GameObject btn2;
}
